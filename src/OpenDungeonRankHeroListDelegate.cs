/*
 * Opens the bag hero list in dungeon-rank mode, but only while the current scene is "Home"; in any
 * other scene a click does nothing. Two application variables are written before the Game.PopUI
 * event is pushed onto HomeRoot. "heroList_click_type" is set to "dungeonRankList", and
 * "dungeonRankList" holds the PveBattleArray of the item controller's kingdomData.
 */
using System.Collections.Generic;
using FennoDex.Event;
using FennoDex.Util;
using com.model.thrift.game;
using com.model.bean.game.spec;
using FennoDex.Application;
using FennoDex.Network.Http;
using FennoDex.Network.Http.Request;
using FennoDex.UI;
using com.message.thrift.city;

public class OpenDungeonRankHeroListDelegate : FennoDex.Delegate.UIDelegate
{
    public UIKingRankThreeItemController itemCtrl;
    public void onClick(UnityEngine.GameObject obj)
    {
        string scene = FennoDexApplication.Instance.Variables["current_scene"] as string;
        Dictionary<string, object> param = new Dictionary<string ,object>();
        if (scene == "Home")
        {
            UnityEngine.GameObject root = FennoDexApplication.Instance.Variables["HomeRoot"] as UnityEngine.GameObject;
            GameEvent ev = LuaUtil.createGameEvent("Game.PopUI");
            ev.Param.Add("uiName", "UIBagHeroList");
            ev.Param.Add("bundleName", "Global");
            LuaUtil.setValueWithStringKeyToDictionary(FennoDexApplication.Instance.Variables, "heroList_click_type", "dungeonRankList");
            LuaUtil.setValueWithStringKeyToDictionary(FennoDexApplication.Instance.Variables, "dungeonRankList", itemCtrl.kingdomData.PveBattleArray);
            EventManager.Instance.pushEvent(ev, root);
        }
    }
}
