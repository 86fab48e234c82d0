/*
 * Reacts to finished actions of a hero on the home screen by changing its state, destroying it or
 * moving it into a dungeon. A finished MoveTo pops MOVE. A finished RunTo depends on the current
 * state: GO_HOME hands the hero back to the home controller, GO_DUNGEON rebuilds the hero as the
 * assist hero inside its dungeon, and anything else pops RUN. IdleTiming and SingTiming drive an
 * attack animation loop chosen by job and by the numeric GameObject name, chaining a delayed
 * SingTiming event for casters.
 */
using FennoDex.Action;
using FennoDex.Event;
using UnityEngine;
using FennoDex.Util;
using FennoDex.UI;
using FennoDex.StateMachine;
using System.Collections.Generic;
using FennoDex.Resource;
using FennoDex.Application;
using com.model.thrift.game;

public class HomeHeroActionListener: ActionListener {

	/// <summary>
	/// Scales animation speed and divides the SingTiming delay; at 1 the delay is 1.5 seconds, and
	/// at 2 it would be 0.75.
	/// </summary>
	private float rate = 1F;
	public HomeHeroActionListener() {
	}

	public override void onActionFinished(string eventName) {
		HomeHeroController heroCtrl = gameObject.GetComponent<HomeHeroController> ();
		State curState = heroCtrl.getCurState ();
		if (eventName.Equals ("Game.MoveTo")) {
			heroCtrl.popState ("MOVE");
		}else if (eventName.Equals ("Game.RunTo")) {
			// Without a current state there is nothing to compare, so a finished RunTo is ignored.
			if (curState == null) {
				return;
			}
			if (curState.name.Equals ("GO_HOME")) {
				// An assist copy has no home slot to return to, so it is simply destroyed.
				if (heroCtrl.isAssist) {
					Object.Destroy (heroCtrl.gameObject);
				}  else {
					object temp = null;
					// The "mark" entry in the state params makes sure emitHero runs only once per
					// GO_HOME state, even if RunTo finishes again.
					if (!curState.param.TryGetValue ("mark", out temp)) {
						HomeController ctrlRoot = heroCtrl.ctrlRoot as HomeController;
						// The action processor is reset before the home controller re-emits the
						// hero.
						gameObject.GetComponent<ActionProcessor>().reset();
						ctrlRoot.emitHero (heroCtrl);
						curState.param.Add ("mark", 1);
					}
				}
			} else if (curState.name.Equals ("GO_DUNGEON")) {
				heroCtrl.popState ("GO_DUNGEON");
				// An empty DungeonId means no dungeon assignment, so the hero is destroyed instead
				// of moved.
				if(!heroCtrl.data.DungeonId.Equals(string.Empty)){
					List<DDungeon> lst = FennoDexApplication.Instance.Variables["DungeonList"] as List<DDungeon>;
					DDungeon ddungeon = null;
					// Linear search for the dungeon whose Id_I matches the hero's DungeonId; if
					// none matches, ddungeon stays null.
					foreach(DDungeon temp in lst){
						if(temp.Id_I.Equals(heroCtrl.data.DungeonId)){
							ddungeon = temp;
							break;
						}
					}
					HomeController ctrlRoot = heroCtrl.ctrlRoot as HomeController;	
					// underTable is indexed by dungeon layer, so the layer picks the controller
					// that will host the hero.
					DungeonController dungeonCtrl = ctrlRoot.underTable [ddungeon.Layer];
					Object prefab = ResourceManager.Instance.loadFromBundle ("Home", "HomeHeroRoot");
					// A new hero entity is created from the "HomeHeroRoot" prefab and set up with
					// the old hero's camera, data and NORMAL state before the original object is
					// destroyed.
					GameObject heroEntity = Object.Instantiate (prefab) as GameObject;
					LuaUtil.initGameObject(heroEntity, dungeonCtrl.roleRoot, "4");
					HomeHeroController hCtrl = heroEntity.GetComponent<HomeHeroController>();
					hCtrl.refCameraTrans = heroCtrl.refCameraTrans;
					hCtrl.setData(heroCtrl.data);
					hCtrl.pushState("NORMAL", null, true);
					hCtrl.calculateProperty ();
					// Marked as assist so that a later GO_HOME destroys it rather than re-emitting
					// it.
					hCtrl.isAssist = true;
					hCtrl.curDungeonData = ddungeon;
					dungeonCtrl.assistHero = hCtrl;
					dungeonCtrl.insertRole(hCtrl);
					Object.Destroy (heroCtrl.gameObject);
				}else{
					Object.Destroy (heroCtrl.gameObject);
				}
			} else {
				heroCtrl.popState ("RUN");
			}
		} else if (eventName.Equals ("Game.IdleTiming")) {
			if (curState.name.Equals ("ATTACK")) {
				// Job 1 heroes only play the attack animation; no SingTiming follow-up is
				// scheduled.
				if(heroCtrl.spec.Job == 1){
					heroCtrl.setBaseAnimation("attack", 1 * rate);
				}else if(heroCtrl.spec.Job !=1 && int.Parse(heroCtrl.name)<=2){
					heroCtrl.setBaseAnimation("attack", 1 * rate);
					GameEvent evt = LuaUtil.createGameEvent("Game.SingTiming");
					evt.Param.Add("delay", 1.5 / rate);
					EventManager.Instance.pushEventAndExcute(evt, heroCtrl.gameObject);
				}else{
					// Remaining heroes play the "yinchang" animation and swap avatar parts from
					// "A-MO" to "A-MO-1" until SingTiming swaps them back.
					heroCtrl.setBaseAnimation("yinchang", 1 * rate);
					//为琴道武侠切换技能特效
					if (heroCtrl.avatorCtrl != null) {			
						heroCtrl.avatorCtrl.getComponent ("A-MO-1").SetActive (true);
						heroCtrl.avatorCtrl.getComponent ("A-MO").SetActive (false);
					}
					GameEvent evt = LuaUtil.createGameEvent("Game.SingTiming");
					evt.Param.Add("delay", 1.5 / rate);
					EventManager.Instance.pushEventAndExcute(evt, heroCtrl.gameObject);
				}
			}
		}else if (eventName.Equals ("Game.SingTiming")) {
			//释放技能后除了武侠其他空闲时间
			RoleController target = heroCtrl.curTargetCtrl;
			// A name of 2 or less keeps attacking; higher names fall through to the battle check
			// below.
			if(int.Parse(heroCtrl.name)<=2){
				heroCtrl.setBaseAnimation("attack", 1 * rate);
			}else{
				// Because && binds tighter than ||, this plays attack2 when both hero and target
				// have curBattle[2] above 0, or whenever the scene is "Home"; otherwise the hero
				// returns to NORMAL.
				if(heroCtrl.curBattle[2]>0&&target.curBattle[2]>0 || heroCtrl.curScene.Equals("Home")){
					heroCtrl.setBaseAnimation("attack2", 1 * rate);
				}else{
					Dictionary<string, object> param = State.createParam ();
					heroCtrl.pushState ("NORMAL", param, true);
				}
			}
			//切换回普通
			if (heroCtrl.avatorCtrl != null) {				
				heroCtrl.avatorCtrl.getComponent ("A-MO-1").SetActive (false);
				heroCtrl.avatorCtrl.getComponent ("A-MO").SetActive (true);
			}
		} else {
			
		}
	}
}
