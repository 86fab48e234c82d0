/*
 * Turns a kingdom record into a battle unit that the inherited hero logic can run. setData fills
 * the unit's stats from the kingdom record and its spec, then builds a hero spec with only cycle
 * skills. onReload later reads that spec and record to assemble the avatar from face parts and
 * equipment, then adds an HP bar and a shadow. onUnload hands the avatar back to the cache, and
 * reset clears attached effects and flashes between uses.
 */
using System.Collections.Generic;
using UnityEngine;
using FennoDex.StateMachine;
using com.model.bean.game.spec;

public class BattleKingSeasonController : BattleHeroController {
	public com.model.thrift.game.DKingdom dKingdom { get; private set; }
	public IKingdom kingdomSpec { get; private set; }

	/// <summary>
	/// Must run before onReload, which reads dKingdom and kingdomSpec. The spec id comes from the
	/// kingdom's image number, so an image of 2 looks up "kingdom-2".
	/// </summary>
	public override void setData (object data) {
		
		dKingdom = data as com.model.thrift.game.DKingdom;
		
		transform.localScale = new Vector3(0.8f,0.8f, 1f);
		kingdomSpec = FennoDex.Application.FennoDexApplication.getSpecItem<IKingdom> ("kingdom-" + dKingdom.KingdomImage.ToString ());
		string[] skillIds = kingdomSpec.SkillIdList == null ? null : (string[])kingdomSpec.SkillIdList.Clone();
		if (skillIds != null) {
			// The first two skill slots keep the spec's own ids and the rest take
			// dKingdom.SkillList in order; a 4-slot list reads SkillList[0] and [1] into slots 2
			// and 3. This writes into a copy of the spec's array, which CycleSkill below takes.
			for (int i = 0; i < skillIds.Length-2; i++) {
				skillIds[i+2] = dKingdom.SkillList[i];
			}
		} else {
			// With no spec skill list the unit still gets four slots, all null.
			skillIds = new string[4];
		}
		var battlePropertyTemp = new int[dKingdom.KingBattleProperty.Count];
		var battlePropertyArr = FennoDex.Util.LuaUtil.getKingSeasonBattleProperty (dKingdom);
		// Each computed value goes into the inherited battleProperty and curBattle arrays at the
		// same index, so both start equal; the int copy drops fractions.
		for (int i = 0; i < battlePropertyArr.Length; i++) {
			double battlePro = battlePropertyArr[i];
			battlePropertyTemp [i] = (int)battlePro;
			battleProperty[i] = (float)battlePro;
			curBattle[i] = (float)battlePro;
		}
		// Each stat is the spec's base plus the suit bonus at the same index, so 0.1 plus 0.05
		// gives 0.15. Slots past the spec's length stay 0.
		var extendPropertyTemp = new float[15];
        var extendProperty = K0Util.getKingSuitKingExtendProperty(dKingdom);
		for (int i = 0; i < kingdomSpec.ExtendProperty.Length; i++) {
            extendPropertyTemp[i] = kingdomSpec.ExtendProperty[i] + extendProperty[i];
		}

		// The inherited hero code reads this spec, so the king acts as a melee hero. "null"
		// strings stand in for its active, passive and hidden skills.
		spec = new IHero();
		spec.BattleProperty = battleProperty;
		spec.ExtendProperty = extendPropertyTemp;
		spec.AttackSpeed = kingdomSpec.AttackSpeed;
		spec.ActiveSkill = "null";
		spec.CycleActCount =kingdomSpec.SkillInterval[(int) SkillInterval.SkillInterval_Times];
		spec.CycleSkill = skillIds;
		spec.PassiveSkill = "null";
		spec.HideSkill = "null";
		spec.Job = (int)EnumJob.Melee;
		// AttackAnchorTable is a shared static table, so each effect id is added only once and the
		// first anchor stored for it stays.
		if (!RoleController.AttackAnchorTable.ContainsKey(kingdomSpec.AttackEffect1[0])) {
			RoleController.AttackAnchorTable.Add(kingdomSpec.AttackEffect1[0], kingdomSpec.AttackEffect1[1]);
		}
		
		if (!RoleController.AttackAnchorTable.ContainsKey (kingdomSpec.AttackEffect2 [0])) {
			RoleController.AttackAnchorTable.Add(kingdomSpec.AttackEffect2[0], kingdomSpec.AttackEffect2[1]);
		}
	}

