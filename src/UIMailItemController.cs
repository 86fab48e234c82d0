/*
 * One mail row. InitItem takes a DMail and fills the sender, content and date labels, shows a head
 * texture or the system sprite, and chooses the unread flag and which of open or apply is shown.
 * UIMailBoxController assigns uiMailCtrl after InitItem returns.
 */
using System;
using com.model.bean.game.spec;
using com.model.thrift.game;
using FennoDex.Application;
using FennoDex.Util;
using LitJson;
using UnityEngine;

public class UIMailItemController : UIItemController {
    public UIMailBoxController uiMailCtrl {
        get;
        set;
    }

    public DMail mailData {
        get;
        private set;
    }

    public UILabel senderName;
    public UILabel mailDiscription;
    public UILabel sendDate;

    public UITexture face;
    public GameObject newFlag;
    public GameObject open;
    public GameObject apply;
    public UISprite system;
    private string str1;

    public override void InitItem(object param) {
        mailData = param as DMail;

        JsonData stringConfig = FennoDexApplication.Instance.Config["string"] as JsonData;
        // A name starting with "ui." is looked up through JsonUtil.getString. An empty or null
        // result falls back to the raw name.
        if(mailData.NickName_K.StartsWith("ui.")){
            str1 = JsonUtil.getString(mailData.NickName_K);
            if(string.IsNullOrEmpty(str1)){
                str1 = mailData.NickName_K;
            }
        }else{
            str1 = mailData.NickName_K;
        }

        senderName.text = str1;
        mailDiscription.text = JsonUtil.getString(mailData.MailContent);
        sendDate.text = mailData.Time;

        IKingdom kingdomSpec = null;
        // Without a Face id, or without a matching IKingdom spec, the system sprite is shown
        // instead of a head texture.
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

        // For unread mails, newFlag is left in whatever state the prefab set.
        if(mailData.HaveRead){
            newFlag.SetActive(false);
        }

        // Type 4 shows apply in place of open; every other type shows open.
        if(mailData.Type == 4){
            open.SetActive(false);
            apply.SetActive(true);
        }else{
            open.SetActive(true);
            apply.SetActive(false);
        }
    }

}
