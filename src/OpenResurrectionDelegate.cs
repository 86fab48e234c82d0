/*
 * Opens the hero list for reviving, choosing its content from the battle type of the linked
 * combat-prepare controller. The four guild battle types push a PopUI event that carries the guild
 * member's battle team and mark the click type "GuildBattleList". Wild PvE marks "ReviveWildHero"
 * and pushes a list of only the defeated heroes. Any other battle type does nothing.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using FennoDex.UI;
using FennoDex.Application;
using FennoDex.Network.Http;
using com.message.thrift.city;
using FennoDex;
using FennoDex.Delegate;
using FennoDex.Network.Http.Request;
using FennoDex.Util;
using FennoDex.Event;

public class OpenResurrectionDelegate : UIDelegate
{
    public UICombatPrepareController uiRootCtrl;
    public void onClick(GameObject obj)
    {
        if (uiRootCtrl.battleType == BattleType.BT_PVE_GUILDBATTLE_GUARDIAN
            || uiRootCtrl.battleType == BattleType.BT_PVE_GUILDBATTLE_NPC
            || uiRootCtrl.battleType == BattleType.BT_PVP_GUILDBATTLE_DEFENSE
            || uiRootCtrl.battleType == BattleType.BT_PVP_GUILDBATTLE_HERO
            )
        {
            // "DGuildMember" must be present in the variables; its GuildBattleTeam becomes the
            // list panel's parameter.
            com.model.thrift.game.DGuildMember DGuildMember = FennoDexApplication.Instance.Variables["DGuildMember"] as com.model.thrift.game.DGuildMember;
            {
                var ge = LuaUtil.createGameEvent("Game.PopUI");
                ge.Param.Add("uiName", "UIBagHeroList");
                ge.Param.Add("bundleName", "Global");
                ge.Param.Add("param", DGuildMember.GuildBattleTeam);
                // The click type is stored before the event is pushed, as in the wild branch where
                // it is set before pushUI.
                LuaUtil.setValueWithStringKeyToDictionary(FennoDexApplication.Instance.Variables, "heroList_click_type", "GuildBattleList");
                EventManager.Instance.pushEvent(ge, FennoDexApplication.Instance.gameObject);
            }
        }
        else if (uiRootCtrl.battleType == BattleType.BT_PVE_WILD)
        {
            LuaUtil.setValueWithStringKeyToDictionary(FennoDexApplication.Instance.Variables, "heroList_click_type", "ReviveWildHero");
            List<com.model.thrift.game.DHero> list = new List<com.model.thrift.game.DHero>();
            System.Collections.IList HeroList = FennoDexApplication.Instance.Variables["HeroList"] as System.Collections.IList;
            // A hero counts as defeated when RemainWildHpPercent is zero or below. Example: heroes
            // at 0, 0.4 and -0.1 give a list of the first and third; an empty HeroList pushes an
            // empty list.
            foreach (com.model.thrift.game.DHero hero in HeroList)
            {
                if (hero.RemainWildHpPercent <= 0)
                {
                    list.Add(hero);
                }
            }
            UIManager.pushUI("Global", "UIBagHeroList", list);
        }
    }

}
