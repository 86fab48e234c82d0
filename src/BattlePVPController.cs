/*
 * Runs a PVP battle in which both sides are heroes built from DHero lists, placed by job and sent
 * to CHASE_ATTACK at start. Player bubbles appear as usual. Enemy bubbles never appear; they add
 * up in enemySkillPoint per job and are spent by autoFireSkill. Each side shares one target.
 * updateTeamTarget and updateEnemyTarget, run by kill events, keep a living target or pick the
 * first living unit of the other side. When none is left, they end the battle as a win or a loss.
 */
using UnityEngine;
using System.Collections.Generic;

using com.model.bean.game.spec;
using com.model.thrift.game;

using FennoDex.Application;
using FennoDex.Util;
using FennoDex.StateMachine;
using LitJson;

public class BattlePVPController : BattleWithSkillBubbleController
{
  /// <summary>
  /// Index 0 holds job-1 anchors "m-n"; index 1 holds job-3 then job-2 anchors "r-n".
  /// </summary>
  public Transform[] enemyAnchors;

  /// <summary>
  /// Queue of job numbers; heroAttack rotates it to decide which enemy job gains a skill point.
  /// </summary>
  protected LinkedList<int> enemyBubbleList;

  /// <summary>
  /// Skill points per enemy job, indexed Job-1.
  /// </summary>
  protected int[] enemySkillPoint = new int[3];

  protected override void initBattle()
  {
    base.initBattle();
    // Built from enemyList, so enemyList must be filled by this point.
    enemyBubbleList = generateBubbleList(enemyList);
  }

  /// <summary>
  /// Heroes go into teamTable by spec Job first, then are placed and appended to teamList job by
  /// job.
  /// </summary>
  protected override void setupTeamList()
  {
    teamList = new List<BattleHeroController>();
    teamTable = new Dictionary<int, List<BattleHeroController>>();
    teamTable.Add(1, new List<BattleHeroController>());
    teamTable.Add(2, new List<BattleHeroController>());
    teamTable.Add(3, new List<BattleHeroController>());
    List<DHero> team = sceneParam["BattleTeam"] as List<DHero>;
    for (int i = 0; i < team.Count; i++)
    {
      DHero heroInfo = team[i];
      IHero heroSpec = heroInfo.RefId.getSpecItem<IHero>();
      GameObject heroObj = Instantiate(roleRoot) as GameObject;
      BattleHeroController heroCtrl = heroObj.GetComponent<BattleHeroController>();
      heroCtrl.isEnemy = false;
      heroCtrl.refCameraTrans = cameraTrans;
      heroCtrl.ctrlRoot = this;
      heroCtrl.setData(heroInfo);
      heroCtrl.turnRight();
      heroCtrl.pushState("NORMAL");
      heroCtrl.calculateProperty();
      heroCtrl.generateHeadTexture();
      heroCtrl.beAttackedEvent += teamBeHit;
      heroCtrl.beKilledEvent += updateEnemyTarget;
      teamTable[heroSpec.Job].Add(heroCtrl);
    }
    for (int i = 0; i < teamTable[1].Count; i++)
    {
      BattleHeroController heroCtrl = teamTable[1][i];
      Transform anchor = teamAnchors[0].FindChild("m-" + (i + 1));
      heroCtrl.gameObject.initGameObject(anchor, heroCtrl.data.RefId);
      teamList.Add(heroCtrl);
    }
    for (int i = 0; i < teamTable[3].Count; i++)
    {
      BattleHeroController heroCtrl = teamTable[3][i];
      Transform anchor = teamAnchors[1].FindChild("r-" + (i + 1));
      heroCtrl.gameObject.initGameObject(anchor, heroCtrl.data.RefId);
      teamList.Add(heroCtrl);
    }
    for (int i = 0; i < teamTable[2].Count; i++)
    {
      BattleHeroController heroCtrl = teamTable[2][i];
      // Job-2 numbering continues after job 3. With two job-3 heroes at r-1 and r-2, the first
      // job-2 hero takes r-3.
      Transform anchor = teamAnchors[1].FindChild("r-" + (i + 1 + teamTable[3].Count));
      heroCtrl.gameObject.initGameObject(anchor, heroCtrl.data.RefId);
      teamList.Add(heroCtrl);
    }
  }

