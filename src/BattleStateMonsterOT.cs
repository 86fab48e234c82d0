/*
 * Runs the monster's OT sequence as a battle state. onEnter stacks the OT states on the monster
 * and plays two effects, one on the monster and one on its current target. It dims the scene and
 * assigns each living team member a movement state with a reaction on top. While the state is
 * active, run ends the state when the monster's target is down, and it keeps the current enemy
 * target chasing the OT attack point on the side where the monster stands. onExit undoes the
 * visuals, then sends the monster after bc.curEnemyTarget and sends the team back to attacking.
 */
using UnityEngine;

using System.Collections.Generic;
using FennoDex.StateMachine;
using FennoDex.Resource;
using System;
using FennoDex.Util;


public class BattleStateMonsterOT : BattleState {
	
	private BattlePVEController bc;
	/// <summary>
	/// The y values of maxY (10) and minY (-200) are the rows that adjustBorder sends heroes to;
	/// maxX and minX clamp x only on the upper row.
	/// </summary>
	Vector3 maxY = new Vector3(0f,10f,0f);
	Vector3 minY = new Vector3(0f,-200f,0f);
	float maxX = 510f;
	float minX = -510f;
	float rnum;
	/// <summary>
	/// These offsets are never reset, so each adjustBorder call adds to the sum left by earlier
	/// heroes and earlier OT entries.
	/// </summary>
	float updistance;
	float downdistance;
	private GameObject emit;
	private GameObject emit1;
	private float heroRunSpeed = 208f;
	private float monsterRunSpeed = 390f;
	private float rate = 2f;
	private float heroChaseSpeed = 150f;
	
	
	public BattleStateMonsterOT() {
		name = "OT";
	}
	
	public override void onEnter() {
		bc = battleFsm.battleCtrl;	
		bc.monsterCtrl.clearState();
		Dictionary<string, object> chaseParams = createParam();
		chaseParams.Add("newSpeed", monsterRunSpeed);
		chaseParams.Add("rate", rate);
		BattleHeroController monsterTarget = bc.monsterCtrl.curTargetCtrl as BattleHeroController;
		BattleHeroController curEnemyTarget = bc.curEnemyTarget;
		// The states are pushed from the bottom up, without enter, so OT ends on top; only OT runs
		// onEnter. CHASE and SKILL1 share the same chaseParams instance.
		bc.monsterCtrl.pushState("ATTACK", null, false);
		bc.monsterCtrl.pushState("CHASE", chaseParams, false);
		bc.monsterCtrl.pushState("SKILL1", chaseParams, false);
		bc.monsterCtrl.pushState("OT", null, true);
		bc.monsterCtrl.foreGround();
		monsterTarget.battleBubble("ui.bubble-2");
		curEnemyTarget.battleBubble("ui.bubble-1");
		tk2dSprite tk2dM_BlackMask = bc.blackMask.GetComponent<tk2dSprite>();
		//触发状态后 先播放OT的两段QTE动画  然后再执行后面的动作
		string effectName = "me-ot-1";
		Transform effectCtrl = bc.monsterCtrl.avatorCtrl.getComponent("ae-2").transform;
		UnityEngine.Object effectObj = ResourceManager.Instance.loadFromBundle("Battle", effectName);
		emit = UnityEngine.Object.Instantiate(effectObj) as GameObject;
		LuaUtil.initGameObject(emit, effectCtrl, effectName);
		SkillEffectController skillEffect = emit.GetComponent<SkillEffectController>();
		skillEffect.play(bc.monsterCtrl.isRight);
		
		// The black mask is shown, and its alpha is then set to 0.5 while its rgb stays the same.
		bc.blackMask.gameObject.SetActive (true);
		string effectName1 = "me-ot-2";
		Transform effectCtrl1 = monsterTarget.avatorCtrl.getComponent("ae-3").transform;
		effectObj = ResourceManager.Instance.loadFromBundle("Battle", effectName1);
		emit1 = UnityEngine.Object.Instantiate(effectObj) as GameObject;
		LuaUtil.initGameObject(emit1, effectCtrl1, effectName1);
		SkillEffectController skillEffect1 = emit1.GetComponent<SkillEffectController>();
		skillEffect1.play(bc.monsterCtrl.curTargetCtrl.isRight);
		tk2dM_BlackMask.color = new Color(tk2dM_BlackMask.color.r,tk2dM_BlackMask.color.g,tk2dM_BlackMask.color.b,0.5f);
		// A single heroParam is created before the loop and is filled only in the curEnemyTarget
		// branch.
		Dictionary<string, object> heroParam= createParam();
		//重置除了curtarget和目标外的所有队员的位置
		foreach (BattleHeroController teamMember in bc.teamList) {
			// Only members with curBattle[2] above zero that are not in DIE are reset. Each gets
			// NORMAL at the bottom, then a movement state, then a reaction state on top.
			if (teamMember.curBattle[2]>0 && !teamMember.getCurStateName().Equals("DIE")) {
				teamMember.clearState();
				teamMember.pushState("NORMAL", null, false);
				// The monster's target is checked first, so if it is also curEnemyTarget it stays
				// in place instead of chasing.
				if(teamMember.data.Id_I.Equals(monsterTarget.data.Id_I))
				{
					teamMember.pushState("NORMAL", null, false);
				}
				else if(teamMember.data.Id_I.Equals(curEnemyTarget.data.Id_I))
				{
					teamMember.chaseTargetTrans = bc.monsterCtrl.leftOTAttackPos;
					heroParam.Add("newSpeed", heroChaseSpeed);								
					teamMember.pushState("CHASE_ATTACK", heroParam, false);
				}
				else
				{
					// Every other living member runs to the upper or lower row picked by
					// adjustBorder.
					adjustBorder(teamMember);	
				}
				
				if(teamMember.data.Id_I.Equals(bc.curEnemyTarget.data.Id_I))
				{
					// The enemy target gets only BEATTACKED, and the others get SCARE underneath
					// it; only BEATTACKED runs onEnter.
					teamMember.pushState("BEATTACKED", null, true);
				}
				else
				{
					teamMember.pushState("SCARE", null, false);
					teamMember.pushState("BEATTACKED", null, true);
				}
			}
		}
		monsterTarget.foreGround();
	}
	
