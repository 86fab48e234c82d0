/*
 * Turns the names of finished movement and timing actions into state changes on the battle hero
 * that owns this component. The hero controller and its battle root are fetched on first use and
 * cached. A finished MoveTo or RunTo pops the matching state, and a finished IdleTiming marks the
 * hero dead only while it is in the DIE state.
 */
using FennoDex.Action;
using FennoDex.Event;
using UnityEngine;
using FennoDex.Util;
using FennoDex.UI;
using FennoDex.StateMachine;
using FennoDex.Resource;

public class BattleHeroActionListener : ActionListener
{
    private BattleHeroController heroCtrl;
    private BattleController ctrlRoot;

    public BattleHeroActionListener()
    {

    }

    public override void onActionFinished(string eventName)
    {
		// Looked up lazily, so the listener can be created before its GameObject carries a
		// BattleHeroController.
		if(this.heroCtrl == null){
			this.heroCtrl = gameObject.GetComponent<BattleHeroController>();
		}

       // Cached after the hero controller, because it is read from that controller's ctrlRoot.
       if(this.ctrlRoot == null ){
           this.ctrlRoot = this.heroCtrl.ctrlRoot as BattleController;
       }

		State curState = heroCtrl.getCurState();
		if (eventName.Equals ("Game.MoveTo")) {
			heroCtrl.popState ("MOVE");
		} else if (eventName.Equals ("Game.RunTo")) {
			heroCtrl.popState ("RUN");
		} else if (eventName.Equals ("Game.IdleTiming")) {
			if (curState.name.Equals ("DIE")) {
				heroCtrl.dead();
            } else {

			}
		} else if (eventName.Equals ("Game.SingTiming")) {
		} else {
		}

	}
}
