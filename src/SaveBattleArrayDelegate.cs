/*
 * Saves the player's lineup for either the arena or the kingdom season, choosing by
 * rootCtrl.battleType. onClick reads "team", a map from slot index to hero id, and rewrites it in
 * numeric index order. It then resolves each id against "HeroList" and posts SAVE_BATTLEARRAY for
 * the arena or ADJUST_TEAM for the season. The season path first allows at most three heroes for
 * each of Job values 1, 2 and 3. Both reply handlers hide the waiting overlay and call popUI(1,
 * true).
 */
using System.Collections;
using System.Collections.Generic;
using FennoDex.Delegate;
using FennoDex.Event;
using FennoDex.Util;
using FennoDex.UI;
using FennoDex.Network.Http.Request;
using FennoDex.Network.Http;
using FennoDex.Config;
using FennoDex.Application;
using com.model.thrift.game;
using com.message.thrift.city;
using UnityEngine;

public class SaveBattleArrayDelegate : UIDelegate {

    public UICombatPrepareController rootCtrl;
	
	private List<DHero> battleTeam;
	private List<string> teamList;
	public void onClick(GameObject obj)
	{
		// 1.从FennoDexApplication读取team
		Dictionary<string, string> team = FennoDexApplication.Instance.Variables["team"] as Dictionary<string, string>;
		// An empty team returns silently, with no dialog and no request.
		if(team.Count == 0) {
			return;
		}
		
		// 排序
		teamList = new List<string>();
		List<int> indexList = new List<int>();
		Dictionary<string, string> indexPrePareTeam = new Dictionary<string, string>();
		// Keys are parsed as integers so that slot 10 sorts after slot 9; a key that is not a
		// number makes int.Parse throw.
		foreach(string prefixId in team.Keys) {
			indexList.Add(int.Parse(prefixId));	
		}
		indexList.Sort(teamIndexCamparer);
        for (int i = 0; i < indexList.Count; i++)
        {
            teamList.Add(team[indexList[i].ToString()]);
			indexPrePareTeam.Add(indexList[i].ToString(),team[indexList[i].ToString()]);
        }
		// The rebuilt dictionary replaces "team", and teamList holds the hero ids in the same
		// index order: keys 3, 1, 2 give the ids of slots 1, 2, 3.
		LuaUtil.setValueWithStringKeyToDictionary(FennoDexApplication.Instance.Variables, "team", indexPrePareTeam);
		//2.结合HeroList，找出5个阵容对应的卡牌对象
		battleTeam = new List<DHero>();
		IList heroList = FennoDexApplication.Instance.Variables["HeroList"] as IList;
		
		foreach(string id in teamList) {
			// Every id adds one entry, even when the cast yields null, so battleTeam.Count always
			// equals the number of team entries.
			DHero target = LuaUtil.getValueWithIdFromList(heroList, "Id_I", id) as DHero;
			battleTeam.Add(target);	
		}
		
		// 小于5
		if(battleTeam.Count < 5) {
			// With fewer than five team entries the error dialog is shown; five or more entries go
			// on.
			UIManager.Instance.popErrorDlg("ui.Pvp.lessThan5Hero");
			return;
		}
		
		if(rootCtrl.battleType == BattleType.BT_PVP_ARENA) {
			//3.发送服务器请求
			HttpRequest request = HttpRequest.createInstance(typeof(MArenaOperation));
			request.HandleMessage = arenaHandleHttpMessage;
			MArenaOperation op = request.RequestData as MArenaOperation;
			op.OpType = MArenaOperationConstants.SAVE_BATTLEARRAY;
			op.HeroList = battleTeam;
			HttpTransport.Instance.post(request);
		} else if(rootCtrl.battleType == BattleType.BT_PVP_KINGDOM_SEASON) {
			HttpRequest request = HttpRequest.createInstance(typeof(MKingdomSeasonOperation));
			request.HandleMessage = seasonHandleHttpMessage;
			
			// 检查阵容同职业 数目不能超过3
			int China = 0, Japnes = 0, Germ = 0;
			// Heroes are counted by the Job value in their spec, and other Job values are not
			// counted. For example, four heroes with Job 2 make Japnes 4, which blocks the save.
			foreach(DHero hero in battleTeam) {
				com.model.bean.game.spec.IHero specHero = FennoDexApplication.getSpecItem<com.model.bean.game.spec.IHero>(hero.RefId);
				if(specHero.Job == 1) {
					China++;
				} else if(specHero.Job == 2) {
					Japnes++;
				} else if(specHero.Job == 3) {
					Germ++;
				}
			}
			if(China > 3 || Japnes > 3 || Germ > 3) {
				UIManager.Instance.popErrorDlg("ui.battle.same job over 3");
				return;
			}
			
			//3.发送服务器请求
			MKingdomSeasonOperation op = request.RequestData as MKingdomSeasonOperation;
			// The season request sends hero ids in index order, while the arena request sends the
			// resolved DHero objects.
			op.OpType = MKingdomSeasonOperationConstants.ADJUST_TEAM;
			op.TeamList = teamList;
			HttpTransport.Instance.post(request);
		}
		
		UIManager.waiting.show();
	}
	
    private void arenaHandleHttpMessage(IRequest req)
    {
        MArenaOperation op = MessageUtil.getResponseData(req) as MArenaOperation;
		// The returned arena record replaces "selfArena", which EnterPvpDelegate and
		// SwitchCastDelegate read.
		FennoDexApplication.Instance.Variables["selfArena"] = op.ReArena;
		UIPvpController.Instance.fight.text = op.ReArena.FightingCapacity.ToString();
		
		GameObject parent = FennoDexApplication.Instance.Variables["PvpSceneRoot"] as GameObject;
		PvpController ctrl = parent.GetComponent<PvpController>();
		ctrl.updateRole();
		
        K0Util.instance.checkMessageExtension(op);
		UIManager.waiting.hide();
		UIManager.Instance.popUI(1, true);
    }
	
    private void seasonHandleHttpMessage(IRequest req)
    {
		MKingdomSeasonOperation op = MessageUtil.getResponseData(req) as MKingdomSeasonOperation;
		K0Util.instance.updatePlayerData(op.ResKingdom);
		
        K0Util.instance.checkMessageExtension(op);
		UIManager.waiting.hide();
		UIManager.Instance.popUI(1, true);
    }
	
	// 从小到大
	int teamIndexCamparer(int left, int right) {
		// This is an ascending comparer for slot indices: 1 against 4 returns -1.
		if(left < right) {
			return -1;
		} else if(left > right) {
			return 1;
		} else {
			return 0;
		}
	}

}
