/*
 * Revives the guardian chosen in the linked guardian controller. A click opens a confirmation, and
 * confirming posts a RESURGENCE_GUARDIAN operation with that guardian's id. The reply's guardian
 * and guild are written back to player data, and the controller redraws with the returned
 * guardian, which also becomes its chosen guardian.
 */
using UnityEngine;
using FennoDex.UI;
using FennoDex.Application;
using FennoDex.Network.Http;
using com.message.thrift.city;
using FennoDex.Delegate;
using FennoDex.Network.Http.Request;
using FennoDex.Util;
using LitJson;
using com.model.thrift.game;
using com.model.bean.game.spec;

public class ResurgenceGuardianDelegate : UIDelegate
{
    public UIGuardianChosseBattleController rootCtrl;

    public void onClick(GameObject obj)
    {
        UIManager.Instance.popConfirmDlg("ui.guardian.isreviveguardian", resurgence, null, "CommonConfirm-2");
    }

    private void resurgence()
    {
        HttpRequest request = HttpRequest.createInstance(typeof(MGuildBattleOperation));
        request.HandleMessage = handleHttpMessage;
        MGuildBattleOperation msg = request.RequestData as MGuildBattleOperation;
        msg.OpType = MGuildBattleOperationConstants.RESURGENCE_GUARDIAN;
        // choosenGuardian is set by the controller's setGuardianInfo, so a guardian must have been
        // shown before the confirm is pressed.
        msg.GuardianId = rootCtrl.choosenGuardian.Id_I;
        HttpTransport.Instance.post(request);
        UIManager.waiting.show();
    }

    void handleHttpMessage(IRequest req)
    {
        MGuildBattleOperation mrcg = MessageUtil.getResponseData(req) as MGuildBattleOperation;
        K0Util.instance.updatePlayerData("GuardianList", mrcg.ResGuardian);
        K0Util.instance.updatePlayerData(mrcg.ResGuild);
        // setGuardianInfo returns at once on a null guardian, leaving the panel as it was.
        rootCtrl.setGuardianInfo(mrcg.ResGuardian);
        K0Util.instance.checkMessageExtension(mrcg);
        UIManager.waiting.hide();
    }
}
