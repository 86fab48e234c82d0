/*
 * Shows the announcement board once per run. The static flag makes every later execute do nothing,
 * not even base.execute. When the timer fires, handleInvoke requests the announcement list unless
 * the tutorial is running. The reply pops UIBillBoard through the home controller when either
 * local announcement specs or server announcements exist. The waiting mask shown in execute is
 * hidden on either path.
 */
using System.Collections.Generic;
using UnityEngine;
using FennoDex.Action;
using FennoDex.Cache;
using FennoDex.Event;
using FennoDex.Network.Http;
using FennoDex.Network.Http.Request;
using FennoDex.Application;
using FennoDex.Resource;
using FennoDex.UI;
using FennoDex.Util;
using LitJson;
using com.model.bean.game.spec;
using com.message.thrift.login;
using com.model.thrift.global;

public class ShowBillBoardAction : TimingAction
{
    /// <summary>
    /// Static, so it survives across instances and allows the board at most once per process.
    /// </summary>
    private static bool hasBillBoardShow = false;

    private HomeController cityCtrl;

    public override void execute(IEvent e)
    {
        if (!hasBillBoardShow)
        {
            base.execute(e);
            object p = null;
            if (e.Param.TryGetValue("cityCtrl", out p))
            {
                // The home controller is optional in the parameters, but handleHttpMessage uses it
                // as the target of the pop-up event.
                cityCtrl = (HomeController)p;
            }
            hasBillBoardShow = true;
            UIManager.waiting.show();
        }
    }

    protected override void handleInvoke()
    {
        // No request is sent while the tutorial state machine is running, so the waiting mask
        // shown in execute is hidden here instead.
        if (!NewbFSM.instance.isRunning)
        {
            HttpRequest req = HttpRequest.createInstance(typeof(MAnnouncementList));
            req.HandleMessage = new RequestCallback(handleHttpMessage);
            HttpTransport.Instance.post(req);
        }
        else
        {
            UIManager.waiting.hide();
        }
        base.handleInvoke();
    }

    private void handleHttpMessage(IRequest req)
    {
        MAnnouncementList respMsg = MessageUtil.getResponseData(req) as MAnnouncementList;
        List<DAnnouncement> folder = respMsg.AnnouncementList;
        var announcementList = FennoDexApplication.getAllSpecItem<IAnnouncement>();
        // && binds first: the board opens if the spec table has entries, or if the server returned
        // any announcements.
        if (announcementList != null && announcementList.Count > 0 || folder.Count > 0)
        {
            GameEvent evt = LuaUtil.createGameEvent("Game.PopUI");
            evt.Param.Add("uiName", "UIBillBoard");
            evt.Param.Add("bundleName", "Home");
            // Server announcements are handed to UIBillBoard as its parameter.
            evt.Param.Add("param", folder);
            EventManager.Instance.pushEvent(evt, cityCtrl.gameObject);
        }
        UIManager.waiting.hide();
    }
}
