/*
 * Builds the two sides of a king-season PVP battle and runs its auto-skill, click, surrender and
 * start logic. setupTeamList and setupEnemyList each clone roleRoot once per DHero in sceneParam
 * and sort the clones into per-job tables. They then add one kingdom unit cloned from kingdomRoot
 * and place every unit at a numbered anchor. Both sides end up in teamList and enemyList, which
 * surrender and startBattle later walk to push states onto every unit.
 */
using UnityEngine;
using com.model.bean.game.spec;
using com.model.thrift.game;
using System.Collections.Generic;
using com.model.thrift.game;
using FennoDex.Application;
using FennoDex.Log;
using FennoDex.StateMachine;
using FennoDex.Event;
using System.Linq;
using FennoDex.Resource;
using FennoDex.Util;

public class BattlePVPKingSeasonController : BattlePVPController
{
    /// <summary>
    /// Prefab cloned once per side for the kingdom unit; its BattleKingSeasonController component
    /// is wired like a hero.
    /// </summary>
    public Object kingdomRoot;

    /// <summary>
    /// The table keys 1 to 3 are hero Job values and must exist before the loop, because
    /// teamTable[refHero.Job] uses the indexer and throws for any other job.
    /// </summary>
    protected override void setupTeamList()
    {
        teamList = new List<BattleHeroController>();
        teamTable = new Dictionary<int, List<BattleHeroController>>();
        teamTable.Add(1, new List<BattleHeroController>());
        teamTable.Add(2, new List<BattleHeroController>());
        teamTable.Add(3, new List<BattleHeroController>());
        // Each DHero here yields one roleRoot clone that faces right and is set to NORMAL, with
        // its properties and head texture computed before placement.
        var battleTeam = sceneParam ["BattleTeam"] as List<DHero>;
        for (int i = 0; i < battleTeam.Count; i++) {
            var curHero = battleTeam [i];
            var refHero = FennoDexApplication.getSpecItem<IHero> (curHero.RefId);
            var go = UnityEngine.Object.Instantiate (roleRoot) as GameObject;
            var heroCtrl = go.GetComponent<BattleHeroController> ();
            heroCtrl.isEnemy = false;
            heroCtrl.refCameraTrans = cameraTrans;
            heroCtrl.ctrlRoot = this;
            heroCtrl.setData (curHero);
            heroCtrl.turnRight ();
            heroCtrl.pushState ("NORMAL");
            heroCtrl.calculateProperty ();
            heroCtrl.generateHeadTexture ();
            // Hits on own units go to enemyBeHit and deaths go to updateEnemyTarget; the enemy
            // side wires deaths to updateTeamTarget instead.
            heroCtrl.beAttackedEvent += enemyBeHit;
            heroCtrl.beKilledEvent += updateEnemyTarget;
            teamTable [refHero.Job].Add (heroCtrl);
        }
        if (battleTeam.Count >= 0) {
            // The kingdom comes from the application-wide DKingdom variable and always sits at
            // anchor m-6 of the first anchor group, ahead of the job loops.
            var king = FennoDexApplication.Instance.Variables ["DKingdom"] as DKingdom;
            var go = UnityEngine.Object.Instantiate (kingdomRoot) as GameObject;
            var anchor = teamAnchors [0].FindChild ("m-" + 6);
            go.initGameObject (anchor, "kingdom");
            var ctrl = go.GetComponent<BattleKingSeasonController> ();
            ctrl.isEnemy = false;
            ctrl.refCameraTrans = cameraTrans;
            ctrl.ctrlRoot = this;
            ctrl.setData (king);
            ctrl.turnRight ();
            ctrl.pushState ("NORMAL");
            ctrl.beAttackedEvent += enemyBeHit;
            ctrl.beKilledEvent += updateEnemyTarget;
            // Added after every hero, so the kingdom is the last entry of teamTable[1]; it is
            // already in teamList, which is why the next loop stops one short.
            teamTable [1].Add (ctrl);
            teamList.Add (ctrl);
        }
        // Places job-1 heroes at m-1, m-2 and so on; with two job-1 heroes plus the kingdom, Count
        // is 3 and only indexes 0 and 1 are placed, at m-1 and m-2.
        for (int i = 0; i < teamTable[1].Count - 1; i++) {
            var monster = teamTable [1] [i];
            var anchor = teamAnchors [0].FindChild ("m-" + (i + 1));
            monster.gameObject.initGameObject (anchor, monster.data.RefId);
            teamList.Add (monster);
        }
        // Job-3 units take r-1 upward in the second anchor group.
        for (int i = 0; i < teamTable[3].Count; i++) {
            var range = teamTable [3] [i];
            var anchor = teamAnchors [1].FindChild ("r-" + (i + 1));
            range.gameObject.initGameObject (anchor, range.data.RefId);
            teamList.Add (range);
        }
        for (int i = 0; i < teamTable[2].Count; i++) {
            var wize = teamTable [2] [i];
            // Job-2 units continue numbering after job 3: with two job-3 units, the first job-2
            // unit goes to r-3.
            var anchor = teamAnchors [1].FindChild ("r-" + (i + 1 + teamTable [3].Count));
            wize.gameObject.initGameObject (anchor, wize.data.RefId);
            teamList.Add (wize);
        }
    }

