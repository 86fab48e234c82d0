/*
 * Runs a PVE battle against a row of monsters fought one at a time, with an optional tutorial
 * layer for world levels. setupEnemyList creates every monster hidden, shows the first one still
 * alive and stores its index in phrase. Each monster's kill event reaches updateTeamTarget, which
 * either ends the battle on the last monster or plays the heroes' Victory state and schedules
 * switchPhrase. switchPhrase sets switching, which stops boss fury and monster skills, and sends
 * the heroes running. onSwitchPhrase then moves phrase on, swaps the visible monster and hands
 * control to heroMoveToScene, either directly or after tutorial dialogue; heroMoveToScene clears
 * switching. bossEnter marks arrival at the last monster of a multi-monster battle, and the next
 * Update stops this object's sounds and clears it.
 */
using UnityEngine;
using System.Collections.Generic;

using com.model.bean.game.spec;
using com.model.thrift.game;

using FennoDex.Application;
using FennoDex.Util;
using FennoDex.StateMachine;
using LitJson;

public class BattlePVEMonsterController : BattlePVEController
{
  /// <summary>
  /// Each entry is compared with the current monster's "Type-Idx" string; on a match during
  /// tutorial dialogue, the monster is pushed into its "Begin" state.
  /// </summary>
  public string[] bossName;

  /// <summary>
  /// True from switchPhrase until heroMoveToScene finishes. bossFury and updateMonsterSkill do
  /// nothing while it is set, so the next monster cannot act during the switch.
  /// </summary>
  protected bool switching = false;
  /// <summary>
  /// Index into enemyList of the monster being fought. setupEnemyList sets it to the first living
  /// monster, and onSwitchPhrase advances it by one.
  /// </summary>
  protected int phrase = 0;

  /// <summary>
  /// Counts hero attacks only in the scripted tutorial battle of heroAttack, where it fixes when
  /// bubbles appear.
  /// </summary>
  protected int hitCount = 0;

  /// <summary>
  /// Set by onSwitchPhrase when the last of several monsters appears. The next Update resets it,
  /// and emitChest holds back type-1 chests while it is false.
  /// </summary>
  public bool bossEnter
  {
    get;
    protected set;
  }

  /// <summary>
  /// Tutorial dialogue starts only for world PVE levels whose RefId is not yet in the profile's
  /// LevelRecordList, and only if no tutorial is already running.
  /// </summary>
  protected override void initBattle()
  {
    base.initBattle();
    if (battleType == BattleType.BT_PVE_WORLD)
    {
      DLevel battleLevel = sceneParam["BattleLevel"] as DLevel;
      ILevel lSpec = battleLevel.RefId.getSpecItem<ILevel>();
      DPlayerProfile dProfile = FennoDexApplication.Instance.Variables["DPlayerProfile"] as DPlayerProfile;
      if (!dProfile.LevelRecordList.Contains(battleLevel.RefId) && !NewbFSM.instance.isRunning)
      {
        NewbFSM.instance.init(lSpec.DialogueList1, null);
        if (NewbFSM.instance.shouldBeRun)
        {
          NewbFSM.instance.startNewb();
        }
      }
    }
  }

