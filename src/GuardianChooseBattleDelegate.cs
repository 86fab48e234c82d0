/*
 * Sends the guardian picked in uiRootCtrl as the defender of the selected guild battle strong
 * point, using a CHOOSE_DEFENSE_TYPE guild battle operation. The reply handler stores the returned
 * points and guardians in the shared Variables and has the scene controller registered under
 * "SceneCtrl" redraw its points. It also refreshes that controller's top bar and timer, then
 * closes every popup.
 */
using FennoDex.Delegate;
using FennoDex.Application;
using FennoDex.Network.Http;
using com.message.thrift.city;
using com.model.thrift.game;
using FennoDex.UI;
using FennoDex.Util;
using FennoDex.Network.Http.Request;

public class GuardianChooseBattleDelegate : UIDelegate
{
    public UIGuardianChosseBattleController uiRootCtrl;

    public override void onClick(UnityEngine.GameObject obj)
    {
        DGuildMember member = FennoDexApplication.Instance.Variables ["DGuildMember"] as DGuildMember;
        string guardianId = uiRootCtrl.choosenGuardian.Id_I;
        DGuild guild = FennoDexApplication.Instance.Variables["DGuild"] as DGuild;
        HttpRequest req = HttpRequest.createInstance(typeof(MGuildBattleOperation));
        req.HandleMessage = handleHttpMessage;
        MGuildBattleOperation message = req.RequestData as MGuildBattleOperation;
        message.OpType = MGuildBattleOperationConstants.CHOOSE_DEFENSE_TYPE;
        message.GuardianId = guardianId;
        message.DefenseType = 3;
        message.PointRefId = uiRootCtrl.dpoint.RefId;
        // The waiting indicator shown here is hidden at the end of handleHttpMessage, after the
        // scene has been redrawn.
        HttpTransport.Instance.post(req);
        UIManager.waiting.show();
    }

    void handleHttpMessage(IRequest req)
    {
        MGuildBattleOperation response = MessageUtil.getResponseData(req) as MGuildBattleOperation;
        // The point and guardian caches are updated before the scene reads them.
        K0Util.instance.updatePlayerData("guildBattlePointList", response.GuildBattleStrongPoint);
        K0Util.instance.updatePlayerData("GuardianList", response.ResGuardian);
        // The scene controller is looked up in Variables rather than held directly; if the entry
        // is absent or of another type, the cast yields null.
        GuildBattleSceneController sceneCtrl = FennoDexApplication.Instance.Variables["SceneCtrl"] as GuildBattleSceneController;
        System.Collections.Generic.List<DGuildBattleStrongPoint> guildBattleStrongPointList = FennoDexApplication.Instance.Variables["guildBattlePointList"] as System.Collections.Generic.List<DGuildBattleStrongPoint>;
        sceneCtrl.pointData(guildBattleStrongPointList);
        sceneCtrl.mainUI.top();
        sceneCtrl.mainUI.createTime();
        // Message extensions are processed only after the scene redraw, and the popups close last.
        K0Util.instance.checkMessageExtension(response);
        UIManager.waiting.hide();

        //返回联盟界面
        FennoDex.UI.UIManager.Instance.popAllUI();
    }
}
