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

        // Entries are split on each of '<', 'G', 'M' and ';' separately. temp[0] is the time,
        // temp[4] picks the "ui.guild.log" text key, and the arguments come from temp[8], temp[12]
        // and so on. With 13 parts, (13-8)/4+1 = 2 arguments, taken from temp[8] and temp[12].
        string[] temp = content.Split(new char[] { '<', 'G', 'M', ';' });

        logTime.text = temp[0];
        object[] tempParams = new object[temp.Length < 8 ? 0 : (temp.Length - 8) / 4 + 1];
        for (int i = 0; i < tempParams.Length; i++)
        {
            tempParams[i] = temp[ i * 4 + 8];
        }
        logContent.text = JsonUtil.getString("ui.guild.log" + temp[4], tempParams);
    }
}