	//改变方向
	public void changeDirection(){
		//判断目标是否在下方
		if(bc.monsterCtrl.transform.position.y < -85){
			// This runs only when the monster is below y -85. Each attack point's localPosition is
			// set from its world position with y negated, so world (30, -90, 0) gives local (30,
			// 90, 0).
			foreach (Transform child_transform in bc.monsterCtrl.meleeAttackPosList) {
				child_transform.localPosition = new Vector3(child_transform.position.x,-child_transform.position.y,child_transform.position.z);
			}
			foreach (Transform child_transform in bc.monsterCtrl.remoteAttackPosList) {
				child_transform.localPosition = new Vector3(child_transform.position.x,-child_transform.position.y,child_transform.position.z);
			}
		}
	}
	
	
	public override void run() {
		if(bc.monsterCtrl.curTargetCtrl.curBattle[2]<=0 || bc.monsterCtrl.curTargetCtrl.getCurStateName().Equals("DIE")){
			// Execution continues after the pop in this same call, so the chase point below is
			// still updated once.
			bc.battleFsm.popState(name);
		}
		
		// With the monster's x above 0 the right OT point is chosen, and otherwise the left one,
		// including at x = 0.
		if(bc.monsterCtrl.transform.position.x>0f)
		{
			bc.curEnemyTarget.chaseTargetTrans = bc.monsterCtrl.rightOTAttackPos;
		}
		else
		{
			bc.curEnemyTarget.chaseTargetTrans = bc.monsterCtrl.leftOTAttackPos;
		}
	}
	