  /// <summary>
  /// Empty and "null" ids are skipped, so enemyList holds only real monsters, in their BattleEnemy
  /// order.
  /// </summary>
  protected override void setupEnemyList()
  {
    enemyList = new List<RoleController>();
    string[] battleEnemy = sceneParam["BattleEnemy"] as string[];
    for (int i = 0; i < battleEnemy.Length; i++)
    {
      string id = battleEnemy[i];
      if (!id.Equals(string.Empty) && !id.Equals("null"))
      {
        IMonster mCharSpec = id.getSpecItem<IMonster>();
        GameObject enemyObj = Instantiate(enemyRoot) as GameObject;
        enemyObj.initGameObject(monsterAnchor, mCharSpec.Id);
        BattleMonsterController enemyCtrl = enemyObj.GetComponent<BattleMonsterController>();
        enemyCtrl.refCameraTrans = cameraTrans;
        enemyCtrl.ctrlRoot = this;
        enemyCtrl.setData(mCharSpec);
        enemyCtrl.pushState("NORMAL");
        // The kill event drives monster-to-monster progress through updateTeamTarget.
        enemyCtrl.beAttackedEvent += enemyBeHit;
        enemyCtrl.beKilledEvent += updateTeamTarget;
        enemyList.Add(enemyCtrl);
        if (battleFoods.ContainsKey("enemy_food"))
        {
          string food = battleFoods["enemy_food"];
          enemyCtrl.attachFood(food);
        }
        // Every monster starts inactive; the loop below shows just one.
        enemyObj.SetActive(false);
        // The name and HP bar come from BattleEnemy slot 0 only, so they are not set here when
        // that slot is empty or "null".
        if (i == 0)
        {
          JsonData valueMap = FennoDexApplication.Instance.Config["string"] as JsonData;
          battleUIScript.monstername.text = JsonUtil.getString("ui.monster.name." + mCharSpec.Id);
          battleUIScript.monsterHp.value = enemyCtrl.curBattle[2] / enemyCtrl.getBattleProperty(3);
        }
        if (mCharSpec.Type == "2")
        {
          AudioManager.instance.playSound("boss-enter", this.gameObject, false, 1f);
        }
      }
    }
    // Shows the first monster whose curBattle[2] is positive. For example, if the first two are at
    // 0, phrase becomes 2. If none qualify, phrase stays 0 and nothing is shown.
    for (int i = 0; i < enemyList.Count; i++)
    {
      BattleMonsterController monster = enemyList[i] as BattleMonsterController;
      if (monster.curBattle[2] > 0)
      {
        phrase = i;
        enemyList[i].gameObject.SetActive(true);
        break;
      }
    }
  }

  /// <summary>
  /// On success, the chest cache is drained and each chest is launched from the current monster's
  /// position.
  /// </summary>
  protected override void finishBattle(bool isSuccess)
  {
    base.finishBattle(isSuccess);
    if (isSuccess)
    {
      while (chestCache.Count != 0)
      {
        BattleChestController chestCtrl = chestCache.First.Value;
        chestCtrl.gameObject.SetActive(true);
        chestCache.RemoveFirst();
        Vector3 enemyPos = monsterCtrl.transform.position;
        chestCtrl.initParabola("xiangzi", bubbleAnchor.gameObject, enemyPos);
        chestCtrl.battleCtrl = this;
      }
    }
  }

  /// <summary>
  /// Keeps the current target while it has positive curBattle[2] and is not in DIE.
  /// </summary>
  protected override void updateTeamTarget()
  {
    if (curTeamTarget != null && curTeamTarget.curBattle[2] > 0 && !curTeamTarget.getCurStateName().Equals("DIE"))
    {
      return;
    }
    // First call: bind to the monster picked in setupEnemyList and load its HP bar and skill list.
    if (curTeamTarget == null)
    {
      curTeamTarget = enemyList[phrase];
      monsterCtrl = curTeamTarget as BattleMonsterController;
      battleUIScript.monsterHp.value = monsterCtrl.curBattle[2] / monsterCtrl.battleProperty[2];
      curMonsterSkillList = monsterCtrl.spec.SkillList;
    }
    else
    {
      // The target died, so the battle FSM and every monster-skill and limit timer reset before
      // the next monster.
      battleFsm.pushState(new BattleStateNormal());
      battleUIScript.updateMonsterSkillTiming(null, 0, 0);
      startSkillTimer = 0;
      skillTimer = 0;
      skillInterval = 0;
      monsterSkillIdx = 0;
      limit = false;
      limitTimer = 0;
      // The last index ends the battle. With 3 monsters, the kill at phrase 2 calls
      // finishBattle(true).
      if (phrase == enemyList.Count - 1)
      {
        finishBattle(true);
      }
      else
      {
        foreach (BattleHeroController heroCtrl in teamList)
        {
          if (heroCtrl.curBattle[2] > 0 && !heroCtrl.getCurStateName().Equals("DIE"))
          {
            heroCtrl.clearState();
            heroCtrl.pushState("Victory");
          }
        }
        // Living heroes celebrate, and switchPhrase runs after a delay of 3 through the timing
        // callback on actionsAnchor.
        LuaUtil.timingCallBack(processor, actionsAnchor, 3, "Game.switchPhrase", switchPhrase);
      }
    }
  }