  /// <summary>
  /// Mirrors setupTeamList for the enemy side, using enemyAnchors, turnLeft and the team-side event
  /// handlers.
  /// </summary>
  protected override void setupEnemyList()
  {
    enemyList = new List<RoleController>();
    enemyTable = new Dictionary<int, List<BattleHeroController>>();
    enemyTable.Add(1, new List<BattleHeroController>());
    enemyTable.Add(2, new List<BattleHeroController>());
    enemyTable.Add(3, new List<BattleHeroController>());
    List<DHero> team = sceneParam["BattleEnemy"] as List<DHero>;
    for (int i = 0; i < team.Count; i++)
    {
      DHero heroInfo = team[i];
      IHero heroSpec = heroInfo.RefId.getSpecItem<IHero>();
      GameObject heroObj = Instantiate(roleRoot) as GameObject;
      BattleHeroController heroCtrl = heroObj.GetComponent<BattleHeroController>();
      heroCtrl.isEnemy = true;
      heroCtrl.refCameraTrans = cameraTrans;
      heroCtrl.ctrlRoot = this;
      heroCtrl.setData(heroInfo);
      heroCtrl.turnLeft();
      heroCtrl.pushState("NORMAL");
      heroCtrl.calculateProperty();
      heroCtrl.beAttackedEvent += enemyBeHit;
      heroCtrl.beKilledEvent += updateTeamTarget;
      enemyTable[heroSpec.Job].Add(heroCtrl);
    }
    for (int i = 0; i < enemyTable[1].Count; i++)
    {
      BattleHeroController heroCtrl = enemyTable[1][i];
      Transform anchor = enemyAnchors[0].FindChild("m-" + (i + 1));
      heroCtrl.gameObject.initGameObject(anchor, heroCtrl.data.RefId);
      enemyList.Add(heroCtrl);
    }
    for (int i = 0; i < enemyTable[3].Count; i++)
    {
      BattleHeroController heroCtrl = enemyTable[3][i];
      Transform anchor = enemyAnchors[1].FindChild("r-" + (i + 1));
      heroCtrl.gameObject.initGameObject(anchor, heroCtrl.data.RefId);
      enemyList.Add(heroCtrl);
    }
    for (int i = 0; i < enemyTable[2].Count; i++)
    {
      BattleHeroController heroCtrl = enemyTable[2][i];
      Transform anchor = enemyAnchors[1].FindChild("r-" + (i + 1 + enemyTable[3].Count));
      heroCtrl.gameObject.initGameObject(anchor, heroCtrl.data.RefId);
      enemyList.Add(heroCtrl);
    }
  }

  public override void startBattle()
  {
    base.startBattle();

    foreach (BattleHeroController hero in teamList)
    {
      hero.pushState("CHASE_ATTACK");
    }
    foreach (BattleHeroController enemy in enemyList)
    {
      enemy.pushState("CHASE_ATTACK");
    }
  }

  /// <summary>
  /// Surviving enemies return to NORMAL when the player wins and play Victory when the player
  /// loses.
  /// </summary>
  protected override void finishBattle(bool isSuccess)
  {
    base.finishBattle(isSuccess);
    foreach (BattleHeroController enemyCtrl in enemyList)
    {
      if (enemyCtrl.curBattle[2] > 0 && !enemyCtrl.getCurStateName().Equals("DIE"))
      {
        enemyCtrl.clearState();
        if (isSuccess)
        {
          enemyCtrl.pushState("NORMAL");
        }
        else
        {
          enemyCtrl.pushState("Victory");
        }
      }
    }
  }

