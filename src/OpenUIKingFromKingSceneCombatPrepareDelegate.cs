/*
 * Marks the flow as a king battle by setting isKing, which KingSceneController removes on destroy,
 * then pops the global combat prepare UI on the king scene root.
 */
using FennoDex.Application;
using FennoDex.Delegate;
using FennoDex.Event;
using FennoDex.Util;
using UnityEngine;

public class OpenUIKingFromKingSceneCombatPrepareDelegate : UIDelegate
{
    public OpenUIKingFromKingSceneCombatPrepareDelegate()
    {
    }

    public void onClick(GameObject obj)
    {
        LuaUtil.setValueWithStringKeyToDictionary(FennoDexApplication.Instance.Variables, "isKing", true);
        GameObject gameObject = FennoDexApplication.Instance.Variables["KingSceneRoot"] as GameObject;
        GameEvent gameEvent = LuaUtil.createGameEvent("Game.PopUI");
        gameEvent.Param.Add("uiName", "UIKingCombatPrepare");
        gameEvent.Param.Add("bundleName", "Global");
        EventManager.Instance.pushEvent(gameEvent, gameObject);
    }
}
