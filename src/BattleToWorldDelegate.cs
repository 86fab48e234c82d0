/*
 * Leaves a battle and returns to the scene that matches its type. Outside the Battle scene onClick
 * only pops UI. Inside it reads battleType and either pushes a Game.SwitchScene event or calls
 * switchScene directly, then closes all UI. The two handlers turn dungeon and arena replies into
 * player data and switch to Home or PvpScene.
 */
using FennoDex.Delegate;
using FennoDex.Event;
using FennoDex.Application;
using FennoDex.Network.Http;
using FennoDex.Network.Http.Request;
using FennoDex.UI;
using FennoDex.Util;
using UnityEngine;

public class BattleToWorldDelegate : UIDelegate
{
    public void onClick(GameObject obj)
    {
		string level = (string)FennoDexApplication.Instance.Variables["current_scene"];
		// Calling Equals on the literal keeps a null scene name from throwing. Any scene but
		// Battle only calls popUI(1, true) and returns.
		if (!"Battle".Equals(level))
		{
			UIManager.Instance.popUI(1, true);
			return;
		}

		GameObject back = FennoDexApplication.Instance.Variables["BattleRoot"] as GameObject;
		BattleController battleCtrl = back.GetComponent<BattleController>();
		switch (battleCtrl.battleType)
		{
		case BattleType.BT_PVE_WORLD:

			string currentLevel = "World";
			com.model.thrift.game.DLevel battleLevel = battleCtrl.sceneParam["BattleLevel"] as com.model.thrift.game.DLevel;
			com.model.bean.game.spec.ILevel specLevel = FennoDexApplication.getSpecItem<com.model.bean.game.spec.ILevel>(battleLevel.RefId);
			// World battles return to World unless the level's spec Type is 2, which returns Home.
			if (specLevel.Type == 2)
			{
				currentLevel = "Home";
			}

			var eventWorld = LuaUtil.createGameEvent("Game.SwitchScene");
			eventWorld.Param.Add("sceneName", currentLevel);
			EventManager.Instance.pushEvent(eventWorld, FennoDexApplication.Instance.gameObject);

			break;

		case BattleType.BT_PVE_SKY:

			var eventSky = LuaUtil.createGameEvent("Game.SwitchScene");
			eventSky.Param.Add("sceneName", "Sky");
			EventManager.Instance.pushEvent(eventSky, FennoDexApplication.Instance.gameObject);

			break;
		case BattleType.BT_PVE_KING:

			var evenKing = LuaUtil.createGameEvent("Game.SwitchScene");
			evenKing.Param.Add("sceneName", "KingScene");
			EventManager.Instance.pushEvent(evenKing, FennoDexApplication.Instance.gameObject);

			break;
		// Season, guardian and guild-battle types call switchScene directly instead of pushing an
		// event; all three guild-battle types end in GuildCombat.
		case BattleType.BT_PVP_KINGDOM_SEASON:

			FennoDexApplication.switchScene("KingSeason", null);

			break;

		case BattleType.BT_PVP_ARENA:

			var evenArena = LuaUtil.createGameEvent("Game.SwitchScene");
			evenArena.Param.Add("sceneName", "PvpScene");
			EventManager.Instance.pushEvent(evenArena, FennoDexApplication.Instance.gameObject);

			break;
		case BattleType.BT_PVE_GUARDIAN:

			FennoDexApplication.switchScene("GuildScene", null);

			break;
		case BattleType.BT_PVE_GUILDBATTLE_GUARDIAN:

			FennoDexApplication.switchScene("GuildCombat", null);

			break;
		case BattleType.BT_PVE_GUILDBATTLE_NPC:

			FennoDexApplication.switchScene("GuildCombat", null);

			break;
		case BattleType.BT_PVP_GUILDBATTLE_HERO:

			FennoDexApplication.switchScene("GuildCombat", null);
			break;
			
		case BattleType.BT_PVE_WILD:
			com.model.thrift.game.DFoodCity curWildFoodCity = FennoDexApplication.Instance.Variables["DFoodCity"] as com.model.thrift.game.DFoodCity;
			// A wild city whose WildLevel is "null" or empty stays put and shows a confirm dialog.
			// Its callback pushes a Game.TaskGuide event for state-8 and closes all UI.
			if(curWildFoodCity.WildLevel.Equals("null") || curWildFoodCity.WildLevel.Equals(string.Empty)){
				UIManager.Instance.popConfirmDlg("ui.explore.win",()=>{
					var eventGuide = LuaUtil.createGameEvent("Game.TaskGuide");
					eventGuide.Param.Add("functionName", "state-8");
					EventManager.Instance.pushEvent(eventGuide, FennoDexApplication.Instance.gameObject);

					UIManager.Instance.popAllUI();

				}, null, "CommonConfirm");
				return;
			}else{
				FennoDexApplication.switchScene("WildAdventure", null);
			}
			break;
			
		// Any other battle type goes Home.
		default:

			FennoDexApplication.switchScene("Home", null);

			break;
		}

		// Runs after every case except the wild confirm dialog, so open UI closes at once.
		UIManager.Instance.popAllUI();
		}


