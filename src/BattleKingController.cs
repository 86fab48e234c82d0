/*
 * Builds a king opponent as a monster. setData combines the server's kingdom data with the
 * matching kingdom spec into a new IMonster spec, and also sets the current and maximum
 * properties. onReload then reads dKingdom and kingdomSpec to assemble the avatar from face and
 * equipment parts, so setData must run first.
 */
using UnityEngine;
using System.Collections.Generic;

using FennoDex.Cache;
using FennoDex.StateMachine;
using FennoDex.Application;
using FennoDex.Util;
using com.model.thrift.game;
using com.model.bean.game.spec;

public class BattleKingController : BattleMonsterController {
	public DKingdom dKingdom {get;private set;}
	public IKingdom kingdomSpec {get;private set;}
	
	public override void setData(object data) {
		dKingdom = data as DKingdom;
		curScene = FennoDexApplication.Instance.Variables["current_scene"] as string;
		
		// The spec id comes from the kingdom image number, as in "kingdom-" followed by that
		// number.
		kingdomSpec = FennoDexApplication.getSpecItem<IKingdom>("kingdom-" + dKingdom.KingdomImage.ToString());
		
		string[] skillIdList = kingdomSpec.SkillIdList == null ? null : (string[])kingdomSpec.SkillIdList.Clone();
		
		if (skillIdList != null)
		{
			// The first two skill slots keep the spec's skills, and the remaining slots take
			// dKingdom.SkillList in order. This writes into a copy of the spec's array.
			for (int i = 0; i < skillIdList.Length - 2; ++i)
			{
				skillIdList[i+2] = dKingdom.SkillList[i];
			}
		}
		else
		{
			// Without a spec skill list, the king gets four empty skill slots.
			skillIdList= new string[4];
		}

		// Fills both the maximum and the current property arrays with the same values, so the king
		// starts full; the spec copy truncates them to int.
		int[] battleProperty = new int[dKingdom.KingBattleProperty.Count];
        for (int i = 0; i < dKingdom.KingBattleProperty.Count; ++i)
        {
			double val = dKingdom.KingBattleProperty[i];
			battleProperty[i] = (int)val;
            this.battleProperty[i] = (float)val;
            this.curBattle[i] = (float)val;
        }

		// Fifteen slots, each the spec value plus the suit bonus, such as 0.1 plus 0.05 giving
		// 0.15; slots past the spec's length stay 0.
		float[] extendProperty = new float[15];
        float[] temp = K0Util.getKingSuitKingExtendProperty(dKingdom);
        for (int i = 0; i < kingdomSpec.ExtendProperty.Length; ++i )
        {
            extendProperty[i] = kingdomSpec.ExtendProperty[i] + temp[i];
        }

		spec = new IMonster();
		spec.BattleProperty = battleProperty;
		spec.ExtendProperty = extendProperty;
		spec.Animation = kingdomSpec.Animation;
		spec.TimeStartAI = kingdomSpec.TimeStartAI;
		spec.TimeLimit = kingdomSpec.TimeLimit;
		spec.SkillInterval = kingdomSpec.SkillInterval;
		spec.SkillList = skillIdList;
		spec.NewSkillList = skillIdList;
		spec.AttackSpeed = kingdomSpec.AttackSpeed;
		spec.AttackEffect1 = kingdomSpec.AttackEffect1;
		spec.AttackEffect2 = kingdomSpec.AttackEffect2;
	}
	
	protected override void onReload() {
		
		// The avatar is built only when none exists yet; Loaded becomes true either way.
		if(avator == null) {
			avator = CacheManager.loadGameObject("Global", "KINGMan");
			avatorCtrl = avator.GetComponent<RoleAvatorController>();
			avatorCtrl.baseAnimation = baseAnimation;
			avatorCtrl.rate = rate;
			LuaUtil.initGameObject(avator, this.transform, "KINGMan");
			avatorCtrl.exchangeLayer(avator, gameObject.layer);
			avatorCtrl.animationCallback = handleAnimationEvent;
			animationObj = avatorCtrl.getAnimationObject();

			Dictionary<string, string> dict = new Dictionary<string, string>();
			foreach(string kingId in kingdomSpec.Face) {
				string id = string.Empty;
				// Skips empty and "null" face ids. For "kingdom-1" and "kingdom-2", the last
				// segment of an id is replaced with 1 or 2, and any other kingdom gets an empty
				// part id.
				if(!kingId.Equals(string.Empty) && !kingId.Equals("null")) {
					string[] strArr = kingId.Split(new char[]{'-'});
					if(kingdomSpec.Id.Equals("kingdom-1")) {
						id = strArr[0] + "-" + strArr[1] + "-1";
					} else if(kingdomSpec.Id.Equals("kingdom-2")) {
						id = strArr[0] + "-" + strArr[1] + "-2";
					}
					LuaUtil.setValueWithStringKeyToDictionary(dict, strArr[0], id);
				}
			}
			
			Dictionary<int,string> temp = new Dictionary<int,string>();
			foreach(string kid in kingdomSpec.Equip) {
				IEquip es = FennoDexApplication.getSpecItem<IEquip>(kid);
				if(es != null) {
					if(!temp.ContainsKey(es.Type)) {
						temp.Add(es.Type, kid);
					}
				}
			}
			
			if (null != dKingdom.EquipList)
			{
				foreach (DEquip eq in dKingdom.EquipList)
				{
                    IEquip es = FennoDexApplication.getSpecItem<IEquip>(eq.RefId);
                    if (es != null)
                    {
                        LuaUtil.setValueWithKeyToDictionary<int>(temp, es.Type, eq.RefId);
                    }
                }
            }
            
            // Each equipment element id takes the kingdom image number as its last segment, and
            // elements are skipped when that image is 0.
            foreach(int type in temp.Keys) {
                string kid = temp[type];
                IEquip es = FennoDexApplication.getSpecItem<IEquip>(kid);
                foreach(string elem in es.ElementId) {
                    if(!elem.Equals(string.Empty) && !elem.Equals("null")) {
                        string[] strArr = elem.Split(new char[]{'-'});
                        string id = strArr[0] + "-" + strArr[1] + "-" + dKingdom.KingdomImage.ToString();
                        if(dKingdom.KingdomImage != 0) {
                            LuaUtil.setValueWithStringKeyToDictionary(dict, strArr[0], id);
                        }
                    }
                }
            }
			
			avatorCtrl.updateRoleAvator(new System.Collections.Generic.List<string>(dict.Values));
			avatorCtrl.getComponent("A-MO-1").SetActive(false);
			
			animationObj = avatorCtrl.getAnimationObject();
			
			if(isRight) {
				avatorCtrl.turnRightImpl();
			} else {
				avatorCtrl.turnLeftImpl();
			}
		} 

		Loaded = true;
	}
	
	protected override void onUnload() {
		if(avator != null) {
			// The key here matches the one onReload loads, "KINGMan".
			CacheManager.unloadGameObject("Global", "KINGMan", avator);
			avator = null;
			avatorCtrl = null;
			animationObj = null;
		}
		
		Loaded = false;
	}
	
	/// <summary>
	/// Passes animation events to the current state only when it is a MonsterState.
	/// </summary>
	private void handleAnimationEvent(string eve) {
		MonsterState mState = fsm.getCurState() as MonsterState;
		if(mState != null) {
			mState.handleAnimationEvent(eve);
		}
	}
}
