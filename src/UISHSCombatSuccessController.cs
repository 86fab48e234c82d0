/*
 * Fills the guardian training result screen from a dictionary holding "isKilled", "isLevelUp" and
 * "guardian". Guild resource and contribution rewards come from the "default" training config, are
 * scaled by guild gains and are doubled on a kill. Power, defend and hp add the cultivated
 * properties to the level base properties, all scaled by one guild gain ratio. The method then
 * spawns the guardian model, sized by evolution stage, and fills the level, experience text and
 * experience bar.
 */
using System.Collections.Generic;
using com.model.bean.game.spec;
using com.model.thrift.game;
using FennoDex.Application;
using FennoDex.Util;
using UnityEngine;

public class UISHSCombatSuccessController : UIController
{
	public UILabel guildRes;
	public UILabel contribution;
	public UILabel guardianExp;
	public UILabel power;
	public UILabel defend;
	public UILabel hp;
	public GameObject guardianPrefab;
	public Transform viewCameraTrans;
	public Transform avatorAnchor;
	public GameObject levelUpEffect;
	public Transform effectAnchor;
	public UILabel level;
	public UILabel exp;
	public UISlider expBar;
	
	private DGuardian guardianData;
	
	public override void init(object param)
	{
		Dictionary<string, object> dic = param as Dictionary<string, object>;
		// The unboxing casts need boxed ints. Any other boxed type throws.
		int isKilled = (int)dic["isKilled"];
		int isLevelUp = (int)dic["isLevelUp"];
		
		guardianData = dic["guardian"] as DGuardian;
		DGuild guildData = FennoDexApplication.Instance.Variables["DGuild"] as DGuild;
		IGuardianTrain cfg = FennoDexApplication.getSpecItem<IGuardianTrain>("default");
		// Example: TrainAward[1] = 100, gain 0.2, killed gives (int)(100 * 1.2 * 2) = 240.
		guildRes.text = "" + (int)(cfg.TrainAward[1]*(1+LuaUtil.Gain(7, guildData))*(isKilled==1?2:1));
		contribution.text = "" + (int)(cfg.TrainAward[2]*(1+LuaUtil.Gain(8, guildData))*(isKilled==1?2:1));
		// Guardian experience is only doubled on a kill. No guild gain applies to it.
		guardianExp.text = ""+ cfg.TrainAward[0]* (isKilled==1?2:1);
		
		float ratio = 1+LuaUtil.Gain(6, guildData);
		IGuardianExp expCfg = FennoDexApplication.getSpecItem<IGuardianExp>(guardianData.EvoLevel+"_"+guardianData.Level);
		// Index 0, 1 and 2 hold power, defend and hp in every property array used here.
		int power=(int)((guardianData.CommonCultivateProperty[0]+guardianData.DiamondCultivateProperty[0])*(ratio));
		int defend=(int)((guardianData.CommonCultivateProperty[1]+guardianData.DiamondCultivateProperty[1])*(ratio));
		int hp=(int)((guardianData.CommonCultivateProperty[2]+guardianData.DiamondCultivateProperty[2])*(ratio));
		if (isLevelUp==1)
		{
			IGuardianExp lastExpCfg = FennoDexApplication.getSpecItem<IGuardianExp>(guardianData.EvoLevel+"_"+(guardianData.Level-1));
			// On level-up, the stat shows the previous level's base plus a green NGUI-colored
			// delta that ratio does not scale. Example: power 100, ratio 1, previous base 50,
			// current base 60 gives "150[00FF00]+10".
			int powerAdd = power+(int)(lastExpCfg.BaseProperty[0]*ratio);
			int powerDelta = expCfg.BaseProperty[0] - lastExpCfg.BaseProperty[0];
			this.power.text = powerAdd+"[00FF00]+"+powerDelta;
			int defendAdd = defend+(int)(lastExpCfg.BaseProperty[1]*ratio);
			int defendDelta = expCfg.BaseProperty[1] - lastExpCfg.BaseProperty[1];
			this.defend.text = defendAdd+"[00FF00]+"+defendDelta;
			int hpAdd = hp+(int)(lastExpCfg.BaseProperty[2]*ratio);
			int hpDelta = expCfg.BaseProperty[2] - lastExpCfg.BaseProperty[2];
			this.hp.text = hpAdd+"[00FF00]+"+hpDelta;
			GameObject effect = Instantiate(levelUpEffect) as GameObject;
			LuaUtil.initGameObject(effect, effectAnchor, null);
		}
		else 
		{
			this.power.text = (power+(int)(expCfg.BaseProperty[0]*ratio)).ToString();
			this.defend.text = (defend+(int)(expCfg.BaseProperty[1]*ratio)).ToString();
			this.hp.text = (hp+(int)(expCfg.BaseProperty[2]*ratio)).ToString();
		}
		IGuardianEvolution evoCfg = FennoDexApplication.getSpecItem<IGuardianEvolution>(guardianData.EvoLevel.ToString());
		GameObject avator = Instantiate(guardianPrefab) as GameObject;
		LuaUtil.initGameObject(avator, avatorAnchor, null);
		// The model shrinks by 10% per stage above 1, so stage 3 gives a scale factor of 0.8.
		avator.transform.localScale *= 1-(evoCfg.EvolutionStage-1)*0.1f;
		UIGuardianController guardCtrl = avator.GetComponent<UIGuardianController>();
		guardCtrl.setData(guardianData);
		guardCtrl.refCameraTrans = viewCameraTrans;
		guardCtrl.setBaseAnimation("idle", 1);
		
		level.text = guardianData.Level.ToString();
		// delta is the experience earned before this level. Example: TotalExp 500 and CurExp 200
		// give delta 300, so Exp 350 shows "50/200" and a bar of 0.25.
		int delta = expCfg.TotalExp-expCfg.CurExp;
		exp.text = (guardianData.Exp-delta)+"/"+expCfg.CurExp;
		expBar.value = (float)(guardianData.Exp-delta)/expCfg.CurExp;
	}
}
