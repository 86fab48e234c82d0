/*
 * Opens the enemy king combat info popup for the enemy shown in ctrl after hiding the king scene
 * items, and records that enemy's difficulty for the battle.
 */
using FennoDex.Application;
using FennoDex.Delegate;
using FennoDex.Event;
using FennoDex.Util;
using UnityEngine;

public class OpenEnemyKingInfoDelegate : UIDelegate
{
    public UIKingEnemy ctrl;

    public OpenEnemyKingInfoDelegate()
    {
    }

    public void onClick(GameObject obj)
    {
        UIKingSceneController.Instance.uiKingSceneItemState(false);
        string key = FennoDexApplication.Instance.Variables["current_scene"] as string;
        // The event goes to the root object of whichever scene is current, found under the
        // current_scene variable plus "Root".
        GameObject gameObject = FennoDexApplication.Instance.Variables[key + "Root"] as GameObject;
        GameEvent gameEvent = LuaUtil.createGameEvent("Game.PopUI");
        gameEvent.Param.Add("uiName", "UIKingCombatInfo-1");
        gameEvent.Param.Add("bundleName", "KingScene");
        gameEvent.Param.Add("param", ctrl);
        EventManager.Instance.pushEvent(gameEvent, gameObject);
        LuaUtil.setValueWithStringKeyToDictionary(FennoDexApplication.Instance.Variables, "KingBattleDifficulty", ctrl.difficulty);
    }
}