	protected override void onReload () {
		
		// A unit on the wall keeps no avatar and is not marked Loaded.
		if (this.isOnWall) {
			return;
		}
		State curState = fsm.getCurState ();
		if (avator == null) {
			// Builds the avatar only when none exists and the unit is not in the DIE state.
			if (curState == null || !curState.name.Equals ("DIE")) {
				avator = FennoDex.Cache.CacheManager.loadGameObject("Global", "KingSeasonMan");
				avatorCtrl = avator.GetComponent<RoleAvatorController>();
				avatorCtrl.baseAnimation = baseAnimation;
				avatorCtrl.rate = rate;
				FennoDex.Util.LuaUtil.initGameObject(avator, transform, "KINGMan");
				avatorCtrl.exchangeLayer(avator, gameObject.layer);
				avatorCtrl.animationCallback = handleAnimationEvent;
				animationObj = avatorCtrl.getAnimationObject();
				Dictionary<string, string> dic = new Dictionary<string, string>();
				// Each face entry keeps its first two dash-separated parts and gets the kingdom
				// suffix. For kingdom-1, "A-B" becomes "A-B-1". For other kingdom ids str stays
				// empty. The part map is keyed by the first segment, which the equipment step
				// below also uses.
				foreach(string val in kingdomSpec.Face) {
					string str = string.Empty;
					if(!val.Equals(string.Empty) && !val.Equals("null")) {
						
						
						string[] s = val.Split('-');
						if(kingdomSpec.Id.Equals("kingdom-1")) {
							str = s[0] + "-" + s[1] + "-1";
						} else if(kingdomSpec.Id.Equals("kingdom-2")) {
							str = s[0] + "-" + s[1] + "-2";
						}
						FennoDex.Util.LuaUtil.setValueWithStringKeyToDictionary(dic, s[0], str);
					}
				}
				
				// Keyed by equipment type. The spec's default equips keep the first item of each
				// type, then the record's EquipList sets its own item for that type.
				Dictionary<int, string> dic1 = new Dictionary<int, string>();
				foreach(string val in kingdomSpec.Equip) {
					var iEquip = FennoDex.Application.FennoDexApplication.getSpecItem<IEquip>(val);
					if(iEquip!=null && !dic1.ContainsKey(iEquip.Type)) {
						dic1.Add(iEquip.Type, val);
					}
				}
					
				if(dKingdom.EquipList!=null) {
					foreach(com.model.thrift.game.DEquip val in dKingdom.EquipList) {
						IEquip iEquip = FennoDex.Application.FennoDexApplication.getSpecItem<IEquip>(val.RefId);
						if(iEquip!=null) {
							FennoDex.Util.LuaUtil.setValueWithKeyToDictionary<int>(dic1, iEquip.Type, val.RefId);
						}
					}
				}
					
				foreach(int key in dic1.Keys) {
					string val = dic1[key];
					IEquip equip = FennoDex.Application.FennoDexApplication.getSpecItem<IEquip>(val);
					string[] eles = equip.ElementId;
					foreach(string ele in eles) {
						if(!ele.Equals(string.Empty) && !ele.Equals("null")) {
							string[] tmp = ele.Split('-');
							// Rewrites each element id with the kingdom image, so "A-B-x" with
							// image 2 becomes "A-B-2". Image 0 adds nothing.
							string iEle = tmp[0] + "-" + tmp[1] + "-" + dKingdom.KingdomImage.ToString();
							
							if(dKingdom.KingdomImage!=0) {
								FennoDex.Util.LuaUtil.setValueWithStringKeyToDictionary(dic, tmp[0], iEle);
							}
						}
					}
				}
				
				avatorCtrl.updateRoleAvator(new List<string>(dic.Values));
                avatorCtrl.getComponent("A-MO-1").SetActive(false);
                // Read again after updateRoleAvator rebuilds the parts.
                animationObj = avatorCtrl.getAnimationObject();
				if (this.isRight) {
					avatorCtrl.turnRightImpl();
				} else {
					avatorCtrl.turnLeftImpl();
				}
								
				if (toBePlaySound != null) {
					AudioManager.instance.playSound(toBePlaySound, avatorCtrl.gameObject,true,1.0f);					
				}
				
				var newHp = Instantiate(hpPrefab) as GameObject;
				FennoDex.Util.LuaUtil.initGameObject(newHp, avatorCtrl.getComponent("ae-13").transform, "hp");
				newHp.transform.localScale = new Vector3(1.5f, 1.5f, 1f);
				hpBarCtrl = newHp.transform.FindChild ("ProgressBar").GetComponent<tk2dUIProgressBar> ();
				// A zero CurHp property would mean dividing by zero, so the bar shows empty
				// instead.
				if (getBattleProperty((int)EnumBattlePropertyType.BattlePropertyType_CurHp) == 0f) {
					hpBarCtrl.Value = 0f;
				} else {
					hpBarCtrl.Value = curBattle[2] / getBattleProperty((int)EnumBattlePropertyType.BattlePropertyType_CurHp);
				}
				tk2dSprite jobType = newHp.transform.FindChild("renwuzhiye").FindChild("tubiao").GetComponent<tk2dSprite>();
				jobType.SetSprite("zs1");
				
				TextMesh level = newHp.transform.FindChild("renwudengji").FindChild("Text").GetComponent<TextMesh>();
				var myProfile = HomeController.getPlayerProfile(false);
				// The player's own king shows the profile's Level_K, and other kings show the
				// record's level.
				if(myProfile.Id_I.Equals(dKingdom.Id_I)) {
					level.text = myProfile.Level_K.ToString();
				} else {
					level.text = dKingdom.Level.ToString();
				}
				
				var newShadow = Instantiate(shadowPrefab) as GameObject;
				FennoDex.Util.LuaUtil.initGameObject(newShadow, avatorCtrl.getComponent("ae-3").transform, "shadow");
				newShadow.transform.localScale = new Vector3(2f, 2, 1f);
			}
			
		}
		// Also set when the avatar already existed or the unit was dead.
		Loaded = true;
	}

