/*
 * Starts the king battle setup for the enemy shown in uiRootCtrl. With no challenges left, it
 * fires the challenge-count event on the king scene root and stops. Otherwise it stores the
 * enemy's team as KingTeam and pushes the combat prepare UI for a king PVE battle.
 */
using System.Collections.Generic;
using com.model.bean.game.spec;
using com.model.thrift.game;
using FennoDex.Application;
using FennoDex.Delegate;
using FennoDex.Event;
using FennoDex.UI;
using FennoDex.Util;
using UnityEngine;

public class ToKingCombatPrepareDelegate : UIDelegate
{
    public UIKingEnemyInfo uiRootCtrl;

    public ToKingCombatPrepareDelegate()
    {
    }

    private void onClick(GameObject obj)
    {
        DKingdom enemy = uiRootCtrl.enemy;
        DKingdom dKingdom = FennoDexApplication.Instance.Variables["DKingdom"] as DKingdom;
        if (dKingdom.KingCompetitionNum <= 0)
        {
            GameEvent gameEvent = LuaUtil.createGameEvent("Game.ChallentNum");
            GameObject gameObject = FennoDexApplication.Instance.Variables["KingSceneRoot"] as GameObject;
            EventManager.Instance.pushEventAndExcute(gameEvent, gameObject);
        }
        else
        {
            Dictionary<string, string> dictionary = new Dictionary<string, string>();
            if (enemy.KingFightTeam == null || enemy.KingFightTeam.Count == 0)
            {
            }
            else
            {
                List<DHero> dheroList = FennoDexApplication.Instance.Variables["HeroList"] as List<DHero>;
                int i = 0;
                int count = enemy.KingFightTeam.Count;
                // Each enemy team entry is looked up in the player's HeroList, and entries not
                // found are skipped without renumbering; a team [a, b, c] with b missing yields
                // {"0": a, "2": c}.
                while (i < count)
                {
                    DHero dhero = LuaUtil.getValueWithIdFromList(dheroList, "Id_I", enemy.KingFightTeam[i]) as DHero;
                    if (dhero != null)
                    {
                        dictionary[i.ToString()] = dhero.Id_I;
                    }
                    i++;
                }
            }
            // KingTeam is written even when the enemy has no team, as an empty dictionary.
            LuaUtil.setValueWithStringKeyToDictionary(FennoDexApplication.Instance.Variables, "KingTeam", dictionary);
            Dictionary<string, object> dictionary2 = new Dictionary<string, object>();
            // The enemy type and battle type passed here tell the combat prepare UI that this is a
            // king battle.
            dictionary2.Add("EnemyType", BattleEnemyType.BET_KING);
            dictionary2.Add("BattleType", BattleType.BT_PVE_KING);
            UIManager.pushUI("Global", "UICombatPrepare", dictionary2, null);
        }
    }
}
