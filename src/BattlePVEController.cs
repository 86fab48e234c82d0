/*
 * Runs a PVE battle against a single monster. Each frame, Update sends clicks on objects tagged
 * "bubble" or "chest" to their controllers, and once the battle has started it also ticks the
 * monster skill cycle, the boss time limit and the battle state machine. initBattle reads scene
 * parameters for road points, chests, element type and foods before handing off to the base class,
 * and setupTeamList places heroes by Job and fixes the teamList order. startBattle starts
 * staggered hero entrances, and bubbles can only be emitted after the last hero appears. Monster
 * skills cycle through curMonsterSkillList with a three-second on-screen warning;
 * interruptMonsterSkill can skip a pending skill, and bossFury switches to NewSkillList when the
 * time limit runs out.
 */
using FennoDex;
using FennoDex.StateMachine;
using FennoDex.Util;
using FennoDex.Application;
using com.model.thrift.game;
using com.model.bean.game.spec;
using System;
using System.Collections.Generic;

using UnityEngine;

public class BattlePVEController : BattleWithSkillBubbleController
{
	public Transform startAnchor;
	public Transform endAnchor;
	public Transform monsterAnchor;
	public Transform roadPointRoot;
	public Transform fireAnchor;
	public GameObject flashAppearPrefab;
    public GameObject redLight;
    public GameObject chestPrefab;
    public Transform chestAnchor;
    /// <summary>
    /// Created in initBattle and run every frame after the start; enterOTState pushes the OT state
    /// and interruptMonsterSkill pops it.
    /// </summary>
    public BattleFSM battleFsm
    {
        get;
        protected set;
    }
    /// <summary>
    /// Extra seconds added to LuaUtil.monsterTimeLimit before bossFury triggers.
    /// </summary>
    public float bossLimitTimeAddition
    {
        get;
        set;
    }
    /// <summary>
    /// enterOTState sets this to 3 if it was 3 or less, and to -1 otherwise.
    /// </summary>
    public int roadPos
    {
        get;
        set;
    }
    /// <summary>
    /// Filled from the children of roadPointRoot in sibling order.
    /// </summary>
    public Transform[] roadPoint
    {
        get;
        set;
    }

	/// <summary>
	/// Counts up to spec.TimeStartAI; only after that does skillTimer measure the gap before each
	/// skill.
	/// </summary>
	protected float startSkillTimer = 0;
    protected float skillTimer = 0;
    /// <summary>
    /// Starts at 0, so the first skill is attempted as soon as the startup delay ends; after each
    /// cast it is read from spec.SkillInterval at the new index.
    /// </summary>
    protected float skillInterval;
    /// <summary>
    /// Index into curMonsterSkillList; it wraps to 0 and is moved onto entries starting with
    /// "skill" by updateMonsterSkillIdx.
    /// </summary>
    protected int monsterSkillIdx = 0;
    /// <summary>
    /// Set once the time limit has triggered, after which bossFury does nothing.
    /// </summary>
    protected bool limit = false;
    protected float limitTimer = 0;
    public BattleMonsterController monsterCtrl
    {
        get;
        protected set;
    }
    public int elementType
    {
        get;
        protected set;
    }

	protected int flashAppearIdx = 0;

    // 当前怪的技能列表
    protected string[] curMonsterSkillList;

    protected int chestNum;
    /// <summary>
    /// Drawn in initBattle as an integer from 10 to 19.
    /// </summary>
    protected int chestDropAttackTimes;
    protected bool canEmitBubble;
    /// <summary>
    /// Inactive chests created in initBattle; emitChest takes them from the front.
    /// </summary>
    protected LinkedList<BattleChestController> chestCache = new LinkedList<BattleChestController>();
    /// <summary>
    /// Maps a hero Id_I, or "enemy_food" in subclasses, to a food id.
    /// </summary>
    protected Dictionary<string, string> battleFoods = new Dictionary<string, string>();

