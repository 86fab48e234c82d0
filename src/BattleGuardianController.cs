/*
 * Turns guardian data into a monster spec so a guardian fights as a monster. setData reads the
 * guardian, evolution and experience spec entries, computes battle properties together with the
 * guild, scales current HP and builds the skill list. onReload and onUnload load the avatar and
 * hand it back through CacheManager, under a prefab path that includes the evolution stage.
 */
using System.Collections.Generic;
using UnityEngine;
using FennoDex.Util;
using FennoDex.Application;
using FennoDex.Cache;
using com.model.bean.game.spec;
using com.model.thrift.game;

/// <summary>
/// battle guardian controller.
/// </summary>
public class BattleGuardianController: BattleMonsterController  
{
    public DGuardian dGuardian { get; private set;}
    public IGuardian guardianSpec { get; private set; }
    public IGuardianEvolution guardianEvoSpec { get; private set; }
    public IGuardianExp guardianExpSpec { get; private set; }


    public override void setData(object data)
    {
        dGuardian = data as DGuardian;
        curScene = FennoDexApplication.Instance.Variables ["current_scene"] as string;
        
        guardianSpec = FennoDexApplication.getSpecItem<IGuardian> (dGuardian.RefId);
        guardianEvoSpec = FennoDexApplication.getSpecItem<IGuardianEvolution> (dGuardian.EvoLevel.ToString ());
        guardianExpSpec = FennoDexApplication.getSpecItem<IGuardianExp> (dGuardian.EvoLevel + "_" + dGuardian.Level);
        
        DGuild dGuild = FennoDexApplication.Instance.Variables["DGuild"] as DGuild;
        float[] battlePropertyFloat = LuaUtil.guardianPropertyFlot(dGuardian, dGuild);
        
        int[] baseProperty = guardianExpSpec.BaseProperty;
        // Only the first baseProperty.Length entries are copied; the rest of battlePropertyInt
        // stays 0, and battleProperty and curBattle are left unchanged there.
        int[] battlePropertyInt = new int[battleProperty.Length];
        for(int i=0; i < baseProperty.Length; i++) {
            float single = battlePropertyFloat[i];
            battlePropertyInt[i] = (int)single;
            battleProperty[i] = single;
            curBattle[i] = single;
        }
        // Current HP is the full value times CurHpPercent, e.g. 2000 at 0.25 gives 500; a result
        // of 0 or less becomes 1, so it stays above zero.
        curBattle[2] = (float)(curBattle[2] * dGuardian.CurHpPercent);
        if(curBattle[2] <= 0) {
            curBattle[2] = 1;
        }

        string[] newSkillList = new string[]{"null", "null", "null", "null"};   //< 由于技能书升级，这里需要构造成一个有4个technique的数组
        // Slot 0 of SkillList is skipped, and slot i fills entry i-1 once the evolution stage
        // reaches i. For example, stage 2 fills the first two entries and leaves the rest "null";
        // EvoLevel 0 counts as stage 0 and unlocks none.
        for(int i = 1; i < guardianSpec.SkillList.Length; i ++) {
            string skillKey = guardianSpec.SkillList[i];
            int evolutionStage = dGuardian.EvoLevel == 0 ? 0 : guardianEvoSpec.EvolutionStage;
            if(evolutionStage >= i) {
                newSkillList[i - 1] = skillKey;
            }
        }
        // spec设置 
        spec = new IMonster();
        spec.BattleProperty = battlePropertyInt;        //< battleProperty
        // Extended properties are all zero.
        spec.ExtendProperty = new float[15];            //< extendProperty
        // specProp
        spec.Animation = guardianSpec.Animation;
        spec.TimeStartAI = guardianSpec.TimeStartAI;
        spec.TimeLimit = guardianSpec.TimeLimit;
        spec.SkillInterval = guardianSpec.SkillInterval;
        spec.SkillList = newSkillList;                          //< skill List
        spec.NewSkillList = newSkillList;
        spec.AttackSpeed = guardianSpec.AttackSpeed;
        spec.AttackEffect1 = guardianSpec.AttackEffect1;
        spec.AttackEffect2 = guardianSpec.AttackEffect2;

        this.data = spec;
    }
    
    override protected  void onReload()
    {
        if (avator == null)
        {
            // The path is the prefab name plus the evolution stage, e.g. X-2; onUnload builds the
            // same path to hand the avatar back to the cache.
            string path1 = guardianSpec.Prefab + "-" + guardianEvoSpec.EvolutionStage;
            avator = CacheManager.loadGameObject(guardianSpec.Prefab, path1);
            
            LuaUtil.initGameObject(avator, transform, path1);
            
            avatorCtrl = avator.GetComponent<RoleAvatorController>();
            avatorCtrl.baseAnimation = baseAnimation;
            avatorCtrl.rate = rate;

            avatorCtrl.exchangeLayer(avator, gameObject.layer);

            // Animation events go to handleAnimationEvent, which forwards them to the current
            // state.
            avatorCtrl.animationCallback = handleAnimationEvent;
            
            animationObj = avatorCtrl.getAnimationObject();
			if(isRight){
				avatorCtrl.turnRightImpl ();
			}
			else{
				avatorCtrl.turnLeftImpl ();
			}
        }
        Loaded = true;
    }
    
    override protected  void onUnload()
    {
        if (avator != null)
        {
            string path1 = guardianSpec.Prefab + "-" + guardianEvoSpec.EvolutionStage;
            CacheManager.unloadGameObject(guardianSpec.Prefab, path1, avator);
            avator = null;
            avatorCtrl = null;
            animationObj = null;
        }
        Loaded = false;
    }
    
    //处理动画事件的回调
    private void handleAnimationEvent(string eve) {
        MonsterState ms = fsm.getCurState() as MonsterState;
        // Events are dropped when the FSM's current state is not a MonsterState.
        if (ms != null)
        {
            ms.handleAnimationEvent(eve);
        }
    }
}
