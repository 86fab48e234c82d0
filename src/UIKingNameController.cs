/*
 * Sets up the name input dialog for one of three uses, chosen by the "type" entry of the init
 * dictionary: renaming the king, naming a guild, or saving a first king name together with a
 * chosen sex.
 */
using System;
using System.Collections.Generic;

using FennoDex.Cache;
using FennoDex.Resource;
using FennoDex.Util;
using FennoDex.UI;
using FennoDex.Application;

using com.model.thrift.game;
using com.model.bean.game.spec;

public class UIKingNameController : UIController
{
    public int chooseSex {
        get;
        private set;
    }

    public UILabel contentLabel;
    public UnityEngine.GameObject randomNameButton;
    public String type {
        get;
        private set;
    }
    public UILabel title;

    public override void init(System.Object param)
    {
        Dictionary<String, System.Object> m = param as Dictionary<String, System.Object>;
        // param must be a dictionary holding a string under "type"; for save_king_name it must
        // also hold an int under "sex".
        type = (String)m["type"];

        LitJson.JsonData stringconfig = FennoDexApplication.Instance.Config["string"] as LitJson.JsonData;

        // This runs before "sex" is read below, so it uses the chooseSex value already
        // stored; the save_king_name branch sets the label again once "sex" is read.
        contentLabel.text = FennoDex.Util.JsonUtil.getString("ui.chooseSex.name." + chooseSex);
        // Any other type leaves the title and the buttons as they are.
        if (type.Equals("change_king_name"))
        {
            title.text = FennoDex.Util.JsonUtil.getString("ui.king.input name");
            bk.transform.FindChild("CloseButton").gameObject.SetActive(true);
        }
        else if (type.Equals("change_guild_name"))
        {
            title.text = FennoDex.Util.JsonUtil.getString("ui.guild.input name");
            // Guild names get no random-name button, and both rename cases show the close button.
            randomNameButton.SetActive(false);
            bk.transform.FindChild("CloseButton").gameObject.SetActive(true);
        }
        else if (type.Equals("save_king_name"))
        {
            chooseSex = (int)m["sex"];
            contentLabel.text = FennoDex.Util.JsonUtil.getString("ui.chooseSex.name." + chooseSex);
            title.text = FennoDex.Util.JsonUtil.getString("ui.king.input name");
        }
    }
}