	/// <summary>
	/// Click handling runs before the start check; the calls after it need battleFsm, monsterCtrl
	/// and the skill list to be set.
	/// </summary>
	protected void Update()
	{
		GameObject tmp;
		if (checkMouseDown(cameraInst.unityCamera,out tmp)) {
            string tag = tmp.tag;
            if(tag.Equals("bubble")){
                BubbleController bc = tmp.GetComponent<BubbleController>();
                bc.onClick();
            }else if(tag.Equals("chest")){
                BattleChestController bcc = tmp.GetComponent<BattleChestController>();
                bcc.onClick();
            }
		}

		if (!isStarted)
			return;

		// 怪的技能计时器
		updateMonsterSkill();

        // boss暴怒
        bossFury();

		battleFsm.run();
	}

	protected override void initBattle()
	{
        // Copies road points by child index, e.g. 4 children give roadPoint[0..3].
        int count = roadPointRoot.childCount;
        roadPoint = new Transform[count];
        for (int i = 1; i <= count; i++)
        {
            roadPoint[i - 1] = roadPointRoot.GetChild(i - 1);
        }
		// The state machine must exist before anything calls battleFsm.run.
		battleFsm = new BattleFSM(this);

        if (sceneParam.ContainsKey("BattleChestNum"))
        {
            chestNum = (int)sceneParam["BattleChestNum"];
            for (int i = 0; i < chestNum;i++ )
            {
                GameObject objCell = Instantiate(chestPrefab) as GameObject;
                // Each chest is named after its index under chestAnchor.
                LuaUtil.initGameObject(objCell, chestAnchor, i.ToString());
                BattleChestController chest = objCell.GetComponent<BattleChestController>();
                chest.type = 0;
                chestCache.AddLast(chest);
                objCell.gameObject.SetActive(false);
            }
            // With three or more chests the last one gets type 1, e.g. chestNum 3 gives types 0,
            // 0, 1; fewer chests are all type 0.
            if (chestNum >= 3)
            {
                chestCache.Last.Value.type = 1;
            }
            // The int overload of Random.Range excludes its upper bound.
            chestDropAttackTimes = UnityEngine.Random.Range(10, 20);
        }
        if (sceneParam.ContainsKey("BattleElementType"))
        {
            elementType = (int)sceneParam["BattleElementType"];
        }
        if (sceneParam.ContainsKey("BattleFood"))
        {
            // The `as` cast gives null when the value has another type, which is why setupTeamList
            // checks battleFoods for null.
            battleFoods = sceneParam["BattleFood"] as Dictionary<string, string>;
        }
		
		// The base class runs after the PVE fields and state machine are ready.
		base.initBattle();
	}

	protected override void setupTeamList()
	{
		// teamTable has only the keys 1 to 3, so a hero whose spec.Job is outside that range fails
		// on the lookup.
		teamList = new List<BattleHeroController> ();
		teamTable = new Dictionary<int,List<BattleHeroController>> ();
		for (int i = 1;i <= 3; i++) {
			teamTable.Add(i, new List<BattleHeroController>());
		}

		List<DHero> teamProxy = sceneParam["BattleTeam"] as List<DHero>;

		foreach (DHero protoHero in teamProxy) {
			IHero spec = FennoDexApplication.getSpecItem<IHero>(protoHero.RefId);
			GameObject objCell = Instantiate(roleRoot) as GameObject;
            BattleHeroController cell = objCell.GetComponent<BattleHeroController> ();

			// 1-based slot within the hero's Job group; e.g. the second Job 2 hero goes under
			// child "2" of teamAnchors[1].
			int teamIdx = teamTable[spec.Job].Count + 1;
			Transform heroAnchor = teamAnchors[spec.Job-1].FindChild(teamIdx.ToString());
			LuaUtil.initGameObject(objCell, heroAnchor, protoHero.RefId);

            cell.index = teamIdx;
            cell.refCameraTrans = cameraTrans;
            cell.ctrlRoot = this;
            cell.setData(protoHero);
            cell.turnRight();
            cell.pushState("NORMAL",null,true);
            cell.calculateProperty();
            cell.beAttackedEvent += teamBeHit;
            cell.beKilledEvent += updateEnemyTarget;

			// Every hero starts at startAnchor; flashAppear later sets its localPosition to zero
			// under its team anchor.
			cell.transform.position = startAnchor.position;

            cell.generateHeadTexture();
			teamTable [spec.Job].Add (cell);

            // 如果携带了食物
            if (battleFoods != null && battleFoods.ContainsKey(protoHero.Id_I))
            {
                string foodId = battleFoods[protoHero.Id_I];
                cell.attachFood(foodId);
            }
        }
		// teamList order is Job 1, then 3, then 2. This order sets the entrance sequence and the
		// order in which updateEnemyTarget picks the monster's target.
		foreach (BattleHeroController cell in teamTable[1]) 
			teamList.Add(cell);
		foreach (BattleHeroController cell in teamTable[3]) 
			teamList.Add(cell);
		foreach (BattleHeroController cell in teamTable[2]) 
			teamList.Add(cell);
	}