    /// <summary>
    /// Applies only the non-null parts of a dungeon reply to player data, then switches to Home and
    /// hides the waiting indicator.
    /// </summary>
    private void handleHomeMessage(IRequest req)
    {
        com.message.thrift.city.MDungeonOperation response = MessageUtil.getResponseData(req) as com.message.thrift.city.MDungeonOperation;
        if (response.ResDungeon != null)
        {
            K0Util.instance.updatePlayerData("DungeonList", response.ResDungeon);
        }
        if (response.ResCity != null)
        {
            K0Util.instance.updatePlayerData(response.ResCity);
        }
        if (response.ResPlayerProfile != null)
        {
            K0Util.instance.updatePlayerData(response.ResPlayerProfile);
        }
        var eventHome = LuaUtil.createGameEvent("Game.SwitchScene");
        eventHome.Param.Add("sceneName", "Home");
        EventManager.Instance.pushEvent(eventHome, FennoDexApplication.Instance.gameObject);

        K0Util.instance.checkMessageExtension(response);

        UIManager.waiting.hide();
    }

    private void handleHttpMessage(IRequest req)
    {
        com.message.thrift.city.MArenaOperation response = MessageUtil.getResponseData(req) as com.message.thrift.city.MArenaOperation;
        if (response.ReArena != null)
        {
            FennoDexApplication.Instance.Variables["selfArena"] = response.ReArena;
        }

        // Arena entries are appended to TenArenaList, so it must be non-null whenever ReArenaList
        // is. The merged, sorted list is stored as RandEnemyList.
        if (response.ReArenaList != null)
        {
            foreach (com.model.thrift.game.DArena item in response.ReArenaList)
            {
                response.TenArenaList.Add(item);
            }

            response.TenArenaList.Sort(comPare);
            LuaUtil.setValueWithKeyToDictionary(FennoDexApplication.Instance.Variables, "RandEnemyList", response.TenArenaList);
        }
        var eventArena = LuaUtil.createGameEvent("Game.SwitchScene");
        eventArena.Param.Add("sceneName", "PvpScene");
        EventManager.Instance.pushEvent(eventArena, FennoDexApplication.Instance.gameObject);

        K0Util.instance.checkMessageExtension(response);

        UIManager.waiting.hide();
    }

    /// <summary>
    /// Orders arenas by Ranking_K descending: 30 against 12 returns -1, so 30 comes first, and
    /// equal rankings return 0.
    /// </summary>
    private int comPare(com.model.thrift.game.DArena left, com.model.thrift.game.DArena right)
    {
        if (left.Ranking_K > right.Ranking_K)
        {
            return -1;
        }
        if (left.Ranking_K < right.Ranking_K)
        {
            return 1;
        }

        return 0;
    }
}
