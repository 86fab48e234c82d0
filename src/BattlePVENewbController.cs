/*
 * Runs the scripted tutorial PVE battle, which needs no player save data. initBattle skips the
 * ready screen, seeds five bubbles of each type 1–3, starts the fight at once and forces auto
 * mode. setupTeamList builds each hero only from its spec: equipment, level 1 and fixed buff
 * lists. It places heroes by job and orders teamList job 1, then 3, then 2. setupEnemyList loads
 * monsters like the main PVE controller but only ever shows the first one.
 */
using UnityEngine;
using System.Collections.Generic;

using com.model.bean.game.spec;
using com.model.thrift.game;

using FennoDex.Application;
using FennoDex.Util;
using FennoDex.StateMachine;
using LitJson;

public class BattlePVENewbController : BattlePVEController
{
  protected override void initBattle()
  {
    base.initBattle();
    battleUIScript.hideReady();
    insertBubble(1, 5);
    insertBubble(2, 5);
    insertBubble(3, 5);
    startBattle();
    isAuto = true;
    // The limit timer label shows a placeholder instead of a countdown.
    battleUIScript.limitTiming.text = "- -";
  }

  /// <summary>
  /// teamTable has only keys 1–3, so a hero whose spec Job is outside that range throws
  /// KeyNotFoundException at lookup.
  /// </summary>
  protected override void setupTeamList()
  {
    teamList = new List<BattleHeroController>();
    teamTable = new Dictionary<int, List<BattleHeroController>>();
    for (int i = 1; i <= 3; i++)
    {
      teamTable.Add(i, new List<BattleHeroController>());
    }
    List<DHero> team = sceneParam["BattleTeam"] as List<DHero>;
    foreach (DHero heroInTeam in team)
    {
      IHero heroSpec = heroInTeam.RefId.getSpecItem<IHero>();
      // Equipment is rebuilt from the spec list, dropping "null" entries. Id_I is set to RefId
      // because these heroes have no saved instance id.
      heroInTeam.Equip = new List<DEquip>();
      foreach (string item in heroSpec.Equip)
      {
        if (!item.Equals("null"))
        {
          DEquip equip = new DEquip();
          equip.RefId = item;
          heroInTeam.Equip.Add(equip);
        }
      }
      heroInTeam.Id_I = heroInTeam.RefId;
      heroInTeam.Star = heroSpec.Star;
      heroInTeam.Level = 1;
      heroInTeam.AwakenSkillOpenLv = new List<int>();
      heroInTeam.BattleBuff = new List<double>();
      heroInTeam.ElementBuff = new List<int>();
      heroInTeam.ExtendBuff = new List<double>();
      // BattleBuff gets one 12000 entry per spec battle property, ElementBuff five zeros, and
      // ExtendBuff one zero per extend property, so calculateProperty has a full list for each.
      for (int i = 0; i < heroSpec.BattleProperty.Length; i++)
      {
        heroInTeam.BattleBuff.Add(12000);
      }
      for (int i = 0; i < 5; i++)
      {
        heroInTeam.ElementBuff.Add(0);
      }
      for (int i = 0; i < heroSpec.ExtendProperty.Length; i++)
      {
        heroInTeam.ExtendBuff.Add(0);
      }
      GameObject heroObj = Instantiate(roleRoot) as GameObject;
      BattleHeroController heroCtrl = heroObj.GetComponent<BattleHeroController>();
      // idx is the hero's 1-based place within its job and names the anchor child. For example,
      // the second job-3 hero goes to child "2" of teamAnchors[2].
      int idx = teamTable[heroSpec.Job].Count + 1;
      Transform teamAnchorInPosition = teamAnchors[heroSpec.Job - 1].FindChild(idx.ToString());
      heroObj.initGameObject(teamAnchorInPosition, heroInTeam.RefId);
      heroCtrl.index = idx;
      heroCtrl.refCameraTrans = cameraTrans;
      heroCtrl.ctrlRoot = this;
      heroCtrl.setData(heroInTeam);
      heroCtrl.turnRight();
      heroCtrl.pushState("NORMAL");
      heroCtrl.calculateProperty();
      heroCtrl.beAttackedEvent += teamBeHit;
      heroCtrl.beKilledEvent += updateEnemyTarget;
      heroCtrl.transform.position = startAnchor.position;
      heroCtrl.generateHeadTexture();
      teamTable[heroSpec.Job].Add(heroCtrl);
    }
    // Fill order is job 1, then 3, then 2, which decides iteration order everywhere teamList is
    // scanned.
    foreach (BattleHeroController heroCtrl in teamTable[1])
    {
      teamList.Add(heroCtrl);
    }
    foreach (BattleHeroController heroCtrl in teamTable[3])
    {
      teamList.Add(heroCtrl);
    }
    foreach (BattleHeroController heroCtrl in teamTable[2])
    {
      teamList.Add(heroCtrl);
    }
  }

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
        enemyCtrl.beAttackedEvent += enemyBeHit;
        enemyCtrl.beKilledEvent += updateTeamTarget;
        enemyList.Add(enemyCtrl);
        enemyObj.SetActive(false);
        if (i == 0)
        {
          JsonData valueMap = FennoDexApplication.Instance.Config["string"] as JsonData;
          battleUIScript.monstername.text = JsonUtil.getString("ui.monster.name." + mCharSpec.Id);
        }
      }
    }
    // Only the first monster is shown. An empty enemy list throws here.
    enemyList[0].gameObject.SetActive(true);
  }
}
