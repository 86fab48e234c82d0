/*
 * Turns the team picked on the combat-prepare screen into a battle-start request, and starts the
 * battle once the server answers. onClick reads the "team" slot-to-hero map from the shared
 * application variables and orders it by slot number. It writes the ordered map back, looks up
 * each hero in "HeroList", then posts one request whose type and callback depend on
 * uiRootCtrl.battleType. Each callback stores the returned player data, builds an argument
 * dictionary and calls BattleController.EnterBattle with battleTeam. Each callback then hides the
 * waiting indicator that was shown when the request was posted. teamList and battleTeam are fields
 * so the callbacks can reuse what onClick built.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using FennoDex.Delegate;
using FennoDex.Util;
using FennoDex.Resource;
using FennoDex.UI;
using FennoDex.Application;
using FennoDex.Network.Http;
using FennoDex.Network.Http.Request;
using FennoDex.Event;
using TELROLIX.Native;

using com.message.thrift.battle;
using com.model.bean.game.spec;
using com.model.thrift.game;
using com.message.thrift.city;

public class ToBattleDelegate : UIDelegate
{		
	/// <summary>
	/// Supplies battleType, which picks the request branch. It also supplies the used foods sent
	/// with the request and the buff foods passed into the battle.
	/// </summary>
	public UICombatPrepareController uiRootCtrl;
	/// <summary>
	/// Heroes that enter the battle: filled by onClick in slot order, or rebuilt by
	/// guildBattleHandleMessage from the server's copies.
	/// </summary>
	private List<DHero> battleTeam;		
	/// <summary>
	/// Hero ids in ascending slot order; sent as TeamList and reused by guildBattleHandleMessage to
	/// pick heroes.
	/// </summary>
	private List<string> teamList;			

	public void onClick(GameObject obj)
	{			
		// Keys are slot indexes stored as strings; values are hero ids.
		Dictionary<string,string> team = FennoDexApplication.Instance.Variables["team"] as Dictionary<string,string>;  //string就是herorefid
		// With no hero placed, nothing is sent and no battle starts.
		if (team.Count == 0)
		{
			return;
		}		
		teamList = new List<string>();
		List<int> indexes = new List<int>();
		Dictionary<string,string> teamSave = new Dictionary<string, string>();
		// Keys are parsed to int so that slot "10" sorts after "2", where a string sort would put
		// it first; int.Parse throws on a non-numeric key.
		foreach(string index in team.Keys)
		{
			indexes.Add (int.Parse(index));
		}
		// Example: keys "3","1","10" become 1,3,10, so teamList holds the heroes of slots 1, 3 and
		// 10 in that order.
		indexes.Sort(teamIndexCamparer);
		for (int i = 0; i < indexes.Count; i++)
		{
			teamList.Add (team[indexes[i]+""]);
			teamSave.Add(indexes[i]+"",team[indexes[i]+""]);
		}
		// The rebuilt map replaces "team" in the shared variables, with its keys added in
		// ascending slot order.
		LuaUtil.setValueWithStringKeyToDictionary(FennoDexApplication.Instance.Variables,"team",teamSave);
		battleTeam = new List<DHero>();
		System.Collections.IList heroList = FennoDexApplication.Instance.Variables["HeroList"] as System.Collections.IList; //现在拥有的英雄全部
		foreach(string id in teamList)
		{
			// Finds the owned hero whose Id_I matches the id; if none matches, the cast yields
			// null and that null is still added.
			DHero hero = LuaUtil.getValueWithIdFromList(heroList,"Id_I",id) as DHero;//id 为refid 对应上面得到的
			battleTeam.Add (hero); //将上面得到的上阵域hero拼成数组 battleTeam
		}
		
		DPlayerProfile profile = FennoDexApplication.Instance.Variables["DPlayerProfile"] as DPlayerProfile;
		// Each branch posts its own request and shows the waiting indicator, and the matching
		// handler hides it. A battleType not listed here posts nothing.
		if (uiRootCtrl.battleType == BattleType.BT_PVE_WORLD)  //时间线副本列表
		{            
			HttpRequest request = HttpRequest.createInstance(typeof(MEnterBattle));
			MEnterBattle c2sInfo = request.RequestData as MEnterBattle;
			// Level and dungeon ids come from shared variables; if current_level is missing,
			// reading Id_I on the null cast throws.
			DLevel curLevel = FennoDexApplication.Instance.Variables["current_level"] as DLevel;            
			request.HandleMessage = handleWorldMessage;
			c2sInfo.OpType = MEnterBattleConstants.ENTER_BATTLE_WORLD;
			c2sInfo.LevelId = curLevel.Id_I;
			c2sInfo.DungeonId = (string)FennoDexApplication.Instance.Variables["CurDungeonId"]; //获取副本refid
			c2sInfo.TeamList = teamList; //引用上面拼成的
			c2sInfo.UsedFoods = uiRootCtrl.getUsedFoods();
			HttpTransport.Instance.post(request);
			UIManager.waiting.show();
		}
		else if (uiRootCtrl.battleType == BattleType.BT_PVE_KING)  //三国大战网络请求
		{
			HttpRequest request = HttpRequest.createInstance(typeof(MEnterBattle));	
			MEnterBattle c2sInfo = request.RequestData as MEnterBattle;
			request.HandleMessage = handleKingMessage;
			c2sInfo.OpType = MEnterBattleConstants.ENTER_BATTLE_KING;			
			c2sInfo.TeamList = teamList;
			c2sInfo.UsedFoods = uiRootCtrl.getUsedFoods();
			HttpTransport.Instance.post(request);
			UIManager.waiting.show();						
		}
		else if (uiRootCtrl.battleType == BattleType.BT_PVE_GUARDIAN) //神树战斗
		{
			// The guardian battle is refused on the client when the DVip train count is zero or
			// below, and no request is sent.
			DVip vipInfo = FennoDexApplication.Instance.Variables["DVip"] as DVip;
			if(vipInfo.TrainTimes <= 0)
			{
				UIManager.Instance.popErrorDlg("ui.guild.training times is not enough");				
				return;
			}
			HttpRequest request = HttpRequest.createInstance(typeof(MEnterBattle));	
			MEnterBattle c2sInfo = request.RequestData as MEnterBattle;
			request.HandleMessage = handleGuardianMessage;
			c2sInfo.OpType = MEnterBattleConstants.ENTER_BATTLE_GUARDIAN;
			c2sInfo.TeamList = teamList;
			c2sInfo.UsedFoods = uiRootCtrl.getUsedFoods();
			HttpTransport.Instance.post(request);
			UIManager.waiting.show();
		}
		else if(uiRootCtrl.battleType == BattleType.BT_PVE_GUILDBATTLE_NPC) //军团歼灭战npc
		{
			// The three guild-battle branches post the same operation on the selected strong point
			// and differ only in CompetitionType: 1 here, 3 for the guardian, 2 for the hero. None
			// sends TeamList; guildBattleHandleMessage matches the local teamList against the
			// server's hero copies instead.
			HttpRequest request = HttpRequest.createInstance(typeof(MGuildBattleOperation));	
			MGuildBattleOperation c2sInfo = request.RequestData as MGuildBattleOperation;
			request.HandleMessage = guildBattleHandleMessage;
			c2sInfo.OpType = MGuildBattleOperationConstants.COMPETITION_RES_POINT;
			DGuildBattleStrongPoint point = FennoDexApplication.Instance.Variables["selectPoint"] as DGuildBattleStrongPoint;
			c2sInfo.PointRefId = point.RefId;
			c2sInfo.WinnerId = point.WinnerId;			
			c2sInfo.CompetitionType = 1;
			c2sInfo.UsedFoods = uiRootCtrl.getUsedFoods();
			HttpTransport.Instance.post(request);	
			UIManager.waiting.show();
		}
		else if(uiRootCtrl.battleType == BattleType.BT_PVE_GUILDBATTLE_GUARDIAN) //军团歼灭战神树
		{
			HttpRequest request = HttpRequest.createInstance(typeof(MGuildBattleOperation));	
			MGuildBattleOperation c2sInfo = request.RequestData as MGuildBattleOperation;
			request.HandleMessage = guildBattleHandleMessage;
			c2sInfo.OpType = MGuildBattleOperationConstants.COMPETITION_RES_POINT;
			DGuildBattleStrongPoint point = FennoDexApplication.Instance.Variables["selectPoint"] as DGuildBattleStrongPoint;
			c2sInfo.PointRefId = point.RefId;
			c2sInfo.WinnerId = point.WinnerId;
			c2sInfo.CompetitionType = 3;
			c2sInfo.UsedFoods = uiRootCtrl.getUsedFoods();
			HttpTransport.Instance.post(request);	
			UIManager.waiting.show();
		}
		else if(uiRootCtrl.battleType == BattleType.BT_PVP_GUILDBATTLE_HERO) //军团歼灭战主人
		{
			HttpRequest request = HttpRequest.createInstance(typeof(MGuildBattleOperation));	
			MGuildBattleOperation c2sInfo = request.RequestData as MGuildBattleOperation;
			request.HandleMessage = guildBattleHandleMessage;
			c2sInfo.OpType = MGuildBattleOperationConstants.COMPETITION_RES_POINT;
			DGuildBattleStrongPoint point = FennoDexApplication.Instance.Variables["selectPoint"] as DGuildBattleStrongPoint;
			c2sInfo.PointRefId = point.RefId;
			c2sInfo.WinnerId = point.WinnerId;
			c2sInfo.CompetitionType = 2;
			// The hero branch sets no UsedFoods, unlike the other two guild branches.
			HttpTransport.Instance.post(request);	
			UIManager.waiting.show();
		}
		else if (uiRootCtrl.battleType == BattleType.BT_PVE_WILD)  //village exploration
		{
			HttpRequest request = HttpRequest.createInstance(typeof(MEnterBattle));
			MEnterBattle c2sInfo = request.RequestData as MEnterBattle;
			request.HandleMessage = handleWildMessage;
			c2sInfo.OpType = MEnterBattleConstants.ENTER_BATTLE_FOODWILD;
			c2sInfo.TeamList = teamList;
			c2sInfo.UsedFoods = uiRootCtrl.getUsedFoods();
			HttpTransport.Instance.post(request);
			UIManager.waiting.show();
		}
		else if(uiRootCtrl.battleType == BattleType.BT_PVP_KINGDOM_SEASON) 
		{
			HttpRequest request = HttpRequest.createInstance(typeof(MKingdomSeasonOperation));
			MKingdomSeasonOperation c2sInfo = request.RequestData as MKingdomSeasonOperation;
			request.HandleMessage = handleKingSeasonMessage;
			// The OpType comes from MKingdomSeasonOperationConstants, the request type is
			// MKingdomSeasonOperation, and the response is read as MKingdomSeasonOperation.
			c2sInfo.OpType = MKingdomSeasonOperationConstants.START_BATTLE;
			// Only TeamList is set besides OpType; the handler still passes buff foods into the
			// battle.
			c2sInfo.TeamList = teamList;
			HttpTransport.Instance.post(request);
			UIManager.waiting.show();
		}        
	}


	/// <summary>
	/// Picks the fight from the returned point's PointState, not from battleType, after storing the
	/// point, member and food list. State 1 fights the spec's NPC guardian with buff foods. State 2
	/// is PvP against the point's surviving HeroTeam and passes constant-13. State 3 fights
	/// point.BattleGuardian. Any other state starts no battle but still runs checkMessageExtension
	/// and hides the waiting indicator.
	/// </summary>
	private void guildBattleHandleMessage(IRequest req)
	{
		MGuildBattleOperation response = MessageUtil.getResponseData(req) as MGuildBattleOperation;
		DGuildBattleStrongPoint point = response.GuildBattleStrongPoint;
		DGuildMember member = response.ResGuildMember;
		int state = point.PointState;

		K0Util.instance.updatePlayerData("guildBattlePointList",point);
		K0Util.instance.updatePlayerData(member);
		K0Util.instance.updatePlayerDataList("FoodList",response.ResFoodList);
		
		battleTeam = new List<DHero>();
		foreach(string id in teamList)
		{
			// Heroes are taken from the member's guild-battle copies, and one with RemainHpPercent
			// 0 is left out. For example, a team of three with one at 0 enters with two.
			if(member.GuildBattleTeam.ContainsKey(id))
			{
				DHero hero = member.GuildBattleTeam[id];
				if(hero.RemainHpPercent > 0)
					battleTeam.Add (hero); 
			}
		}
		
		Dictionary<string,object> arg = new Dictionary<string, object>();
		string bgStr = "b-ghz";
		if(state == 1)
		{
			arg.Add("BattleFood",uiRootCtrl.getBuffFoods());	
			IGuildBattleStrongPoint staticData = FennoDexApplication.getSpecItem<IGuildBattleStrongPoint>(point.RefId);
			BattleController.EnterBattle( BattleEnemyType.BET_MONSTER,BattleType.BT_PVE_GUILDBATTLE_NPC,
			                             battleTeam,new string[]{staticData.NpcGuardian},bgStr ,0.3f,true,0,arg);
		}
		else if(state == 2)
		{
			arg.Add("selfName", HomeController.getPlayerProfile(false).NickName_K);
			arg.Add("enemyName", point.Winner.NickName);
			
			// constant-13's Value goes where the NPC and guardian calls pass 0; the king and
			// season handlers pass it too.
			IConstant constant = FennoDexApplication.getSpecItem<IConstant>("constant-13");
			List<DHero> targrtTeam = new List<DHero>();
			foreach(DHero hero in point.HeroTeam)
			{				
				if(hero.RemainHpPercent > 0)
					targrtTeam.Add (hero); 				
			}
			BattleController.EnterBattle( BattleEnemyType.BET_PVP,BattleType.BT_PVP_GUILDBATTLE_HERO,
			                             battleTeam,targrtTeam,bgStr ,0.3f,true,constant.Value,arg);
		}
		else if(state == 3)
		{
			arg.Add("BattleFood",uiRootCtrl.getBuffFoods());
			BattleController.EnterBattle( BattleEnemyType.BET_GUARDIAN,BattleType.BT_PVE_GUILDBATTLE_GUARDIAN,
			                             battleTeam,point.BattleGuardian,bgStr ,0.3f,true,0,arg);
		}

		K0Util.instance.checkMessageExtension(response);
		UIManager.waiting.hide();
	}
	
	
	
	/// <summary>
	/// Stores the returned profile and foods, records the level start with GameDataStatistics and
	/// loads the level spec by the returned RefId. The level's boss list, bubble probability and
	/// element, and the returned chest count, go into the battle.
	/// </summary>
	private void handleWorldMessage(IRequest req)
	{
		// read the http response
		MEnterBattle mobj = MessageUtil.getResponseData(req) as MEnterBattle;
		//update the data
		K0Util.instance.updatePlayerData(mobj.ResPlayerProfile);
		K0Util.instance.updatePlayerDataList("FoodList",mobj.ResFoodList);

		GameDataStatistics.onBegin(mobj.ResLevel.RefId);
		ILevel level = FennoDexApplication.getSpecItem<ILevel>(mobj.ResLevel.RefId);
		Dictionary<string,object> arg = new Dictionary<string, object>();
		arg.Add("BattleFood",uiRootCtrl.getBuffFoods());
		arg.Add("BattleChestNum",mobj.ResLevel.ChestNum);
		arg.Add("BattleElementType",level.Elemnent);
		arg.Add("BattleLevel",mobj.ResLevel);
		// The background name is the level element with a "b-" prefix, so an element value X gives
		// "b-X".
		string bgStr = "b-"+level.Elemnent;
		BattleController.EnterBattle( BattleEnemyType.BET_MONSTER,BattleType.BT_PVE_WORLD,
		                             battleTeam,level.BossList,bgStr ,level.BubbleProbability,false,0,arg);
		UIManager.waiting.hide();
	}
	
	/// <summary>
	/// The enemy kingdom is read from the shared "EnemyKingdom" variable, not from the response,
	/// which only updates the profile and foods.
	/// </summary>
	private void handleKingMessage(IRequest req)
	{
		// read the http response
		MEnterBattle mobj = MessageUtil.getResponseData(req) as MEnterBattle;
		//update the data
		K0Util.instance.updatePlayerData(mobj.ResPlayerProfile);
		K0Util.instance.updatePlayerDataList("FoodList",mobj.ResFoodList);

		Dictionary<string,object> arg = new Dictionary<string, object>();
		arg.Add("BattleFood",uiRootCtrl.getBuffFoods());		
		DKingdom enemyKingdom = FennoDexApplication.Instance.Variables["EnemyKingdom"] as DKingdom;
		IConstant constant = FennoDexApplication.getSpecItem<IConstant>("constant-13");
		BattleController.EnterBattle( BattleEnemyType.BET_KING,BattleType.BT_PVE_KING,
		                             battleTeam,enemyKingdom,"b-king" ,0.3f,true,constant.Value,arg);
		UIManager.waiting.hide();		
	}
	
	/// <summary>
	/// Updates the member and foods from the response. guild.CurGuardianRefId indexes
	/// guild.GuardianList, and the id found there is matched against Id_I in the shared
	/// "GuardianList" to get the DGuardian. That guardian's spec supplies the battle element.
	/// </summary>
	private void handleGuardianMessage(IRequest req)
	{
		MEnterBattle mobj = MessageUtil.getResponseData(req) as MEnterBattle;
		K0Util.instance.updatePlayerData(mobj.ResGuildMember);
		K0Util.instance.updatePlayerDataList("FoodList",mobj.ResFoodList);

		DGuild guild = FennoDexApplication.Instance.Variables["DGuild"] as DGuild;	
		System.Collections.IList guardianList = FennoDexApplication.Instance.Variables["GuardianList"] as System.Collections.IList;
		string currentGuardianRefId = guild.GuardianList[guild.CurGuardianRefId];
		DGuardian guardian = LuaUtil.getValueWithIdFromList(guardianList,"Id_I",currentGuardianRefId) as DGuardian;
		IGuardian staticData = FennoDexApplication.getSpecItem<IGuardian>(guardian.RefId);
		Dictionary<string,object> arg = new Dictionary<string, object>();
		arg.Add("BattleElementType",staticData.Element);
		arg.Add("BattleFood",uiRootCtrl.getBuffFoods());
		BattleController.EnterBattle( BattleEnemyType.BET_GUARDIAN,BattleType.BT_PVE_GUARDIAN,
		                             battleTeam,guardian,"b-shs-1" ,0.3f,true,0,arg);
		UIManager.waiting.hide();		
	}
	
	/// <summary>
	/// The returned food-city data picks the wild level spec, the monster and the background.
	/// </summary>
	private void handleWildMessage(IRequest req)
	{
		// read the http response
		MEnterBattle mobj = MessageUtil.getResponseData(req) as MEnterBattle;
		//update the data
		K0Util.instance.updatePlayerData(mobj.ResPlayerProfile);
		K0Util.instance.updatePlayerData(mobj.ResFoodCity);
		K0Util.instance.updatePlayerDataList("FoodList",mobj.ResFoodList);

		IFoodWildLevel level = FennoDexApplication.getSpecItem<IFoodWildLevel>(mobj.ResFoodCity.WildLevel);

		string bgStr = "b-"+level.Attribute;
		string monsterRefId = mobj.ResFoodCity.WildMonsterId;
		Dictionary<string,object> arg = new Dictionary<string, object>();
		arg.Add("BattleElementType",level.Attribute);
		// Only the last WildAwardList entry is used, and its comma-separated parts are counted as
		// chests, so "a,b,c" gives 3. An empty list makes the index -1 and throws.
		string chests = mobj.ResFoodCity.WildAwardList[mobj.ResFoodCity.WildAwardList.Count-1];
		string[] chestArray = chests.Split(new []{','});
		arg.Add("BattleChestNum",chestArray.Length);
		arg.Add("BattleFood",uiRootCtrl.getBuffFoods());
		BattleController.EnterBattle( BattleEnemyType.BET_MONSTER,BattleType.BT_PVE_WILD,
		                             battleTeam,new string[]{monsterRefId},bgStr ,level.BubbleProbability,false,0,arg);
		UIManager.waiting.hide();
	}

	/// <summary>
	/// Unlike handleKingMessage, the enemy is the response's ResKingdom and its SeasonTeamList;
	/// foods in the response are not stored.
	/// </summary>
	private void handleKingSeasonMessage(IRequest req)
	{
		MKingdomSeasonOperation mobj = MessageUtil.getResponseData(req) as MKingdomSeasonOperation;
		K0Util.instance.updatePlayerData(mobj.ResPlayerProfile);
		Dictionary<string,object> arg = new Dictionary<string, object>();
		arg.Add("BattleFood",uiRootCtrl.getBuffFoods());		
		DKingdom enemyKingdom = mobj.ResKingdom;
		IConstant constant = FennoDexApplication.getSpecItem<IConstant>("constant-13");
		BattleController.EnterBattle( BattleEnemyType.BET_KING_SEASON,BattleType.BT_PVP_KINGDOM_SEASON,
		                             battleTeam,enemyKingdom.SeasonTeamList,"b-king" ,0.3f,true,constant.Value,arg);
		UIManager.waiting.hide();		
	}
	
	
	/// <summary>
	/// Orders slot indexes ascending by comparing instead of subtracting, so extreme int values
	/// cannot overflow the result.
	/// </summary>
	private int teamIndexCamparer(int left, int right)
	{
		if (left < right)
			return -1;
		else if (left > right)
			return 1;
		else	
			return 0;
	}
}