    /// <summary>
    /// Mirrors setupTeamList for BattleEnemy, but units are flagged as enemies and turn left, and
    /// no head texture is generated. The kingdom comes from EnemyKingdom and is placed in
    /// enemyAnchors.
    /// </summary>
    protected override void setupEnemyList()
    {
        enemyList = new List<RoleController>();
        enemyTable = new Dictionary<int, List<BattleHeroController>>();
        enemyTable.Add(1, new List<BattleHeroController>());
        enemyTable.Add(2, new List<BattleHeroController>());
        enemyTable.Add(3, new List<BattleHeroController>());
        var battleteam = sceneParam ["BattleEnemy"] as List<DHero>;
        for (int i = 0; i < battleteam.Count; i++) {
            var hero = battleteam [i];
            var refHero = FennoDexApplication.getSpecItem<IHero> (hero.RefId);
            var go = UnityEngine.Object.Instantiate (roleRoot) as GameObject;
            var heroCtrl = go.GetComponent<BattleHeroController> ();
            heroCtrl.isEnemy = true;
            heroCtrl.refCameraTrans = cameraTrans;
            heroCtrl.ctrlRoot = this;
            heroCtrl.setData (hero);
            heroCtrl.turnLeft ();
            heroCtrl.pushState ("NORMAL");
            heroCtrl.calculateProperty ();
            heroCtrl.beAttackedEvent += enemyBeHit;
            heroCtrl.beKilledEvent += updateTeamTarget;
            enemyTable [refHero.Job].Add (heroCtrl);
        }
        if (battleteam.Count >= 0) {
            var king = FennoDexApplication.Instance.Variables ["EnemyKingdom"];
            var go = UnityEngine.Object.Instantiate (kingdomRoot) as GameObject;
            var anchor = enemyAnchors [0].FindChild ("m-" + 6);
            go.initGameObject (anchor, "kingdom");
            var ctrl = go.GetComponent<BattleKingSeasonController> ();
            ctrl.isEnemy = true;
            ctrl.refCameraTrans = cameraTrans;
            ctrl.ctrlRoot = this;
            ctrl.setData (king);
            ctrl.pushState ("NORMAL");
            ctrl.beAttackedEvent += enemyBeHit;
            ctrl.beKilledEvent += updateTeamTarget;
            enemyTable [1].Add (ctrl);
            enemyList.Add (ctrl);
        }

        // Skips the last job-1 entry for the same reason as the team side: it is the kingdom
        // already placed at m-6 and already in enemyList.
        for (int i = 0; i < enemyTable[1].Count - 1; i++) {
            var monster = enemyTable [1] [i];
            var anchor = enemyAnchors [0].FindChild ("m-" + (i + 1));
            monster.gameObject.initGameObject (anchor, monster.data.RefId);
            enemyList.Add (monster);
        }
        for (int i = 0; i < enemyTable[3].Count; i++) {
            var range = enemyTable [3] [i];
            var anchor = enemyAnchors [1].FindChild ("r-" + (i + 1));
            range.gameObject.initGameObject (anchor, range.data.RefId);
            enemyList.Add (range);
        }
        for (int i = 0; i < enemyTable[2].Count; i++) {
            var wize = enemyTable [2] [i];
            var anchor = enemyAnchors [1].FindChild ("r-" + (i + 1 + enemyTable [3].Count));
            wize.gameObject.initGameObject (anchor, wize.data.RefId);
            enemyList.Add (wize);
        }
    }

