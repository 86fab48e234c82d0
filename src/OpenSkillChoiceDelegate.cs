/*
 * Opens the UIKingSkillchoice panel from the Home bundle, with a parameter chosen by uiRoot's
 * name. From UIKingDetail-1, the clicked object itself is passed. From skillIcon, the icon
 * controller is passed after its indexObj is set to the clicked object's parent. Any other root
 * name opens the panel with no parameter.
 */
using UnityEngine;
using FennoDex.Delegate;
using FennoDex.Application;
using FennoDex.Util;
using FennoDex.Event;

public class OpenSkillChoiceDelegate : UIDelegate
{
    public GameObject uiRoot;

    public void onClick(GameObject obj)
    {
        string current = FennoDexApplication.Instance.Variables["current_scene"] as string;
        GameObject currentRoot = FennoDexApplication.Instance.Variables[current + "Root"] as GameObject;
        GameEvent evt = LuaUtil.createGameEvent("Game.PopUI");
        evt.Param.Add("uiName", "UIKingSkillchoice");
        evt.Param.Add("bundleName", "Home");

        if (uiRoot.name.Equals("UIKingDetail-1"))
        {
            evt.Param.Add("param", obj);
        }
        else if (uiRoot.name.Equals("skillIcon"))
        {
            UIKingSkillIconController skillIcon = uiRoot.GetComponent<UIKingSkillIconController>();
            // This is set before the event is pushed, so the controller handed to the panel
            // already points at the clicked slot's parent object.
            skillIcon.indexObj = obj.transform.parent.gameObject;
            evt.Param.Add("param", skillIcon);
        }
        EventManager.Instance.pushEvent(evt, currentRoot);
    }
}
