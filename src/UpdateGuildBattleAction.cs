/*
 * Polls guild battle state on a timer. Each handleInvoke posts an UPDATE operation and pushes
 * another Game.UpdateGuildBattle event, with a delay of 5, to the GuildCombatRoot object, which
 * keeps the polling going. When the reply arrives, handleHttpMessage either ends the battle with a
 * confirm dialog or stores the sorted strong points and member data. In the second case it also
 * refreshes the battle scene and its main UI.
 */
using UnityEngine;
using System.Collections.Generic;

using FennoDex.Application;
using FennoDex.Event;
using FennoDex.Action;
using FennoDex.UI;
using com.model.bean.game.spec;

using FennoDex.Util;
using com.model.thrift.game;
using com.message.thrift.city;

//更新公会战数据，为了开启时检查
public class UpdateGuildBattleAction : TimingAction {
	
	private UILabel mLbal = null;
	private UIMainController mainCtrl = null;
	
	private DPlayerProfile player = null;
	private int instanceNumworld = 0;
	private int instanceNumguild = 0;
	
	public UpdateGuildBattleAction() : base()
	{
	}
	
	#region implemented abstract members of Action
	
	public override void execute (FennoDex.Event.IEvent e)
	{
		base.execute(e);
	}
		
	void Start()
	{
		mainCtrl = UIMainController.Instance;
		mLbal = mainCtrl.daojishi;
	}
	
	protected override void handleInvoke ()
	{
		FennoDex.Network.Http.Request.HttpRequest req = FennoDex.Network.Http.Request.HttpRequest.createInstance(typeof(MGuildBattleOperation));
		req.HandleMessage = new FennoDex.Network.Http.Request.RequestCallback(handleHttpMessage);
		 
		MGuildBattleOperation mGuildBattleMessage = req.RequestData as MGuildBattleOperation;
		
		mGuildBattleMessage.OpType = MGuildBattleOperationConstants.UPDATE;
		
		FennoDex.Network.Http.HttpTransport.Instance.post(req);
		
		// The next poll is scheduled as soon as the request is sent, without waiting for the
		// reply.
		GameEvent eventTimeGuild = LuaUtil.createGameEvent("Game.UpdateGuildBattle");
        LuaUtil.setGameEventParam(eventTimeGuild, "delay", "5");
        GameObject eventObj = FennoDexApplication.Instance.Variables["GuildCombatRoot"] as GameObject;
        EventManager.Instance.pushEvent(eventTimeGuild, eventObj);

        base.handleInvoke();
	}

	#endregion 
	
	private void handleHttpMessage(FennoDex.Network.Http.Request.IRequest req)
	{
		MGuildBattleOperation resp = MessageUtil.getResponseData(req) as MGuildBattleOperation;
		
		int status = resp.Result;
		// A Result of 1 means the battle is over; nothing is stored, and confirming the dialog
		// switches to the Home scene.
		if (status == 1) // 战斗结束
		{
			UIManager.Instance.popConfirmDlg("ui.guildbattle.over", new PopConfirmDlgAction.callBack(OnGuildBattleOverConfirm), null, "CommonConfirm", new object[0]);
			return;
		}
		List<DGuildBattleStrongPoint> DList = resp.ResGuildBattleStrongPointList;
		// Points are sorted by the numeric part of RefId before they are stored and handed to the
		// scene controller, so they appear in id order.
		DList.Sort(comPare);
		
		K0Util.instance.updatePlayerDataList("guildBattlePointList", DList);
		K0Util.instance.updatePlayerData(resp.ResGuildMember);
		
		GameObject obj = FennoDexApplication.Instance.Variables["GuildCombatRoot"] as GameObject;
		obj.GetComponent<GuildBattleSceneController>().pointData(DList);
		
		UIGuildBattleController ctrl = obj.GetComponent<GuildBattleSceneController>().mainUI;
		ctrl.top();
		ctrl.createTime();
		
		K0Util.instance.checkMessageExtension(resp);
	}
	
	private void OnGuildBattleOverConfirm()
	{
		FennoDexApplication.switchScene("Home", null);
	}
	
	/// <summary>
	/// Compares the number after the first dash in each RefId, so ids ending in -2 and -10 sort as
	/// 2 before 10, unlike string order. Each RefId must have an integer after its first dash, or
	/// int.Parse throws.
	/// </summary>
	private int comPare(DGuildBattleStrongPoint left, DGuildBattleStrongPoint right)
	{
		int l = int.Parse(left.RefId.Split(new char[1]{'-'})[1]);
		int r = int.Parse(right.RefId.Split(new char[1]{'-'})[1]);
		if (l < r)
		{
			return -1;
		}
		else if (l > r)
		{
			return 1;
		}
		return 0;
	}
}