  /// <summary>
  /// If the current target is dead and no enemy is alive, curTeamTarget stays the dead unit, so the
  /// check below ends the battle as a win. The new target goes to every player hero and to enemy
  /// job-3 heroes.
  /// </summary>
  protected override void updateTeamTarget()
  {
    if (curTeamTarget != null && curTeamTarget.curBattle[2] > 0 && !curTeamTarget.getCurStateName().Equals("DIE"))
    {
      return;
    }
    foreach (BattleHeroController enemyCtrl in enemyList)
    {
      if (enemyCtrl.curBattle[2] > 0 && !enemyCtrl.getCurStateName().Equals("DIE"))
      {
        curTeamTarget = enemyCtrl;
        break;
      }
    }
    if (curTeamTarget == null || curTeamTarget.curBattle[2] <= 0 || curTeamTarget.getCurStateName().Equals("DIE"))
    {
      finishBattle(true);
      return;
    }
    foreach (BattleHeroController heroCtrl in teamList)
    {
      heroCtrl.curTargetCtrl = curTeamTarget;
    }
    foreach (BattleHeroController heroCtrl in enemyTable[3])
    {
      heroCtrl.curTargetCtrl = curTeamTarget;
    }
  }

  /// <summary>
  /// Mirror of updateTeamTarget. No living player hero ends the battle as a loss, and the target
  /// goes to all enemies and player job-3 heroes.
  /// </summary>
  protected override void updateEnemyTarget()
  {
    if (curEnemyTarget != null && curEnemyTarget.curBattle[2] > 0 && !curEnemyTarget.getCurStateName().Equals("DIE"))
    {
      return;
    }
    foreach (BattleHeroController heroCtrl in teamList)
    {
      if (heroCtrl.curBattle[2] > 0 && !heroCtrl.getCurStateName().Equals("DIE"))
      {
        curEnemyTarget = heroCtrl;
        break;
      }
    }
    if (curEnemyTarget == null || curEnemyTarget.curBattle[2] <= 0 || curEnemyTarget.getCurStateName().Equals("DIE"))
    {
      finishBattle(false);
      return;
    }
    foreach (BattleHeroController heroCtrl in enemyList)
    {
      heroCtrl.curTargetCtrl = curEnemyTarget;
    }
    foreach (BattleHeroController heroCtrl in teamTable[3])
    {
      heroCtrl.curTargetCtrl = curEnemyTarget;
    }
  }

  /// <summary>
  /// One roll per attack against bubbleOdds, with no job bonus. For an enemy hit with queue
  /// [2,1,3], enemySkillPoint[1] rises and the queue becomes [1,3,2].
  /// </summary>
  public override void heroAttack(BattleHeroController attacker)
  {
    if (attacker == null)
    {
      return;
    }
    float rand = UnityEngine.Random.Range(0, 1f);
    if (attacker.isEnemy)
    {
      if (rand < bubbleOdds)
      {
        enemySkillPoint[enemyBubbleList.First.Value - 1]++;
        enemyBubbleList.AddLast(enemyBubbleList.First.Value);
        enemyBubbleList.RemoveFirst();
      }
    }
    else
    {
      if (rand < bubbleOdds)
      {
        emitBubble(bubbleList.First.Value);
        bubbleList.AddLast(bubbleList.First.Value);
        bubbleList.RemoveFirst();
      }
    }
  }

  public override bool autoFireSkill(BattleHeroController heroCtrl)
  {
    if (!isAuto)
    {
      return false;
    }
    if (heroCtrl.isEnemy)
    {
      // Spends the job's points, clamped between 1 and ExpendBubble. With 4 points and a cost of
      // 3, 3 are spent and 1 is left. isCD blocks reuse until cleared elsewhere.
      if (!heroCtrl.isCD && enemySkillPoint[heroCtrl.spec.Job - 1] > 0)
      {
        ISkill skillSpec = heroCtrl.spec.ActiveSkill.getSpecItem<ISkill>();
        int estimate = Mathf.Clamp(enemySkillPoint[heroCtrl.spec.Job - 1], 1, skillSpec.ExpendBubble);
        Dictionary<string, object> paramDict = State.createParam();
        paramDict.Add("consumeSkillPoint", estimate);
        heroCtrl.pushState("SKILL", paramDict);
        heroCtrl.isCD = true;
        enemySkillPoint[heroCtrl.spec.Job - 1] -= estimate;
        return true;
      }
      return false;
    }
    else
    {
      return base.autoFireSkill(heroCtrl);
    }
  }
}
