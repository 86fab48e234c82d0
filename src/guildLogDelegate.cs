/*
 * On click, reads the cached DGuild from the shared Variables and passes it to uiRootCtrl.initLog;
 * no request is sent.
 */
using FennoDex.Delegate;
using FennoDex.Util;
using FennoDex.Application;
using com.model.thrift.game;
using FennoDex.Network.Http;
using com.message.thrift.city;
using FennoDex.UI;
using FennoDex.Network.Http.Request;

public class guildLogDelegate : UIDelegate
{
    public UIGuildIManageController uiRootCtrl;


    public override void onClick(UnityEngine.GameObject obj)
    {
        DGuild guild = FennoDexApplication.Instance.Variables["DGuild"] as DGuild;
        uiRootCtrl.initLog(guild);
    }
}