	/// <summary>
	/// monsterCtrl is taken from curTeamTarget after base.startBattle, and the first flashAppear
	/// call places the first hero right away.
	/// </summary>
	public override void startBattle()
	{
		base.startBattle();
		battleFsm.pushState(new BattleStateNormal(),true);

		flashAppear();
        monsterCtrl = curTeamTarget as BattleMonsterController;
        monsterCtrl.curTargetCtrl = curEnemyTarget;
        monsterCtrl.pushState("CHASE_ATTACK");
	}

	/// <summary>
	/// On a loss the monster goes back to NORMAL; the fury light is turned off in either case.
	/// </summary>
	protected override void finishBattle(bool isSuccess)
	{
		base.finishBattle(isSuccess);
		if (!isSuccess) {
			monsterCtrl.pushState("NORMAL");
		}
        redLight.SetActive(false);

	}

	// 更新目标转移
	protected override void updateTeamTarget()
	{
		// The first call takes enemyList[0] and restarts the skill cycle from index 0. Any later
		// call, such as the monster's beKilledEvent, ends the battle as a win.
		if (curTeamTarget == null) {
			curTeamTarget = enemyList[0];
            monsterCtrl = curTeamTarget as BattleMonsterController;
            curMonsterSkillList = monsterCtrl.spec.SkillList;
            monsterSkillIdx = 0;
        } else {
            finishBattle(true);
		}
	}

	protected override void updateEnemyTarget()
	{
        // Keeps the current target while it has HP left and is not in DIE.
        if (curEnemyTarget != null && curEnemyTarget.curBattle[2] > 0 && !curEnemyTarget.getCurStateName().Equals("DIE")){
            return;
        }
		// Otherwise takes the first living hero in teamList order.
		foreach (BattleHeroController cell in teamList) {
            if (cell.curBattle[2] > 0 && !cell.getCurStateName().Equals("DIE"))
            {
				curEnemyTarget = cell;
				break;
			}
		}
		// With no living hero the battle ends as a loss.
		if (curEnemyTarget == null || curEnemyTarget.curBattle[2] <= 0 || curEnemyTarget.getCurStateName().Equals("DIE")) {
			finishBattle(false);
		} else {
			
			battleUIScript.curHeroHp.value = curEnemyTarget.curBattle[2] / curEnemyTarget.battleProperty[2];
			battleUIScript.curTarget.mainTexture = curEnemyTarget.headTex;
			monsterCtrl.curTargetCtrl = curEnemyTarget;
            curEnemyTarget.chaseTargetTrans = null;
			// Only Job 3 heroes are retargeted onto the new target here.
			foreach(BattleHeroController cell in teamTable[3])
			{
                cell.curTargetCtrl = curEnemyTarget;
            }
		}
	}

	/// <summary>
	/// Refreshes the bar from curEnemyTarget, whoever was actually hit.
	/// </summary>
	protected override void teamBeHit(RoleController who, RoleController hiter)
	{
		float hp = curEnemyTarget.curBattle[2] / curEnemyTarget.battleProperty[2];
		battleUIScript.curHeroHp.value = hp;
    }

