using FennoDex.Application;
using FennoDex.Util;
using LitJson;
using UnityEngine;
using com.model.thrift.game;

public class UIGuildLogItemController : UIController
{
    public UIGuildIManageController uiRootCtrl { get; set;}

    public DGuild guildData { get; set;}

    public UILabel logTime;
    public UILabel logContent;

    public void setData(string content, DGuild guildData, UIGuildIManageController uiRootCtrl)
    {
        this.guildData = guildData;
        this.uiRootCtrl = uiRootCtrl;
        JsonData stringData = FennoDexApplication.Instance.Config["string"] as JsonData;

        // Entries are split on the whole "<GM;" separator. temp[0] is the time, temp[1] picks the
        // "ui.guild.log" text key, and the arguments come from temp[2], temp[3] and so on.
        string[] temp = content.Split(new string[] { "<GM;" }, System.StringSplitOptions.None);

        logTime.text = temp[0];
        object[] tempParams = new object[temp.Length < 2 ? 0 : temp.Length - 2];
        for (int i = 0; i < tempParams.Length; i++)
        {
            tempParams[i] = temp[i + 2];
        }
        logContent.text = JsonUtil.getString("ui.guild.log" + temp[1], tempParams);
    }
}
