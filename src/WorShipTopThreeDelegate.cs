/*
 * Sends a worship request for a ranking entry and applies the reward that comes back. The click
 * posts an MPlayerProfileOperation with the WORSHIP type and shows the waiting indicator. The
 * reply updates the kingdom, the profile and the awards, then collects the award list from the
 * worship spec chosen by worship type. Finally it refreshes the root ranking controller and hides
 * the waiting indicator.
 */
using UnityEngine;

using FennoDex.Delegate;
using FennoDex.Event;
using FennoDex.Application;
using FennoDex.UI;
using FennoDex.Util;
using FennoDex.Resource;
using FennoDex.Network.Http;
using FennoDex.Network.Http.Request;

using com.message.thrift.city;
using com.model.thrift.game;
using com.model.bean.game.spec;

public class WorShipTopThreeDelegate : UIDelegate
{
    public UIHomeRankingItemController ctrl;

    public WorShipTopThreeDelegate()
    {
    }

    public void onClick(GameObject obj)
    {
        worship();
    }


    private void worship()
    {
        DBag bag = FennoDexApplication.Instance.Variables["DBag"] as DBag;
        HttpRequest request = HttpRequest.createInstance(typeof(MPlayerProfileOperation));
        request.HandleMessage = handleHttpMessage;
        MPlayerProfileOperation m = request.RequestData as MPlayerProfileOperation;
        m.OpType = MPlayerProfileOperationConstants.WORSHIP;
        // The target player and worship type both come from the ranking item controller, and the
        // bag Id comes from the shared "DBag" variable.
        m.PlayerId = ctrl.getWorShipId ();
        m.WorshipType = ctrl.getWorShipType ();
        m.BagId = bag.Id_I;  
        HttpTransport.Instance.post(request);
        UIManager.waiting.show ();
    }

    private void handleHttpMessage(IRequest req)
    {
        MPlayerProfileOperation m = MessageUtil.getResponseData(req) as MPlayerProfileOperation;
        K0Util.instance.updatePlayerData (m.ResKingdom);
        K0Util.instance.updatePlayerData (m.PlayerProfile);
        K0Util.updateAward (m.AwardWrp);

        string tempStr = string.Empty;
        // Worship type 1 reads the "vip" spec and any other type reads "kingSeason". If that spec
        // is not found, award collection is skipped.
        if (ctrl.getWorShipType () == 1) {
            tempStr = "vip";
        } else {
            tempStr = "kingSeason";
        }

        IWorship ship = FennoDexApplication.getSpecItem<IWorship>(tempStr);
        if (ship != null)
        {
            LuaUtil.collectAward(ship.AwardIdList, 1);
        }

        ctrl.rootCtrl.changeState ();
        // The waiting indicator shown in worship is hidden only here, after a reply has been
        // handled.
        UIManager.waiting.hide ();   

        K0Util.instance.checkMessageExtension(m);
    }
}