    /// <summary>
    /// Chance is bubbleOdds plus the attacker's Job bonus, e.g. 0.2 + 0.05 gives 25%. A hit emits
    /// the front bubble of bubbleList and moves it to the back, so bubble types rotate.
    /// </summary>
    public override void heroAttack(BattleHeroController attacker)
    {
        if (!canEmitBubble)
        {
            return;
        }

        float rate = UnityEngine.Random.Range(0, 1f);
        float ratePercent = attacker.bubbleOddsAddition[attacker.spec.Job - 1];
        if (rate < bubbleOdds + ratePercent)
        {
            emitBubble(bubbleList.First.Value);
            bubbleList.AddLast(bubbleList.First.Value);
            bubbleList.RemoveFirst();
        }
    }

	/// <summary>
	/// Each call brings in the next hero in teamList and schedules itself again 0.7 s later; with 4
	/// heroes they appear at 0, 0.7, 1.4 and 2.1 s. Each hero starts acting 0.3 s after it appears.
	/// </summary>
	protected void flashAppear()
	{
		BattleHeroController heroCtrl = teamList[flashAppearIdx++];

		Transform father = heroCtrl.transform;
		GameObject objCell = Instantiate(flashAppearPrefab) as GameObject;
		LuaUtil.initGameObject(objCell, father.transform, null);
		SkillEffectController sec = objCell.GetComponent<SkillEffectController>();
		sec.play(false);

		heroCtrl.transform.localPosition = Vector3.zero;

		LuaUtil.timingCallBack(processor, actionsAnchor, 0.3f, "Game.wait", () => 
		{
			heroCtrl.curTargetCtrl = monsterCtrl;

			
			// The hero the monster is targeting attacks where it stands; every other hero chases
			// the monster's attack position for its Job, and all of them cheer if the monster is
			// already dead.
			if(!heroCtrl.data.Id_I.Equals(curEnemyTarget.data.Id_I)){
				if (monsterCtrl.getCurStateName().Equals("DIE"))
				{
					heroCtrl.pushState("Victory");
				}
				else
				{
					heroCtrl.chaseTargetTrans = monsterCtrl.getAttackPos(heroCtrl.spec.Job);
					heroCtrl.pushState("CHASE_ATTACK");
				}
			}else{
				if (monsterCtrl.getCurStateName().Equals("DIE"))
				{
					heroCtrl.pushState("Victory");
				}
				else
				{
					heroCtrl.chaseTargetTrans = null;
					heroCtrl.pushState("ATTACK");
				}
			}
		});

		// Bubble emission is enabled only after the last hero has appeared.
		if (flashAppearIdx < teamList.Count) {
			LuaUtil.timingCallBack(processor, actionsAnchor, 0.7f, "Game.flashAppear", flashAppear);
		}else{
            canEmitBubble = true;
		}
	}