	protected override void onUnload () {
		if (avator != null) {
			// Unloads under "KingSeasonMan", the key onReload loads it with.
			FennoDex.Cache.CacheManager.unloadGameObject("Global", "KingSeasonMan", avator);
			avator = null;
			avatorCtrl = null;
			animationObj = null;
		}
		Loaded = false;
	}
	
	/// <summary>
	/// Passes animation events on to the current state, but only when that state is a HeroState.
	/// </summary>
	private void handleAnimationEvent(string eve){
		HeroState heroState = fsm.getCurState () as HeroState;
		if (heroState != null) {
			heroState.handleAnimationEvent(eve);
		}
	}

	public void reset () {
		// Walks the anchors whose keys start with "ae-". Effects named ball-, emit- or beat- go
		// through the avatar controller; cached objects go back to the "Global" cache; anything
		// else is destroyed.
		foreach(FennoDex.Util.GameObjectCollectionItem obj in gameObjectParam.param) {
			if (obj.obj == null)continue;
			Transform objTf = obj.obj.transform;
			if (obj.key.StartsWith ("ae-") && obj.obj != null) {
				for (int i = 0; i < obj.obj.transform.childCount; i++) {
					GameObject effectObj = objTf.GetChild (i).gameObject;
					
					if (effectObj.name.StartsWith("ball-") || effectObj.name.StartsWith("emit-") || effectObj.name.StartsWith("beat-")) {
						avatorCtrl.removeEffect(effectObj.name, effectObj);
					} else {
						if (FennoDex.Cache.CacheManager.isCacheObject (effectObj)) {
							FennoDex.Cache.CacheManager.unloadGameObject("Global", effectObj.name, effectObj);
						} else {
							Destroy (effectObj);
						}
					}
				}
			}
		}
		rate = 1f;
		FlashController[] ctrls = gameObject.GetComponents<FlashController> ();
		foreach (FlashController ctrl in ctrls) {
			ctrl.stop ();
		}		
	}
}