	private void adjustBorder(BattleHeroController heroCtrl){
		bool isUp = false;
		// isUp compares the hero with the monster's current target, not with the monster.
		if(heroCtrl.transform.position.y > bc.monsterCtrl.curTargetCtrl.transform.position.y){
			isUp = true;
		}
		// Random.Range(-2f, 5f) returns a float, so rnum lies between -20 and 50.
		rnum = UnityEngine.Random.Range(-2f,5f)*10f;
		Dictionary<string, object> param = createParam();
		Vector2 normal = (heroCtrl.transform.position - bc.monsterCtrl.transform.position).normalized;
		Vector3 ztDirect = new Vector3();
		Vector3 newTargetPos = new Vector3();
		if(isUp){
			if(heroCtrl.transform.position.x>bc.monsterCtrl.transform.position.x){
				// A hero to the right of the monster adds rnum; one to the left subtracts it. For
				// example, updistance 0, rnum 30 and hero x 100 give updistance 30 and target x
				// 70.
				updistance = updistance+rnum;	
			}
			else{
				updistance = updistance-rnum;
			}
			
			ztDirect = maxY - heroCtrl.transform.position;
			
			
			
			
			
			newTargetPos = new Vector3(heroCtrl.transform.position.x-updistance,maxY.y,-555f);
			// With updistance -600 and hero x 0, the target x of 600 is clamped to 510. The lower
			// row has no such clamp.
			if(newTargetPos.x >maxX){
				newTargetPos.x= maxX;
			}
			if(newTargetPos.x <minX){
				newTargetPos.x = minX;
			}
			param.Add("position", newTargetPos);
		}
		else{
			if(heroCtrl.transform.position.x>bc.monsterCtrl.transform.position.x){
				downdistance = downdistance+rnum;	
			}
			else{
				downdistance = downdistance-rnum;
			}
			
			ztDirect = minY - heroCtrl.transform.position;
			newTargetPos = new Vector3(heroCtrl.transform.position.x-downdistance,minY.y,-555f);
			
			
			param.Add("position", newTargetPos);
		}
		
		
		// Both rows use the same speed of 208 and the RUN state with the target position.
		param.Add("newSpeed", heroRunSpeed);	
		heroCtrl.pushState("RUN", param, false);
	}
	

	public override void onExit() {
		
		// The visuals are restored and the two bubbles and both effect objects are destroyed
		// before any states change.
		bc.monsterCtrl.curTargetCtrl.backGround();
		
		bc.blackMask.gameObject.SetActive(false);
		bc.monsterCtrl.backGround();
		BattleHeroController curEnemyTarget = bc.curEnemyTarget;
		BattleHeroController monsterTarget = bc.monsterCtrl.curTargetCtrl as BattleHeroController;
		GameObject.Destroy(curEnemyTarget.battleHerobubbleGameObject);
		GameObject.Destroy(monsterTarget.battleHerobubbleGameObject);
		GameObject.Destroy(emit);
		GameObject.Destroy(emit1);
		
		// A monster that is not dead drops its OT stack and switches its target to
		// bc.curEnemyTarget before chasing.
		if(!bc.monsterCtrl.getCurStateName().Equals("DIE")){
			bc.monsterCtrl.clearState();
			bc.monsterCtrl.curTargetCtrl = bc.curEnemyTarget;
			bc.monsterCtrl.pushState("CHASE_ATTACK", null, true);
		}
		
		foreach (BattleHeroController teamMember in bc.teamList) {
			if (teamMember.curBattle[2]>0 && !teamMember.getCurStateName().Equals("DIE")) {
				teamMember.clearState();					
				// The enemy target's chase point is cleared, and it waits to attack; every other
				// living member runs CHASE_ATTACK.
				if (teamMember.data.Id_I.Equals(bc.curEnemyTarget.data.Id_I)) {
					teamMember.chaseTargetTrans = null;
					teamMember.pushState("ATTACK_WAIT", null, true);
				} else {
					teamMember.pushState("CHASE_ATTACK", null, true);
				}
			}
		}
		// The UI target portrait is updated to match the monster's new target.
		bc.battleUIScript.curTarget.mainTexture = bc.curEnemyTarget.headTex;
	}
}