	/// <summary>
	/// Stops while the monster is dead or when no entry starts with "skill". While 0 &lt;
	/// TimeStartAI - timer &lt; 3, the UI shows progress 1 - remaining/3; e.g. TimeStartAI 10 and
	/// timer 8.5 give 1.5 s remaining and progress 0.5.
	/// </summary>
	protected virtual void updateMonsterSkill()
	{
		if (curTeamTarget.curBattle[2] <= 0 || curTeamTarget.getCurStateName().Equals("DIE") || !updateMonsterSkillIdx())
			return;

		startSkillTimer += Time.deltaTime;
		if (monsterCtrl.spec.TimeStartAI - startSkillTimer > 0 && monsterCtrl.spec.TimeStartAI - startSkillTimer < 3) {
			// 显示即将释放的技能
			ISkill skill = null;
			string skillId = curMonsterSkillList[monsterSkillIdx];
			// The string "null" marks an empty slot, and the countdown then shows no skill.
			if (!skillId.Equals("null"))
			{
				skill = FennoDexApplication.getSpecItem<ISkill>(skillId);
			}
			battleUIScript.updateMonsterSkillTiming(skill, 1 - (monsterCtrl.spec.TimeStartAI - startSkillTimer) / 3, monsterCtrl.spec.TimeStartAI - startSkillTimer);
		}

		if (startSkillTimer >= monsterCtrl.spec.TimeStartAI) {
			skillTimer += Time.deltaTime;
			if (skillInterval - skillTimer >= 0 && skillInterval - skillTimer < 3) {
				ISkill skill = null;
                // While kuang is set, the countdown is shown without a skill icon.
                if(!monsterCtrl.kuang){
                    string skillId = curMonsterSkillList[monsterSkillIdx];
                    if (!skillId.Equals("null"))
                    {
                        skill = FennoDexApplication.getSpecItem<ISkill>(skillId);
                    }
                }
				battleUIScript.updateMonsterSkillTiming(skill, 1 - (skillInterval - skillTimer) / 3, skillInterval - skillTimer);
			}

			// 根据设置的时间差释放技能
			if (skillTimer >= skillInterval && monsterCtrl.fireSkillPrepare(monsterSkillIdx)) {
				skillTimer = 0;
				monsterSkillIdx++;
				if (monsterSkillIdx >= curMonsterSkillList.GetLength(0))
				{
					monsterSkillIdx = 0;
				}
				// The index moves to the next "skill" entry before that entry's interval is read.
				updateMonsterSkillIdx();
				skillInterval = monsterCtrl.spec.SkillInterval[monsterSkillIdx];
                battleUIScript.updateMonsterSkillTiming(null, 0, 0);
			}
		}
	}

    /// <summary>
    /// Scans forward from monsterSkillIdx, wrapping at the end, for the first entry starting with
    /// "skill" and leaves the index there. Returns false when a full loop finds none, which puts
    /// the index back where it started. Example: ["null","skillA"] at index 0 moves to 1 and
    /// returns true.
    /// </summary>
    protected bool updateMonsterSkillIdx()
    {
        int old = monsterSkillIdx;
        bool search = false;
        do
        {
            search = false;
            string fireSkillId = curMonsterSkillList[monsterSkillIdx];
            if (fireSkillId.StartsWith("skill"))
            {
                search = true;
                break;
            }
            else
            {
                monsterSkillIdx++;
                if (monsterSkillIdx >= curMonsterSkillList.Length)
                {
                    monsterSkillIdx = 0;
                }
            }
        } while (monsterSkillIdx != old);
        return search;
    }

    /// <summary>
    /// 中断怪技能释放
    /// </summary>
    public void interruptMonsterSkill()
    {
        // Does nothing in kuang or when the pending skill has CanBreak equal to 1.
        if (monsterCtrl.kuang)
        {
            return;
        }

        string skillId = curMonsterSkillList[monsterSkillIdx];
        ISkill skill = FennoDexApplication.getSpecItem<ISkill>(skillId);
        if (skill != null && skill.CanBreak == 1)
        {
            return;
        }

		int interruptTime = monsterCtrl.spec.TimeStartAI;
		// A skill can be interrupted only in the three-second warning window. During startup the
		// timer jumps to TimeStartAI and the next skill's interval is loaded; during an interval
		// skillTimer restarts and skillInterval is kept.
		if (interruptTime - startSkillTimer >= 0 && interruptTime - startSkillTimer < 3) {
			battleUIScript.interruptSkill = true;
			startSkillTimer = interruptTime;
			monsterSkillIdx++;
			if (monsterSkillIdx >= curMonsterSkillList.GetLength(0)) {
				monsterSkillIdx = 0;
			}
            updateMonsterSkillIdx();
			skillInterval = monsterCtrl.spec.SkillInterval [monsterSkillIdx];
        } else if (skillInterval - skillTimer >= 0 && skillInterval - skillTimer < 3) {
			battleUIScript.interruptSkill = true;
			skillTimer = 0;
			monsterSkillIdx++;
			if (monsterSkillIdx >= curMonsterSkillList.GetLength(0)) {
				monsterSkillIdx = 0;
			}
            updateMonsterSkillIdx();
        }

        // The OT pop and the screen shake happen even when neither window matched.
        if (battleFsm.getCurState().name.Equals("OT"))
        {
            battleFsm.popState("OT");
        }

        shockScreen("CameraShake");
    }

