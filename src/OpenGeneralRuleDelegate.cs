/*
 * Pushes the "UIGeneralRule" UI from the Global bundle, passing the inspector fields num, str and
 * title under the keys "num", "rule" and "title"; num defaults to 0.
 */
using System.Collections.Generic;
using FennoDex.Util;
using UnityEngine;
using FennoDex.UI;

public class OpenGeneralRuleDelegate : FennoDex.Delegate.UIDelegate
{
    public int num = 0;
    public string str;
    public string title;
    void Start()
    {
    }

    public void onClick(GameObject obj)
    {
        Dictionary<string, object> kv = new Dictionary<string, object>();
        kv.Add("num", num);
        kv.Add("rule", str);
        kv.Add("title", title);
        UIManager.pushUI("Global", "UIGeneralRule", kv);
    }
}
