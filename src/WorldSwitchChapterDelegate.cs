using UnityEngine;

using FennoDex.Delegate;
using FennoDex.Event;
using FennoDex.Application;
using FennoDex.UI;
using FennoDex.Util;
using FennoDex.Resource;
using FennoDex.Network.Http;
using FennoDex.Network.Http.Request;

using com.model.thrift.game;

/// <summary>
/// Switches to a chapter's world scene unless the chapter is locked.
/// </summary>
public class WorldSwitchChapterDelegate : UIDelegate
{
    public UIWorldChapterItemController uiRootCtrl;
    public WorldSwitchChapterDelegate()
    {
    }

    public void onClick(GameObject obj)
    {
        GameObject worldRoot = FennoDexApplication.Instance.Variables["WorldRoot"] as GameObject;
        WorldController ctrl = worldRoot.GetComponent<WorldController>();

        if (uiRootCtrl.isLocked)
        {
            UIManager.Instance.popErrorDlg("ui.error.chapter is locked");
            return;
        }

        // Choosing the chapter that is already shown does nothing and leaves open UIs in place.
        if (uiRootCtrl.chapter != ctrl.curLayer)
        {
            GameEvent switchEvent = LuaUtil.createGameEvent("Game.SwitchScene");
            switchEvent.Param.Add("sceneName", "World");
            EventManager.Instance.pushEvent(switchEvent, FennoDexApplication.Instance.gameObject);

            // All open UIs are closed after the scene switch event is pushed.
            UIManager.Instance.popAllUI();
        }
        
    }
}