    public void enterOTState(BattleHeroController heroCtrl)
    {
        // Repeated calls while already in OT are ignored.
        if (battleFsm.getCurState().name.Equals("OT"))
        {
            return;
        }
        if (roadPos <= 3)
        {
            roadPos = 3;
        }
        else
        {
            roadPos = -1;
        }
        // The HP bar and portrait switch to the hero the monster now targets.
        battleUIScript.curHeroHp.value = heroCtrl.curBattle[2] / heroCtrl.battleProperty[2];
        battleUIScript.curTarget.mainTexture = heroCtrl.headTex;
        monsterCtrl.curTargetCtrl = heroCtrl;
        battleFsm.pushState(new BattleStateMonsterOT());
    }

    protected virtual void bossFury()
    {
        // Skipped after it has already triggered, when the limit is 0 or less, or when the monster
        // is dead.
        if (limit || LuaUtil.monsterTimeLimit(monsterCtrl.spec) <= 0 || monsterCtrl.curBattle[2] <= 0 || monsterCtrl.getCurStateName().Equals("DIE"))
            return;
        limitTimer += Time.deltaTime;
        if (LuaUtil.monsterTimeLimit(monsterCtrl.spec) + bossLimitTimeAddition - limitTimer >= 0)
        {
            // Remaining seconds are truncated and shown as minutes and seconds, e.g. 125.7 becomes
            // 125 and shows 2:05.
            int time = (int)(LuaUtil.monsterTimeLimit(monsterCtrl.spec) + bossLimitTimeAddition - limitTimer);
            battleUIScript.updateLimitTiming(time / 60, time % 60);
        }

        // Triggers only after the limit plus bossLimitTimeAddition has passed, changeLimit returns
        // true and kuang is not yet set.
        if (limitTimer >= LuaUtil.monsterTimeLimit(monsterCtrl.spec) + bossLimitTimeAddition && monsterCtrl.changeLimit() && !monsterCtrl.kuang)
        {
            monsterCtrl.hong = true;
            Transform father = monsterCtrl.avatorCtrl.getComponent("ae-3").transform;
            GameObject objCell = Instantiate(monsterCtrl.kuangBao) as GameObject;
            LuaUtil.initGameObject(objCell, father.transform, null);
            SkillEffectController sec = objCell.GetComponent<SkillEffectController>();
            sec.play(false);

            redLight.SetActive(true);
            FlashController fc = redLight.GetComponent<FlashController>();
            fc.play();
            
            // Together with the switch to NewSkillList below, this restarts the cycle; the next
            // updateMonsterSkill call moves the index to the first "skill" entry.
            monsterSkillIdx = 0;

            monsterCtrl.fixedBattle[0] += monsterCtrl.getBattleProperty(1);
            monsterCtrl.kuang = true;

            AudioManager.instance.playSound("boss-limit", monsterCtrl.avator);

            curMonsterSkillList = monsterCtrl.spec.NewSkillList;
            battleUIScript.updateMonsterSkillTiming(null, 0, 0);

            limit = true;

            monsterCtrl.skillWait = false;

            limitTimer = 0;
        }
    }

    public virtual void emitChest()
    {
        if(chestCache.Count == 0)
        {
            return;
        }
        // Chests drop only on even monster attackTimes and stop once the cache is empty.
        if (monsterCtrl.attackTimes % 2 != 0)
        {
            return;
        }
        int probability = UnityEngine.Random.Range(0, 100);
        if (probability >= 100)
        {
            return;
        }
        // The front chest is shown and launched in an arc from the monster toward bubbleAnchor.
        BattleChestController chest = chestCache.First.Value;
        chest.gameObject.SetActive(true);
        chestCache.RemoveFirst();
        Vector3 startVec = monsterCtrl.transform.position;
        chest.initParabola("xiangzi", bubbleAnchor.gameObject, startVec);
        chest.battleCtrl = this;
    }
}
