/*
 * Timed action that shows an activity tip while a red flag is active and reschedules itself with a
 * 120-second delay. Update hides the tip again after about 4.3 seconds of unscaled time.
 */
using FennoDex.Action;
using UnityEngine;
using FennoDex.Util;
using FennoDex.Event;

public class MainUIActivityTipAction : TimingAction {

	public GameObject redFlag;
	public GameObject root;
	public GameObject tip;

	private float time1 = 0;

	public MainUIActivityTipAction(){
	}

	public override void execute(IEvent e)
	{
		base.execute(e);
	}
	
	protected override void handleInvoke(){
		base.handleInvoke();
		// No new Game.ActivityTip event is pushed while the flag is off, so the tip cycle stops
		// until the event is sent again.
		if(redFlag.activeSelf){
			tip.SetActive(true);
			GameEvent evt = LuaUtil.createGameEvent("Game.ActivityTip");
			LuaUtil.setGameEventParam(evt, "delay", "120");
			EventManager.Instance.pushEvent(evt, root);
		}else{
			tip.SetActive(false);
		}
	}
	private void Update(){
		if(tip.activeSelf){
			// Unscaled time keeps the 4.3-second visibility correct even when the game's timeScale
			// is changed or paused.
			time1 = time1 +Time.unscaledDeltaTime;
			if(time1 > 4.3f){
				time1 = 0;
				tip.SetActive(false);
			}
		}
	}
}