  /// <summary>
  /// The scripted battle covers the first run of "lv-1-1-1" while the tutorial runs. Bubbles appear
  /// when hitCount is 5, 10 and 15, on the 6th, 11th and 16th calls. The early return skips random
  /// bubbles entirely.
  /// </summary>
  public override void heroAttack(BattleHeroController attacker)
  {
    // PVE-新手战斗
    if (battleType == BattleType.BT_PVE_WORLD)
    {
      DLevel battleLevel = sceneParam["BattleLevel"] as DLevel;
      if (battleLevel.RefId.Equals("lv-1-1-1") && battleLevel.FinishTimes == 0 && NewbFSM.instance.isRunning)
      {
        if (hitCount == 5)
        {
          emitBubble(1);
        }
        if (hitCount == 10)
        {
          emitBubble(3);
        }
        if (hitCount == 15)
        {
          emitBubble(2);
        }
        hitCount++;
        return;
      }
    }
    if (canEmitBubble)
    {
      // The chance is bubbleOdds plus the attacker's bonus for its Job (index Job-1). For example,
      // 0.2 + 0.1 gives 30%. The emitted bubble type rotates from the head of bubbleList to its
      // tail, so types cycle.
      float rand = UnityEngine.Random.Range(0, 1f);
      float additionOdds = attacker.bubbleOddsAddition[attacker.spec.Job - 1];
      if (rand < bubbleOdds + additionOdds)
      {
        emitBubble(bubbleList.First.Value);
        bubbleList.AddLast(bubbleList.First.Value);
        bubbleList.RemoveFirst();
      }
    }
  }

  protected void Update()
  {
    base.Update();
    if (bossEnter)
    {
      AudioManager.instance.stopSound(this.gameObject);
      bossEnter = false;
    }
  }

  /// <summary>
  /// Every hero in teamList is ordered to run to endAnchor. Active chests under chestAnchor are
  /// clicked so they are collected before the monster changes.
  /// </summary>
  protected void switchPhrase()
  {
    switching = true;
    foreach (BattleHeroController heroCtrl in teamList)
    {
      Dictionary<string, object> paramDict = State.createParam();
      paramDict.Add("position", endAnchor.position);
      heroCtrl.pushState("RUN", paramDict);
    }
    battleUIScript.startMark();
    for (int i = 0; i < chestAnchor.childCount; i++)
    {
      Transform child = chestAnchor.GetChild(i);
      if (child != null && child.gameObject.activeSelf)
      {
        child.GetComponent<BattleChestController>().onClick();
      }
    }
  }

  /// <summary>
  /// Hides the dead monster and shows enemyList[phrase]. The new monster gets an extra hit handler
  /// that switches it from NORMAL to ATTACK when struck. Living heroes reset to startAnchor and
  /// target it.
  /// </summary>
  public void onSwitchPhrase()
  {
    phrase++;
    curTeamTarget.gameObject.SetActive(false);
    curTeamTarget = enemyList[phrase];
    curTeamTarget.gameObject.SetActive(true);
    monsterCtrl = curTeamTarget as BattleMonsterController;
    monsterCtrl.curTargetCtrl = curEnemyTarget;
    monsterCtrl.beAttackedEvent +=
      (who, attacker) =>
      {
        if (who.getCurStateName().Equals("NORMAL"))
        {
          who.pushState("ATTACK");
        }
      };
    curMonsterSkillList = monsterCtrl.spec.SkillList;
    foreach (BattleHeroController heroCtrl in teamList)
    {
      if (heroCtrl.curBattle[2] > 0 && !heroCtrl.getCurStateName().Equals("DIE"))
      {
        heroCtrl.clearState();
        heroCtrl.transform.position = startAnchor.position;
        heroCtrl.curTargetCtrl = monsterCtrl;
      }
    }
    // Only battles with more than one monster show the boss mark and set bossEnter.
    if (enemyList.Count > 1 && phrase == enemyList.Count - 1)
    {
      battleUIScript.showBossMark();
      bossEnter = true;
    }
    battleUIScript.endMark();
    // 关卡新手指引
    DLevel battleLevel = null;
    if (battleType == BattleType.BT_PVE_WORLD)
    {
      battleLevel = sceneParam["BattleLevel"] as DLevel;
    }
    // On a first-time world level, a boss entry loads DialogueList2 with heroMoveToScene as its
    // callback. Heroes advance after the dialogue if it runs, or at once if it does not.
    if (battleLevel != null && battleLevel.FinishTimes == 0 && bossEnter)
    {
      ILevel lSpec = battleLevel.RefId.getSpecItem<ILevel>();
      NewbFSM.instance.init(lSpec.DialogueList2, new CallBack(heroMoveToScene));
      if (NewbFSM.instance.shouldBeRun)
      {
        foreach (string bName in bossName)
        {
          if (bName.Equals(monsterCtrl.spec.Type + "-" + monsterCtrl.spec.Idx))
          {
            enemyList[phrase].pushState("Begin");
          }
        }
      }
      else
      {
        heroMoveToScene();
      }
    }
    else
    {
      heroMoveToScene();
    }
  }

