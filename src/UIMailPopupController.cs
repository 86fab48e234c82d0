/*
 * Popup for one mail. init reads "mailData" and "mailBox" from a dictionary, fills sender, title,
 * time, face and content the same way the mail row does, and then lists the attached Materials as
 * award items under gridTrans. Each material string has the form name, 'X', count. A prop whose
 * spec Type is 27 is expanded into its Collection entries instead of being shown itself.
 */
using System;
using System.Collections.Generic;
using com.model.bean.game.spec;
using com.model.thrift.game;
using FennoDex.Application;
using FennoDex.Util;
using LitJson;
using UnityEngine;

public class UIMailPopupController : UIController {
    public UIMailBoxController mailBoxController {
        get;
        private set;
    }

    public DMail mailData {
        get;
        private set;
    }

    public GameObject awardItem;

    public GameObject[] type;

    public UILabel senderName;
    public UILabel sendTime;
    public UILabel mailTitle;
    public UILabel mailContent;
    public Transform gridTrans;

    public UITexture face;
    public UISprite system;
    private string str1;

    public override void init(object param) {
        Dictionary<string, object> _param = param as Dictionary<string, object>;
        mailData = _param["mailData"] as DMail;
        mailBoxController = _param["mailBox"] as UIMailBoxController;

        JsonData stringConfig = FennoDexApplication.Instance.Config["string"] as JsonData;
        if (mailData.NickName_K.StartsWith("ui.")) {
            str1 = JsonUtil.getString(mailData.NickName_K);
            if (string.IsNullOrEmpty(str1)) {
                str1 = mailData.NickName_K;
            }
        }
        else {
            str1 = mailData.NickName_K;
        }
        senderName.text = str1;

        // Only Type 1 switches type[0] and type[1]. Type 2 sets a different title and keeps the
        // prefab's type objects, and any other type leaves the title unchanged.
        if (mailData.Type == 1) {
            mailTitle.text = JsonUtil.getString("ui.mail.message.byfriend");
            type[1].SetActive(false);
            type[0].SetActive(true);
        }
        else if (mailData.Type == 2) {
            mailTitle.text = JsonUtil.getString("ui.mail.message.bysystem");
        }

        IKingdom kingdomSpec = null;
        if (mailData.Face != null) {
            kingdomSpec = FennoDexApplication.getSpecItem<IKingdom>(mailData.Face);
        }
        if (kingdomSpec != null) {
            face.mainTexture = UIKingdomController.generateKingHeadTexture(kingdomSpec, true, UIRoleController.CS_KING_HEAD);
        }
        else {
            system.gameObject.SetActive(true);
            system.spriteName = "gmyoujian";
        }

        sendTime.text = mailData.Time;
        mailContent.text = JsonUtil.getString(mailData.MailContent);

        if (mailData.Materials != null) {
            foreach (string material in mailData.Materials) {
                if (material.StartsWith("prop-")) {
                    // The spec key is the part before the first 'X'.
                    string prop = material.Split('X')[0];

                    IProp spec = FennoDexApplication.getSpecItem<IProp>(prop);

                    // Props of any other spec Type fall through and are added whole below.
                    if (spec.Type == 27) {
                        foreach (string propContent in spec.Collection) {
                            // Each entry's count is multiplied by the material's count: "prop-aX2"
                            // with an entry "prop-bX3" yields "prop-bX6". int.Parse throws if a
                            // count is missing or not numeric.
                            prop = propContent.Split('X')[0] + "X" + (int.Parse(propContent.Split('X')[1])*int.Parse(material.Split('X')[1]));

                            this.createItem(prop);
                        }
                        // Skips the container prop itself, so only its expanded contents appear.
                        continue;
                    }
                }

                // Empty strings and the literal text "null" produce no item.
                if (!string.IsNullOrEmpty(material) && !material.Equals("null")) {
                    this.createItem(material);
                }
            }
        }
    }

    void createItem(string key) {
        GameObject obj;
        obj = Instantiate(this.awardItem) as GameObject;
        LuaUtil.initGameObject(obj, this.gridTrans, null);

        // Each award item receives the full material string, count included, under "itemName".
        UIItemController itemCtrl = obj.GetComponent<UIItemController>();
        itemCtrl.InitItem(new Dictionary<string, object> {
            {
                "itemName", key
            },
        });
    }
}
