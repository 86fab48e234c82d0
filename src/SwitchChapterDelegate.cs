/*
 * Switches the world view between the "World-Chapter1" and "World-Chapter2" scenes, based on the
 * current layer, by firing a scene-switch event that runs at once.
 */
using UnityEngine;
using FennoDex.Event;
using FennoDex.Delegate;
using FennoDex.Util;
using FennoDex.Application;

public class SwitchChapterDelegate : UIDelegate {
	public UIWorldController uiRootCtrl;
	private int nextChapter;

	public void onClick(GameObject obj)
	{
		// Without a world controller the click does nothing.
		if(uiRootCtrl.worldCtrl == null){
			return;
		}

		// Layer 2 or above leads to chapter 1 and anything lower to chapter 2; for example,
		// curLayer 1 gives "World-Chapter2".
		if (uiRootCtrl.worldCtrl.curLayer >= 2) {
			nextChapter = 1;
		}else{
			nextChapter = 2;
		}

		GameEvent evt = LuaUtil.createGameEvent("Game.SwitchScene");
		evt.Param.Add("sceneName", "World-Chapter"+nextChapter.ToString());
		EventManager.Instance.pushEventAndExcute(evt, FennoDexApplication.Instance.gameObject);

	}
}
