/*
 * Handles clicks on hero slots and picks its action from the current scene and the isFriendHome
 * flag. In the player's own Home, an empty slot opens the bag hero list to pick a dungeon hero,
 * and a filled slot opens hero info for the dungeon team. That team is paged in dungeon order. In
 * any other case it opens the bag hero list with a team parameter, records which list kind was
 * used under "heroList_click_type", and stores the slot number parsed from the clicked object's
 * name as "current_team_idx".
 */
using com.model.thrift.game;
using FennoDex.Application;
using FennoDex.Delegate;
using FennoDex.Event;
using FennoDex.Util;
using System;
using System.Collections.Generic;
using UnityEngine;
public class HeroListDelegate : UIDelegate
{
    public GameObject uiRoot;
    /// <summary>
    /// Holds the clicked dungeon hero only while the info event is built; it is set back to null
    /// after the push.
    /// </summary>
    private DHero heroData;
    private List<DHero> showList = new List<DHero>();
    public void onClick(GameObject obj)
    {
        string str = FennoDexApplication.Instance.Variables["current_scene"] as string;
        Dictionary<string, object> dictionary = new Dictionary<string, object>();
        bool flag = (bool)FennoDexApplication.Instance.Variables["isFriendHome"];
        if (str == "Home" && !flag)
        {
            Transform transform = obj.transform.FindChild("anchor");
            // A slot whose "anchor" child has no children is treated as empty.
            if (transform.childCount == 0)
            {
                GameObject variable = FennoDexApplication.Instance.Variables["HomeRoot"] as GameObject;
                GameEvent gameEvent = LuaUtil.createGameEvent("Game.PopUI");
                gameEvent.Param.Add("uiName", "UIBagHeroList");
                gameEvent.Param.Add("bundleName", "Global");
                gameEvent.Param.Add("param", dictionary);
                // Added after the dictionary was placed in the event; the event holds this same
                // dictionary object, so it still gets the reason.
                dictionary.Add("reason", "setDungeon");
                LuaUtil.setValueWithStringKeyToDictionary(FennoDexApplication.Instance.Variables, "heroList_click_type", "DungeonHeroList");
                EventManager.Instance.pushEvent(gameEvent, variable);
            }
            else
            {
                UIUndergroundInfoController component = this.uiRoot.GetComponent<UIUndergroundInfoController>();
                List<DDungeonHero> heros = component.data.Heros;
                // Slot objects are named with 1-based integers: an object named "3" reads
                // heros[2]. A non-numeric name makes int.Parse throw.
                int index = int.Parse(obj.name);
                DDungeonHero dDungeonHero = heros[index - 1];
                List<DHero> list = FennoDexApplication.Instance.Variables["HeroList"] as List<DHero>;
                List<DHero> list2 = new List<DHero>();
                // Builds the show list in dungeon team order, keeping for each dungeon hero the
                // first HeroList entry with the same Id_I. Dungeon heroes with no match are left
                // out.
                foreach (DDungeonHero current in heros)
                {
                    foreach (DHero current2 in list)
                    {
                        if (current.Id_I.Equals(current2.Id_I))
                        {
                            // Picks out the full hero record for the clicked slot while the list
                            // is built.
                            if (dDungeonHero.Id_I.Equals(current.Id_I))
                            {
                                this.heroData = current2;
                            }
                            list2.Add(current2);
                            break;
                        }
                    }
                }
                this.showList = list2;
                GameObject variable2 = FennoDexApplication.Instance.Variables["HomeRoot"] as GameObject;
                Dictionary<string, object> dictionary2 = new Dictionary<string, object>();
                GameEvent gameEvent2 = LuaUtil.createGameEvent("Game.PopUI");
                LuaUtil.setGameEventParam(gameEvent2, "uiName", "UIHeroInfo_now");
                LuaUtil.setGameEventParam(gameEvent2, "bundleName", "Global");
                dictionary2.Add("heroData", this.heroData);
                dictionary2.Add("reason", "dungeonTeam");
                dictionary2.Add("dungeonClick", "true");
                dictionary2.Add("showList", this.showList);
                // The index is the clicked hero's position in list2, which leaves out dungeon
                // heroes not found in the hero list.
                dictionary2.Add("index", this.showList.IndexOf(this.heroData));
                LuaUtil.setGameEventParam(gameEvent2, "param", dictionary2);
                EventManager.Instance.pushEvent(gameEvent2, variable2);
                // Cleared so a later click cannot reuse this hero if its lookup fails.
                this.heroData = null;
            }
        }
        else if (str == "Home" && flag)
        {
            GameEvent gameEvent3 = LuaUtil.createGameEvent("Game.PopUI");
            gameEvent3.Param.Add("uiName", "UIBagHeroList");
            gameEvent3.Param.Add("bundleName", "Global");
            gameEvent3.Param.Add("param", this.stringParam.getValue("type"));
            LuaUtil.setValueWithStringKeyToDictionary(FennoDexApplication.Instance.Variables, "heroList_click_type", "FriendHeroList");
            EventManager.Instance.pushEvent(gameEvent3, FennoDexApplication.Instance.gameObject);
            LuaUtil.setValueWithStringKeyToDictionary(FennoDexApplication.Instance.Variables, "current_team_idx", int.Parse(obj.name));
        }
        else if (str == "KingScene" && !flag)
        {
            GameEvent gameEvent4 = LuaUtil.createGameEvent("Game.PopUI");
            gameEvent4.Param.Add("uiName", "UIBagHeroList");
            gameEvent4.Param.Add("bundleName", "Global");
            gameEvent4.Param.Add("param", this.stringParam.getValue("type"));
            LuaUtil.setValueWithStringKeyToDictionary(FennoDexApplication.Instance.Variables, "heroList_click_type", "WorldHeroList");
            EventManager.Instance.pushEvent(gameEvent4, FennoDexApplication.Instance.gameObject);
            LuaUtil.setValueWithStringKeyToDictionary(FennoDexApplication.Instance.Variables, "current_team_idx", int.Parse(obj.name));
        }
        else if (str == "GuildCombat" && !flag)
        {
            DGuildMember dGuildMember = FennoDexApplication.Instance.Variables["DGuildMember"] as DGuildMember;
            GameEvent gameEvent5 = LuaUtil.createGameEvent("Game.PopUI");
            gameEvent5.Param.Add("uiName", "UIBagHeroList");
            gameEvent5.Param.Add("bundleName", "Global");
            gameEvent5.Param.Add("param", dGuildMember.GuildBattleTeam);
            LuaUtil.setValueWithStringKeyToDictionary(FennoDexApplication.Instance.Variables, "heroList_click_type", "WorldHeroList");
            EventManager.Instance.pushEvent(gameEvent5, FennoDexApplication.Instance.gameObject);
            LuaUtil.setValueWithStringKeyToDictionary(FennoDexApplication.Instance.Variables, "current_team_idx", int.Parse(obj.name));
        }
        else
        {
            GameEvent gameEvent6 = LuaUtil.createGameEvent("Game.PopUI");
            gameEvent6.Param.Add("uiName", "UIBagHeroList");
            gameEvent6.Param.Add("bundleName", "Global");
            gameEvent6.Param.Add("param", this.stringParam.getValue("type"));
            LuaUtil.setValueWithStringKeyToDictionary(FennoDexApplication.Instance.Variables, "heroList_click_type", "WorldHeroList");
            EventManager.Instance.pushEvent(gameEvent6, FennoDexApplication.Instance.gameObject);
            LuaUtil.setValueWithStringKeyToDictionary(FennoDexApplication.Instance.Variables, "current_team_idx", int.Parse(obj.name));
        }
    }
}
