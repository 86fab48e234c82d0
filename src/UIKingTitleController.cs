/*
 * Shows a king title's localised name on a TextMesh, using the key "ui.king.titleName." followed
 * by the given name.
 */
using FennoDex.Application;
using FennoDex.Util;
using UnityEngine;

public class UIKingTitleController : UIController
{
    public TextMesh kingTitleName;

    public void setData(string name)
    {
        LitJson.JsonData str = FennoDexApplication.Instance.Config["string"] as LitJson.JsonData;
        kingTitleName.text = JsonUtil.getString("ui.king.titleName." + name);
    }

    void OnEnable()
    {
    }

    void OnDisable()
    {
    }
}