  /// <summary>
  /// Each living hero except curEnemyTarget chases the monster: Job 1 goes to the melee position,
  /// other jobs to the remote one. The hero that is curEnemyTarget moves to child "1" of
  /// teamAnchors[0] in MOVE_ATTACK. Clearing switching last re-enables fury and monster skills.
  /// </summary>
  void heroMoveToScene()
  {
    foreach (BattleHeroController heroCtrl in teamList)
    {
      if (heroCtrl.curBattle[2] > 0 && !heroCtrl.getCurStateName().Equals("DIE"))
      {
        if (!heroCtrl.data.Id_I.Equals(curEnemyTarget.data.Id_I))
        {
          // 是否近战
          if (heroCtrl.spec.Job == 1)
          {
            heroCtrl.chaseTargetTrans = monsterCtrl.getMeleeAttackPos;
          }
          else
          {
            heroCtrl.chaseTargetTrans = monsterCtrl.getRemoteAttackPos;
          }
          heroCtrl.pushState("CHASE_ATTACK");
        }
        else
        {
          heroCtrl.chaseTargetTrans = null;
          Dictionary<string, object> paramDict = State.createParam();
          paramDict.Add("position", teamAnchors[0].FindChild("1").position);
          heroCtrl.pushState("MOVE_ATTACK", paramDict);
        }
      }
    }
    switching = false;
  }

  protected override void bossFury()
  {
    if (switching)
    {
      return;
    }
    base.bossFury();
  }

  protected override void updateMonsterSkill()
  {
    if (switching)
    {
      return;
    }
    base.updateMonsterSkill();
  }

  /// <summary>
  /// A chest drops only if the cache is not empty, attackTimes is a multiple of
  /// chestDropAttackTimes, and a 0–99 roll is below 20 (a 20% chance). For example, with
  /// chestDropAttackTimes 3, attackTimes 6 passes and 7 does not. A type-1 chest at the head blocks
  /// all drops until bossEnter and stays in the cache.
  /// </summary>
  public override void emitChest()
  {
    if (chestCache.Count == 0)
    {
      return;
    }
    if (monsterCtrl.attackTimes % chestDropAttackTimes != 0)
    {
      return;
    }
    int rand = UnityEngine.Random.Range(0, 100);
    if (rand >= 20)
    {
      return;
    }
    BattleChestController chestCtrl = chestCache.First.Value;
    if (chestCtrl.type == 1 && !bossEnter)
    {
      return;
    }
    chestCtrl.gameObject.SetActive(true);
    chestCache.RemoveFirst();
    Vector3 enemyPos = monsterCtrl.transform.position;
    chestCtrl.initParabola("xiangzi", bubbleAnchor.gameObject, enemyPos);
    chestCtrl.battleCtrl = this;
  }

  /// <summary>
  /// Works only in auto mode. A hero with a skill item fires through that item's OnClick. Otherwise
  /// it spends bubbleOnSkill for its Job, clamped between 1 and the skill's ExpendBubble: 5 points
  /// against a cost of 3 spends 3 and leaves 2, while 2 points spend 2.
  /// </summary>
  public override bool autoFireSkill(BattleHeroController heroCtrl)
  {
    if (!isAuto)
    {
      return false;
    }
    if (heroCtrl.skillItemCtrl != null)
    {
      if (heroCtrl.skillItemCtrl.canFireSkill())
      {
        heroCtrl.skillItemCtrl.gameObject.SendMessage("OnClick");
        return true;
      }
    }
    else
    {
      if (!heroCtrl.isCD && bubbleOnSkill[heroCtrl.spec.Job] > 0)
      {
        ISkill skillSpec = heroCtrl.spec.ActiveSkill.getSpecItem<ISkill>();
        int estimate = Mathf.Clamp(bubbleOnSkill[heroCtrl.spec.Job], 1, skillSpec.ExpendBubble);
        Dictionary<string, object> paramDict = State.createParam();
        paramDict.Add("consumeSkillPoint", estimate);
        heroCtrl.pushState("SKILL", paramDict);
        heroCtrl.isCD = true;
        bubbleOnSkill[heroCtrl.spec.Job] -= estimate;
        return true;
      }
    }
    return false;
  }
}
