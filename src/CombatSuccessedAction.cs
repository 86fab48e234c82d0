/*
 * Finishes a won battle. It snapshots the player's team, experience and level, and the remaining
 * HP and MP of each team hero, before anything is updated. It then reports the victory to the
 * server with a request shaped for the current battle type. When the matching response arrives,
 * its handler refreshes the cached player data in the application variables and opens the result
 * screen. Every finish method shows the waiting indicator after posting, and each handler hides it
 * on every path it takes. The pre-battle snapshot fields are filled in `handleInvoke` before
 * dispatch, and both the requests and the success screens read them.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;
using FennoDex.Action;
using FennoDex.Event;
using FennoDex.Util;
using FennoDex.Application;
using com.message.thrift.battle;
using com.model.bean.game.spec;
using FennoDex.UI;
using com.model.thrift.game;
using FennoDex.Network.Http;
using FennoDex.Network.Http.Request;
using com.message.thrift.city;

/// <summary>
/// Timed action run on battle victory; instance fields hold the pre-battle snapshot that the later
/// response handlers read.
/// </summary>
public class CombatSuccessedAction : TimingAction
{
	/// <summary>
	/// Controller of the finished battle, taken from the "BattleRoot" object in `handleInvoke`. The
	/// finish methods read battle type, enemies and scene parameters from it, and some handlers use
	/// it too.
	/// </summary>
	BattleController battleCtrl = null;
	/// <summary>
	/// Hero ids of the selected team, appended in the key order of the "team" dictionary.
	/// </summary>
	List<string> teamList = new List<string>();
	/// <summary>
	/// Position key to the hero's `DHero` as found in "HeroList" before any response updates it.
	/// The success screen receives it as "PreTeamList" to compare against post-battle data.
	/// </summary>
	Dictionary<string, DHero> preTeamList = new Dictionary<string, DHero>();
	/// <summary>
	/// Player experience and level captured before the battle is reported, passed to the success
	/// screen as "PrePlayerExp" and "PrePlayerLevel".
	/// </summary>
	double prePlayerExp = 0;
	int prePlayerLevel = 0;
	/// <summary>
	/// Hero id to remaining HP and MP ratios, built by `getTeamHpAndMpPercent`. They are null until
	/// `handleInvoke` runs, and several finish methods send them unchanged.
	/// </summary>
	Dictionary<string, double> teamHpMap = null;
	Dictionary<string, double> teamMpMap = null;

    public CombatSuccessedAction()
        : base()
    {
    }

    /// <summary>
    /// Only defers to the base action; the victory work is done in `handleInvoke`.
    /// </summary>
    public override void execute(IEvent e)
    {
        base.execute(e);
    }

    /// <summary>
    /// Captures the pre-battle state, then sends one request chosen by battle type. The order
    /// matters because the finish methods read `battleCtrl`, `teamHpMap` and `teamMpMap`. If the
    /// battle type has no case, nothing is sent and the waiting indicator is not shown.
    /// </summary>
    protected override void handleInvoke()
    {
        AudioManager.instance.stopMusic();
        // "BattleRoot" must hold a GameObject carrying a `BattleController`; otherwise the `as`
        // casts give null and the next call throws.
        GameObject battleRoot = FennoDexApplication.Instance.Variables["BattleRoot"] as GameObject;
        battleCtrl = battleRoot.GetComponent<BattleController>();        

        IList heroList = FennoDexApplication.Instance.Variables["HeroList"] as IList;

        AudioManager.instance.stopMusic();

        // The "team" variable is optional. Without it, `preTeamList` stays empty and
        // "BattleHeroList" is left as it was.
        if (FennoDexApplication.Instance.Variables.ContainsKey("team"))
        {
            Dictionary<string, string> team = FennoDexApplication.Instance.Variables["team"] as Dictionary<string, string>;

            List<DHero> dHeroList = new List<DHero>();

            foreach (string posIdx in team.Keys)
            {
                string heroId = team[posIdx];
                teamList.Add(heroId);

                // Looks up the hero whose "Id_I" equals the team entry; the result is added even
                // if it is null.
                DHero dHero = LuaUtil.getValueWithIdFromList(heroList, "Id_I", heroId) as DHero;
                LuaUtil.setValueWithStringKeyToDictionary(preTeamList, posIdx, dHero);
                dHeroList.Add(dHero);
            }
            // Publishes the team's `DHero` objects, in team key order, under "BattleHeroList".
            LuaUtil.setValueWithStringKeyToDictionary(FennoDexApplication.Instance.Variables, "BattleHeroList", dHeroList);
        }       
        
        //统计玩家经验
        DPlayerProfile cachedPlayerProfile = FennoDexApplication.Instance.Variables["DPlayerProfile"] as DPlayerProfile;
        prePlayerExp = cachedPlayerProfile.CurExp;
        prePlayerLevel = cachedPlayerProfile.Level_K;

        // Must run before the switch, since the world, wild and guild-battle requests read the
        // maps it builds.
        getTeamHpAndMpPercent();

        switch (battleCtrl.battleType)
        {
            case BattleType.BT_PVE_WORLD:
                battleWorldFinish();
                break;
            case BattleType.BT_PVE_KING:
                battleKingFinish();
                break;
            case BattleType.BT_PVP_ARENA:
                battlePVPFinish();
                break;
            case BattleType.BT_PVE_GUARDIAN:
                battleGuardianFinish();
                break;
            case BattleType.BT_PVE_WILD:
                battleWildFinish();
                break;
            case BattleType.BT_PVE_GUILDBATTLE_NPC:
                battleGuildCombatNpcFinish();
                break;
            case BattleType.BT_PVP_GUILDBATTLE_HERO:
                battleGuildCombatHerosFinish();
                break;
            case BattleType.BT_PVE_GUILDBATTLE_GUARDIAN:
                battleGuildCombatGuardianFinish();
                break;
            case BattleType.BT_PVP_KINGDOM_SEASON:
                battleKingseasonFinish();
                break;
            default:
                break;
        }

        // Base handling runs after the request for this battle type has been posted.
        base.handleInvoke();
    }

    /// <summary>
    /// Builds fresh HP and MP ratio maps keyed by hero id for the player's team. Each value is a
    /// current stat divided by the matching battle property: `curBattle[2]` over property 3 for HP
    /// and `curBattle[3]` over property 4 for MP. For example, 300 left of 1200 gives 0.25.
    /// `Dictionary.Add` throws if two team entries share an id.
    /// </summary>
    void getTeamHpAndMpPercent()
    {
        teamHpMap = new Dictionary<string, double>();
        teamMpMap = new Dictionary<string, double>();
        foreach (BattleHeroController hero in battleCtrl.teamList)
        {
            // King-season controllers are left out of both maps.
            if (hero is BattleKingSeasonController)
            {
                continue;
            }
            double hpPercent = hero.curBattle[2] / hero.getBattleProperty(3);
            teamHpMap.Add(hero.data.Id_I, hpPercent);

            double mpPercent = hero.curBattle[3] / hero.getBattleProperty(4);
            teamMpMap.Add(hero.data.Id_I, mpPercent);
        }
    }

    void battleWorldFinish()
    {
        // Spec id to total damage dealt to monsters of that spec; for example, two "m1" monsters
        // hit for 100 and 50 give {"m1": 150}.
        Dictionary<string, double> monsterHpMap = new Dictionary<string, double>();
        // Null entries in enemyList are skipped. Monsters that share a spec Id have their damage
        // added together.
        foreach (BattleMonsterController monster in battleCtrl.enemyList)
        {
            if (monster != null)
            {
                // The value sent for each spec id is the damage its monsters took.
                if (monsterHpMap.ContainsKey(monster.spec.Id))
                {
                    monsterHpMap[monster.spec.Id] += monster.damage;
                }
                else
                {
                    monsterHpMap.Add(monster.spec.Id, monster.damage);
                }
            }

        }
        // The scene parameter "BattleLevel" and the "DCity" variable both must be present, because
        // their ids are read with no null check.
        DLevel level = battleCtrl.sceneParam["BattleLevel"] as DLevel;
        DCity dcity= FennoDexApplication.Instance.Variables["DCity"] as DCity;

        // The request object supplies the message to fill; the handler is assigned before posting
        // so the response reaches `handleWorldMessage`.
        HttpRequest req = HttpRequest.createInstance(typeof(MFinishBattle));
        req.HandleMessage = handleWorldMessage;
        MFinishBattle mmsg = req.RequestData as MFinishBattle;
        mmsg.OpType = MFinishBattleConstants.COMBAT_SUCCESSED;
        mmsg.StartTime = battleCtrl.battleStartTime;
        mmsg.EndTime = battleCtrl.battleEndTime;
        mmsg.TeamHpMap = teamHpMap;
        mmsg.TeamMpMap = teamMpMap;
        mmsg.MonsterHpMap = monsterHpMap;
        mmsg.CityId = dcity.Id_I;
        mmsg.LevelId = level.Id_I;

        HttpTransport.Instance.post(req);
        UIManager.waiting.show();
    }

    /// <summary>
    /// Reports a kingdom competition win against the enemy kingdom stored in the application
    /// variables.
    /// </summary>
    void battleKingFinish()
    {
        HttpRequest req = HttpRequest.createInstance(typeof(MKingdomOperation));
        req.HandleMessage = handleKingMessage;
        MKingdomOperation mmsg = req.RequestData as MKingdomOperation;
        mmsg.OpType = MKingdomOperationConstants.COMPETITION_SUCCESS;

        DKingdom enemyDKingdom = FennoDexApplication.Instance.Variables["EnemyKingdom"] as DKingdom;
        mmsg.EnemyId = enemyDKingdom.Id_I;
        // "KingBattleDifficulty" must hold a boxed int; unboxing a null or another type throws.
        mmsg.Difficulty = (int)FennoDexApplication.Instance.Variables["KingBattleDifficulty"];

        HttpTransport.Instance.post(req);
        UIManager.waiting.show();
    }

    /// <summary>
    /// Reports an arena win, sending the enemy's arena record and the team list taken from the
    /// scene parameter "BattleTeam".
    /// </summary>
    void battlePVPFinish()
    {
        List<DHero> teamHeroList = battleCtrl.sceneParam["BattleTeam"] as List<DHero>;

        HttpRequest req = HttpRequest.createInstance(typeof(MArenaOperation));
        req.HandleMessage = handlePVPHttpMessage;
        MArenaOperation mmsg = req.RequestData as MArenaOperation;
        mmsg.OpType = MArenaOperationConstants.SUCCESS;

        DArena enemyDarena = FennoDexApplication.Instance.Variables["enemyArena"] as DArena;

        mmsg.ReArena = enemyDarena;
        mmsg.HeroList = teamHeroList;

        HttpTransport.Instance.post(req);
        UIManager.waiting.show();
    }

    /// <summary>
    /// Reports the damage done to the guardian, which must be the first enemy. The starting HP is
    /// the guardian's stored HP fraction times battle property 3; the damage is that minus its
    /// current `curBattle[2]`. For example, 0.5 × 1000 = 500 at the start, 200 left, so 300 is
    /// sent.
    /// </summary>
    void battleGuardianFinish()
    {
        BattleGuardianController ctrl = battleCtrl.enemyList[0] as BattleGuardianController;
        float maxHp = (float)(ctrl.dGuardian.CurHpPercent * ctrl.getBattleProperty(3));
        float curHp = ctrl.curBattle[2];
        float trainDamage = maxHp - curHp;

        HttpRequest req = HttpRequest.createInstance(typeof(MGuardianOperation));
        req.HandleMessage = handleGuardianHttpMessage;
        MGuardianOperation mmsg = req.RequestData as MGuardianOperation;
        mmsg.OpType = MGuardianOperationConstants.TRAIN_GUARDIAN;
        mmsg.GuardianId = ctrl.dGuardian.Id_I;
        mmsg.TrainDamage = trainDamage;

        HttpTransport.Instance.post(req);
        UIManager.waiting.show();
    }

    /// <summary>
    /// Reports a won wild-food level with the team's HP and MP ratios; 1 is the result value this
    /// class sends for victory.
    /// </summary>
    void battleWildFinish()
    {
        HttpRequest req = HttpRequest.createInstance(typeof(MFoodWildBattle));
        req.HandleMessage = handleWildMessage;
        MFoodWildBattle mmsg = req.RequestData as MFoodWildBattle;
        mmsg.OpType = MFoodWildBattleConstants.END_ONCE_LEVEL;
        mmsg.TeamHpMap = teamHpMap;
        mmsg.TeamMpMap = teamMpMap;
        mmsg.BattleResult = 1;

        HttpTransport.Instance.post(req);
        UIManager.waiting.show();
    }

    /// <summary>
    /// Reports a kingdom-season battle result of 1. The response handler treats a returned result
    /// of 3 as a season that is over.
    /// </summary>
    void battleKingseasonFinish()
    {
        HttpRequest req = HttpRequest.createInstance(typeof(MKingdomSeasonOperation));
        req.HandleMessage = handleKingSeasonHttpMessage;
        MKingdomSeasonOperation mmsg = req.RequestData as MKingdomSeasonOperation;
        mmsg.OpType = MKingdomSeasonOperationConstants.BATTLE_RESULT;
        mmsg.Result = 1;

        HttpTransport.Instance.post(req);
        UIManager.waiting.show();
    }

    /// <summary>
    /// Applies the arena response. It keeps the player's new arena record and merges and sorts the
    /// candidate opponents. It updates the profile, then raises a "Game.PopUI" event for the PVP
    /// success screen with an empty parameter map.
    /// </summary>
    void handlePVPHttpMessage(IRequest req)
    {
        MArenaOperation resp = MessageUtil.getResponseData(req) as MArenaOperation;
        if (resp.ReArena != null)
        {
            FennoDexApplication.Instance.Variables["selfArena"] = resp.ReArena;
        }
        
        // `TenArenaList` is expected to be non-null whenever `ReArenaList` is, because the extra
        // entries are appended to it.
        if (resp.ReArenaList != null)
        {
            foreach (DArena item in resp.ReArenaList)
            {
                resp.TenArenaList.Add(item);
            }
            // Sorts by `Ranking_K` from high to low, because `right` is compared to `left`; for
            // example, 3, 10, 7 become 10, 7, 3. The sorted list is stored as "RandEnemyList".
            resp.TenArenaList.Sort(new Comparison<DArena>(delegate(DArena left, DArena right)
            {
                return right.Ranking_K.CompareTo(left.Ranking_K);
            }));
            LuaUtil.setValueWithKeyToDictionary(FennoDexApplication.Instance.Variables, "RandEnemyList", resp.TenArenaList);
        }

        if (resp.ResPlayerProfile != null)
        {
            K0Util.instance.updatePlayerData(resp.ResPlayerProfile);
        }

        Dictionary<string, object> param = new Dictionary<string, object>();
        GameEvent eventPop = LuaUtil.createGameEvent("Game.PopUI");
        eventPop.Param.Add("uiName", "UIPVPCombatSuccess");
        eventPop.Param.Add("bundleName", "Battle");
        eventPop.Param.Add("param", param);
        EventManager.Instance.pushEvent(eventPop, FennoDexApplication.Instance.gameObject);
        
        // Extension data in the response is processed after the popup event has been pushed.
        K0Util.instance.checkMessageExtension(resp);

        UIManager.waiting.hide();
    }

    /// <summary>
    /// Applies the world-battle response and picks the result screen. An award in the response
    /// leads to the success screen with rewards and the pre-battle snapshot. Without an award, the
    /// lose screen is pushed. Cached profiles, hero, item and level lists are refreshed in between.
    /// </summary>
    void handleWorldMessage(IRequest req)
    {
        AudioManager.instance.stopSound(battleCtrl.gameObject);
        DLevel level = battleCtrl.sceneParam["BattleLevel"] as DLevel;

        // Reports completion of this level's RefId to the native statistics module before the
        // response is read.
        TELROLIX.Native.GameDataStatistics.onCompleted(level.RefId);
        MFinishBattle resp = MessageUtil.getResponseData(req) as MFinishBattle;
        Dictionary<string, object> param = new Dictionary<string, object>();

        if (resp.Award != null)
        {
            // Only the first resource entry is shown, under "gold"; it is omitted when the list is
            // null or empty.
            if (resp.Award.Res != null && resp.Award.Res.Count > 0)
            {
                param.Add("gold", resp.Award.Res[0]);
            }
            param.Add("kexp", resp.Award.KingExp);
            param.Add("itemIdList", resp.Award.AwardIdList);

            K0Util.instance.updatePlayerData(resp.Award.BagProfile);
            K0Util.instance.updatePlayerData(resp.Award.PlayerProfile);
            // `ResHeroList` is applied here and again in the null-checked block below, so a
            // present list is written twice.
            K0Util.instance.updatePlayerDataList("HeroList", resp.ResHeroList);
            K0Util.instance.updatePlayerDataList("HeroBagList", resp.Award.BagHeroList);
            K0Util.instance.updatePlayerDataList("HeroChipList", resp.Award.HeroChipList);
            K0Util.instance.updatePlayerDataList("EquipList", resp.Award.EquipList); 
            K0Util.instance.updatePlayerDataList("EquipChipList", resp.Award.EquipChipList);
            K0Util.instance.updatePlayerDataList("GemList", resp.Award.GemList);
            K0Util.instance.updatePlayerDataList("MedicaList", resp.Award.MedicaList);
            K0Util.instance.updatePlayerDataList("PropList", resp.Award.PropList);
        }

        if (resp.CityProfile != null)
        {
            K0Util.instance.updatePlayerData(resp.CityProfile);
        }
        
        if (resp.ResPlayerProfile != null)
        {
            K0Util.instance.updatePlayerData(resp.ResPlayerProfile);
        }

        if (resp.ResSkyLevel != null)
        {
            K0Util.instance.updatePlayerData("SkyLevelList", resp.ResSkyLevel);
        }
        
        if (resp.ResHeroList != null)
        {
            K0Util.instance.updatePlayerDataList("HeroList", resp.ResHeroList);
        }

        if (resp.ResLevelList != null)
        {
            K0Util.instance.updatePlayerDataList("WorldLevelList", resp.ResLevelList);
            // For each returned level with spec difficulty 1 that has never been finished, its
            // spec id is written as "NextUnlockedLevel". Each match overwrites the last, so the
            // final qualifying entry in list order wins.
            foreach (DLevel playerLevel in resp.ResLevelList)
            {
                ILevel specLevel = FennoDexApplication.getSpecItem<ILevel>(playerLevel.RefId);
                if (specLevel.Difficulty == 1 && playerLevel.FinishTimes == 0)
                {
                    LuaUtil.setValueWithStringKeyToDictionary(FennoDexApplication.Instance.Variables, "NextUnlockedLevel", specLevel.Id);
                }
            }
        }
        
        if (resp.ResDungeon != null)
        {
            K0Util.instance.updatePlayerData("DungeonList", resp.ResDungeon);
        }

        K0Util.instance.checkMessageExtension(resp);

        // The award presence, not a result code, decides between "UICombatSuccess" and
        // "UICombatLose".
        if (resp.Award != null)
        {
            // 统计经验
            param.Add("PreTeamList", preTeamList);
            param.Add("PrePlayerExp", prePlayerExp);
            param.Add("PrePlayerLevel", prePlayerLevel);

            UIManager.pushUI("Battle", "UICombatSuccess", param, null);
        }
        else
        {
            UIManager.pushUI("Battle", "UICombatLose", null, null); 
        }

        UIManager.waiting.hide();
    }

    /// <summary>
    /// Applies the kingdom-battle response. It updates the kingdom and profile, stores a re-sorted
    /// enemy list, and raises a "Game.PopUI" event for the king success screen with no parameter
    /// map.
    /// </summary>
    void handleKingMessage(IRequest req)
    {
        GameObject battleRoot = FennoDexApplication.Instance.Variables["BattleRoot"] as GameObject;

        MKingdomOperation resp = MessageUtil.getResponseData(req) as MKingdomOperation;
        if (resp.ResKingdom != null)
        {
            K0Util.instance.updatePlayerData(resp.ResKingdom);
        }

        if (resp.ResPlayerProfile != null)
        {
            K0Util.instance.updatePlayerData(resp.ResPlayerProfile);
        }

        if (resp.ResEnemyKings != null)
        {
            List<DKingdom> dkingdomList = resp.ResEnemyKings;
            // Sorts the response's own list in place by `KingFighting`, from low to high.
            dkingdomList.Sort(delegate(DKingdom left, DKingdom right)
            {
                return left.KingFighting.CompareTo(right.KingFighting);
            });
            LuaUtil.setValueWithStringKeyToDictionary(FennoDexApplication.Instance.Variables, "RandEnemyKings", dkingdomList);
            // The VIP level list is stored only when enemy kingdoms are returned, so it is
            // refreshed together with "RandEnemyKings".
            LuaUtil.setValueWithStringKeyToDictionary(FennoDexApplication.Instance.Variables, "RandEnemyVips", resp.ResVipLvList);
        }

        K0Util.instance.checkMessageExtension(resp);

        GameEvent eventPop = LuaUtil.createGameEvent("Game.PopUI");
        eventPop.Param.Add("uiName", "UIKingCombatSuccess");
        eventPop.Param.Add("bundleName", "Battle");
        EventManager.Instance.pushEvent(eventPop, FennoDexApplication.Instance.gameObject);

        UIManager.waiting.hide();
    }

    /// <summary>
    /// Applies the guardian training response. If the server flags the player as not a guild
    /// member, no data is applied; a confirm dialog sends the player home instead. Otherwise cached
    /// data is updated and the guardian success screen opens with kill, level-up and guardian data.
    /// </summary>
    void handleGuardianHttpMessage(IRequest req)
    {
        MGuardianOperation resp = MessageUtil.getResponseData(req) as MGuardianOperation;

        if (resp.InvaildGuild == 1) //非法操作
        {
            // The waiting indicator is hidden before the early return, since the normal hide at
            // the end is skipped.
            UIManager.waiting.hide();

            UIManager.Instance.popConfirmDlg("ui.guild.notmember", delegate()
            {
                FennoDexApplication.switchScene("home", null);
            }, null, "CommonConfirm");

            return;
        }

        if (resp.ResPlayerProfile != null)
        {
            K0Util.instance.updatePlayerData(resp.ResPlayerProfile);
        }

        if (resp.ResVipData != null)
        {
            K0Util.instance.updatePlayerData(resp.ResVipData);
        }

        if (resp.ResGuildMember != null)
        {
            K0Util.instance.updatePlayerData(resp.ResGuildMember);
        }

        if (resp.ResGuardian != null)
        {
            K0Util.instance.updatePlayerData("GuardianList", resp.ResGuardian);
        }

        K0Util.instance.checkMessageExtension(resp);

        Dictionary<string, object> param = new Dictionary<string, object>();

        param.Add("isKilled", resp.IsKilled);
        param.Add("isLevelUp", resp.IsLevelUp);
        param.Add("guardian", resp.ResGuardian);

        UIManager.pushUI("Battle", "UIShsCombatSuccess", param, null);
        UIManager.waiting.hide();
    }

    /// <summary>
    /// Applies the wild-battle response and always opens the success screen. Its item ids come from
    /// the newest wild award entry in the returned food city. The pre-battle snapshot is passed
    /// along for the experience display.
    /// </summary>
    void handleWildMessage(IRequest req)
    {
        AudioManager.instance.stopSound(battleCtrl.gameObject);
        MFoodWildBattle resp = MessageUtil.getResponseData(req) as MFoodWildBattle;

        if (resp.Award != null)
        {           
            K0Util.instance.updatePlayerData(resp.Award.BagProfile);
            K0Util.instance.updatePlayerData(resp.Award.PlayerProfile);
            K0Util.instance.updatePlayerDataList("HeroList", resp.ResHeroList);
            K0Util.instance.updatePlayerDataList("HeroBagList", resp.Award.BagHeroList);
            K0Util.instance.updatePlayerDataList("HeroChipList", resp.Award.HeroChipList);
            K0Util.instance.updatePlayerDataList("EquipList", resp.Award.EquipList);
            K0Util.instance.updatePlayerDataList("EquipChipList", resp.Award.EquipChipList);
            K0Util.instance.updatePlayerDataList("GemList", resp.Award.GemList);
            K0Util.instance.updatePlayerDataList("MedicaList", resp.Award.MedicaList);
            K0Util.instance.updatePlayerDataList("PropList", resp.Award.PropList);
        }
        // Applied with no null check, after the award block may already have applied the same
        // list.
        K0Util.instance.updatePlayerDataList("HeroList", resp.ResHeroList);
        K0Util.instance.updatePlayerData(resp.ResFoodCity);

        K0Util.instance.checkMessageExtension(resp);

        Dictionary<string, object> param = new Dictionary<string, object>();

        // Uses the last `WildAwardList` entry, split on commas: "a,b" gives ["a", "b"].
        // `ResFoodCity` must be non-null and the list non-empty, because index -1 throws.
        string[] strItemArray = resp.ResFoodCity.WildAwardList[resp.ResFoodCity.WildAwardList.Count - 1].Split(new char[] { ',' });
        List<string> itemIdList = new List<string>();
        itemIdList.AddRange(strItemArray);

        param.Add("itemIdList", itemIdList);
        // 统计经验
        param.Add("PreTeamList", preTeamList);
        param.Add("PrePlayerExp", prePlayerExp);
        param.Add("PrePlayerLevel", prePlayerLevel);

        UIManager.pushUI("Battle", "UICombatSuccess", param, null);

        // A `WildState` of 1 adds the exploration-win dialog on top of the pushed success screen.
        if (resp.WildState == 1)
        {
            UIManager.Instance.popConfirmDlg("ui.explore.win", null, null, "CommonConfirm");
        }

        UIManager.waiting.hide();
    }

    /// <summary>
    /// Reports a guild-battle win over an NPC strong point. The first enemy must be a
    /// `MonsterController`, whose damage is sent together with the selected point and the team
    /// ratios.
    /// </summary>
    void battleGuildCombatNpcFinish()
    {
        MonsterController  monster = battleCtrl.enemyList[0] as MonsterController;
        DGuildBattleStrongPoint sPoint = FennoDexApplication.Instance.Variables["selectPoint"] as DGuildBattleStrongPoint;

        HttpRequest req = HttpRequest.createInstance(typeof(MGuildBattleOperation));
        req.HandleMessage = handleGuildBattleHttpMessage;
        MGuildBattleOperation mmsg = req.RequestData as MGuildBattleOperation;
        mmsg.OpType = MGuildBattleOperationConstants.COMPETITION_RES_RESULT;
        mmsg.PointRefId = sPoint.RefId;
        mmsg.TeamHpMap = teamHpMap;
        mmsg.TeamMpMap = teamMpMap;
        mmsg.Damage = monster.damage;
        mmsg.Result = 1;

        HttpTransport.Instance.post(req);
        UIManager.waiting.show();
    }
    /// <summary>
    /// Reports a guild-battle win over enemy heroes. Besides the player's team ratios, it sends for
    /// each enemy hero the damage taken over property 3 and the MP spent over property 4. For
    /// example, 400 damage against 1000 gives 0.4. These are used ratios, not the remaining ratios
    /// used for the player's own team.
    /// </summary>
    void battleGuildCombatHerosFinish()
    {
        Dictionary<string, double> enemyTeamHpMap = new Dictionary<string, double>();
        Dictionary<string, double> enemyTeamMpMap = new Dictionary<string, double>();
        // The typed `foreach` casts every enemy to `BattleHeroController`; an enemy of another
        // type throws, and duplicate hero ids make `Add` throw.
        foreach (BattleHeroController ctrl in battleCtrl.enemyList)
        {
            double damagePercent = ctrl.damage / ctrl.getBattleProperty(3);
            enemyTeamHpMap.Add(ctrl.data.Id_I, damagePercent);

            double mpPercent = ctrl.consumMp / ctrl.getBattleProperty(4);
            enemyTeamMpMap.Add(ctrl.data.Id_I, mpPercent);
        }
        DGuildBattleStrongPoint sPoint = FennoDexApplication.Instance.Variables["selectPoint"] as DGuildBattleStrongPoint;

        HttpRequest req = HttpRequest.createInstance(typeof(MGuildBattleOperation));
        req.HandleMessage = handleGuildBattleHttpMessage;
        MGuildBattleOperation mmsg = req.RequestData as MGuildBattleOperation;
        mmsg.OpType = MGuildBattleOperationConstants.COMPETITION_RES_RESULT;
        mmsg.PointRefId = sPoint.RefId;
        mmsg.TeamHpMap = teamHpMap;
        mmsg.TeamMpMap = teamMpMap;
        mmsg.EnemyTeamHpMap = enemyTeamHpMap;
        mmsg.EnemyTeamMpMap = enemyTeamMpMap;
        mmsg.Result = 1;

        HttpTransport.Instance.post(req);
        UIManager.waiting.show();
    }

    /// <summary>
    /// Reports a guild-battle win over a guardian. The damage is worked out as in
    /// `battleGuardianFinish` and sent as `Damage` through the guild-battle operation.
    /// </summary>
    void battleGuildCombatGuardianFinish()
    {
        BattleGuardianController ctrl = battleCtrl.enemyList[0] as BattleGuardianController;
        float maxHp = (float)(ctrl.dGuardian.CurHpPercent * ctrl.getBattleProperty(3));
        float curHp = ctrl.curBattle[2];
        float trainDamage = maxHp - curHp;
        DGuildBattleStrongPoint sPoint = FennoDexApplication.Instance.Variables["selectPoint"] as DGuildBattleStrongPoint;

        HttpRequest req = HttpRequest.createInstance(typeof(MGuildBattleOperation));
        req.HandleMessage = handleGuildBattleHttpMessage;
        MGuildBattleOperation mmsg = req.RequestData as MGuildBattleOperation;
        mmsg.OpType = MGuildBattleOperationConstants.COMPETITION_RES_RESULT;
        mmsg.PointRefId = sPoint.RefId;
        mmsg.TeamHpMap = teamHpMap;
        mmsg.TeamMpMap = teamMpMap;
        mmsg.Damage = trainDamage;
        mmsg.Result = 1;

        HttpTransport.Instance.post(req);
        UIManager.waiting.show();
    }

    /// <summary>
    /// Shared handler for all three guild-battle finish requests. A result of 3 ends with a dialog
    /// that returns to the guild-combat scene, and no data is applied. Otherwise it refreshes the
    /// strong point and guild member, and sums the damage taken by every enemy. The settlement
    /// screen then opens with the server result as "type".
    /// </summary>
    void handleGuildBattleHttpMessage(IRequest req)
    {
        MGuildBattleOperation resp = MessageUtil.getResponseData(req) as MGuildBattleOperation;
        int result = resp.Result;
        if (result == 3)//已结束
        {
            UIManager.waiting.hide();
            UIManager.Instance.popConfirmDlg("ui.guildbattle.over", delegate()
            {
                backToGuildCombat();
            }, null, "CommonConfirm");
            return;
        }
        DGuildBattleStrongPoint newSPoint = resp.GuildBattleStrongPoint;

        K0Util.instance.updatePlayerData("guildBattlePointList", newSPoint);
        K0Util.instance.updatePlayerData(resp.ResGuildMember);

        float totalDamge = 0f;
        // Totals `damage` across all enemies as `RoleController`, regardless of which guild-battle
        // variant ran.
        foreach (RoleController enemy in battleCtrl.enemyList)
        {
            totalDamge += enemy.damage;
        }

        Dictionary<string, object> param = new Dictionary<string, object>();
        param.Add("type", result);
        param.Add("damage", totalDamge);
        UIManager.pushUI("Battle", "UIGuildCombatJieSuan", param, null);
        
        K0Util.instance.checkMessageExtension(resp);
        UIManager.waiting.hide();
    } 

    /// <summary>
    /// Applies the kingdom-season response. On a result of 3 it shows the season-over dialog, whose
    /// confirm also goes back to the "GuildCombat" scene. Otherwise it stores the player's season
    /// matching and opens the settlement screen with the server result.
    /// </summary>
    void handleKingSeasonHttpMessage(IRequest req)
    {
        MKingdomSeasonOperation resp = MessageUtil.getResponseData(req) as MKingdomSeasonOperation;
        int result = resp.Result;
        if (result == 3)//已结束
        {
            UIManager.waiting.hide();
            UIManager.Instance.popConfirmDlg("ui.kingseason.over", delegate()
            {
                backToGuildCombat();
            }, null, "CommonConfirm");
            return;
        }
        LuaUtil.setValueWithStringKeyToDictionary(FennoDexApplication.Instance.Variables, "SelfKingdomSeasonMatching", resp.SelfMatch);

        Dictionary<string, object> param = new Dictionary<string, object>();
        param.Add("type", result);
        UIManager.pushUI("Battle", "UIKingSeasonCombatJieSuan", param, null);
        
        K0Util.instance.checkMessageExtension(resp);
        UIManager.waiting.hide();
    } 

    /// <summary>
    /// Switches to the guild-combat scene.
    /// </summary>
    void backToGuildCombat()
    {
        FennoDexApplication.switchScene("GuildCombat", null);
    }
}