    /// <summary>
    /// Returns true only when auto mode is on, the hero is off cooldown, its job has bubbles and it
    /// has data. It then pushes SKILL, sets isCD and deducts the spent bubbles.
    /// </summary>
    public override bool autoFireSkill(BattleHeroController heroCtrl)
    {
        if (!isAuto) {
            return false;
        }
        if (!heroCtrl.isCD && bubbleOnSkill [heroCtrl.spec.Job] > 0) {
            if (heroCtrl.data != null) {
                var skillSpec = FennoDexApplication.getSpecItem<ISkill> (heroCtrl.spec.ActiveSkill);
                // Spends at least one bubble and at most the skill's ExpendBubble: with 5 bubbles
                // and ExpendBubble 3 it spends 3 and leaves 2, and with 2 bubbles it spends 2.
                int consumePonint = Mathf.Clamp (bubbleOnSkill [heroCtrl.spec.Job], 1, skillSpec.ExpendBubble);
                var param = State.createParam ();
                param.Add ("consumeSkillPoint", consumePonint);
                heroCtrl.pushState ("SKILL", param);
                // Marks the hero as cooling down so this method refuses it until isCD is cleared
                // again.
                heroCtrl.isCD = true;
                bubbleOnSkill [heroCtrl.spec.Job] -= consumePonint;
                return true;
            }
        }
        return false;
    }

    /// <summary>
    /// Unity calls this every frame; a mouse-down hit is dispatched by tag to the bubble or chest
    /// controller, and other tags are ignored.
    /// </summary>
    private void Update()
    {
        GameObject hitObj;
        if (checkMouseDown (cameraInst.unityCamera, out hitObj)) {
            var tag = hitObj.tag;
            if (tag.Equals ("bubble")) {
                //Baubble
                var btCtrl = hitObj.GetComponent<BubbleController> ();
                btCtrl.onClick ();
            } else if (tag.Equals ("chest")) {
                //chest
                var cstCtrl = hitObj.GetComponent<BattleChestController> ();
                cstCtrl.onClick ();
            }
        }
    }

    /// <summary>
    /// Stops the battle, sets surviving own units back to NORMAL and surviving enemies to Victory,
    /// then raises Game.CombatFailed with a delay of 1.
    /// </summary>
    public void surrender()
    {
        isStarted = false;
        foreach (var hc in teamList) {
            // A unit counts as surviving when curBattle[2] is above zero and its current state is
            // not DIE; the state stack is cleared before the new state is pushed.
            if (hc.curBattle [2] > 0 && !hc.getCurStateName ().Equals ("DIE")) {
                hc.clearState ();
                hc.pushState ("NORMAL");
            }
        }
        // The foreach casts each RoleController to BattleHeroController, so any element of another
        // type would throw an InvalidCastException.
        foreach (BattleHeroController einfo in enemyList) {
            if (einfo.curBattle [2] > 0 && !einfo.getCurStateName ().Equals ("DIE")) {
                einfo.clearState ();
                einfo.pushState ("Victory");
            }
        }
        var evt = LuaUtil.createGameEvent ("Game.CombatFailed");
        evt.Param.Add ("delay", 1);
        EventManager.Instance.pushEventAndExcute (evt, gameObject);
    }

    /// <summary>
    /// After the base start, every unit on both sides, including the kingdoms, is pushed into
    /// ATTACK.
    /// </summary>
    public override void startBattle()
    {
        base.startBattle ();
        foreach (var hc in teamList) {
            hc.pushState ("ATTACK");
        }
        foreach (BattleHeroController einfo in enemyList) {
            einfo.pushState ("ATTACK");
        }
    }
}
