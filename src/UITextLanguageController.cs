/*
 * Sets the text of a UILabel on the same GameObject at Start, or of a TextMesh if there is no
 * UILabel, to the string JsonUtil returns for textId. With neither component present nothing
 * changes.
 */
using UnityEngine;
using com.model.bean.game.spec;
using com.model.thrift.game;
using FennoDex.Util;
using FennoDex.Controller;
using FennoDex.Resource;
using FennoDex.UI;
using FennoDex.Application;
using FennoDex.Event;
public class UITextLanguageController : MonoBehaviour
{
    public string textId = null;
    void Start()
    {
        LitJson.JsonData stringConfig = FennoDexApplication.Instance.Config["string"] as LitJson.JsonData;
        UILabel uiLabel = this.gameObject.GetComponent<UILabel>();
        if (uiLabel != null)
        {
            uiLabel.text = JsonUtil.getString(textId);
        }
        else
        {
            TextMesh textMesh = this.gameObject.GetComponent<TextMesh>();
            if (textMesh != null)
            {
                textMesh.text = JsonUtil.getString(textId);
            }
        }
    }

}
