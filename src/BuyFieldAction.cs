/*
 * Shows a one-message prompt chosen by the event name and closes the top UI layer on either
 * button. execute tests five event names and shows the matching string; an unknown name shows
 * nothing. Confirm and cancel both pop one UI level and finish.
 */
using FennoDex.Action;
using LitJson;
using FennoDex.Event;
using FennoDex.Application;
using FennoDex.Util;
using FennoDex.Network.Http;
using com.message.thrift.city;
using FennoDex.Network.Http.Request;
using com.model.thrift.game;
using com.message.thrift;
using com.model.bean.game.spec;
using FennoDex.UI;
using com.model.bean;
public class BuyFieldAction : ConfirmAction
{
    public override void execute(IEvent e)
    {
        base.execute(e);
        JsonData config = FennoDexApplication.Instance.Config["string"] as JsonData;
		// The checks are separate ifs, but an event has one name, so at most one message is shown.
		if(e.Name.Equals("Game.BuyField")){
			show(JsonUtil.getString("ui.buy.equip.no.enough.money"));
		}
		if(e.Name.Equals("Game.HaveSameHero")){
            show(JsonUtil.getString("ui.compose.hero.Have.Same.Hero"));
		}        
		if(e.Name.Equals("Game.NumNotEnough")){
            show(JsonUtil.getString("ui.have.no.enough.chip"));
        }
		if(e.Name.Equals("Game.FriendBed")){
            show(JsonUtil.getString("ui.have.no.Friend"));
        }
		if(e.Name.Equals("Game.isHaveBuilding")){
            show(JsonUtil.getString("ui.have.building.is.building"));
        }
    }

    protected override void onConfirm()
    {
        UIManager.Instance.popUI(1,false);
        this.finish();      
	}

    protected override void onCancel()
    {
        UIManager.Instance.popUI(1, false);
        this.finish();
    }
}
