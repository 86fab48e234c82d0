/*
 * Builds an automatic team lineup from the player's heroes. Start and resetParam split the shared
 * hero list into three buckets by the spec Job value (1, 2 or 3; other jobs are left out) and sort
 * each bucket strongest first. onClick fills up to maxTeamNum slots in rounds. Each round takes
 * the head of each bucket, commits the picks into a slot-to-hero-id dictionary and removes them
 * from their buckets. The dictionary becomes the shared "team" variable, the first listed hero
 * with a passive skill sets the team skill, and the buckets are rebuilt for the next click.
 */
using UnityEngine;
using FennoDex.Delegate;
using com.model.bean.game.spec;
using FennoDex.Application;
using FennoDex.Util;
using com.model.thrift.game;
using System.Collections.Generic;
using com.message.thrift.city;
using FennoDex.Network.Http.Request;
using FennoDex.Network.Http;
using FennoDex.UI;
using FennoDex.Event;

public class KingAutoAllocateDelegate : UIDelegate {

	public UICombatPrepareController uiRootCtrl;
	public int maxTeamNum ;
	private List<DHero>  heroList;

	/// <summary>
	/// One entry per job bucket, in Job order 1, 2, 3. AutoAllocateParam is a struct, so every
	/// change goes through param[i] to update the array element itself rather than a copy.
	/// </summary>
	private AutoAllocateParam[] param = new AutoAllocateParam[3];

	private struct AutoAllocateParam {
		public List<DHero> heroList;
		public DHero selectedHero;
		public float battleProperty;
		public bool isUpdate;
		public int index;

		/// <summary>
		/// Only the bucket list loses the hero. The shared hero list keeps it, which lets
		/// resetParam refill the buckets later.
		/// </summary>
		public void removeSelectedHero() {
			if (heroList != null) {
				heroList.Remove(selectedHero);
			}
		}
	}
	
	private void Start () {
		heroList = FennoDexApplication.Instance.Variables["HeroList"] as List<DHero>;
		for (int i=0; i<3; i++) {
			param[i].heroList = new List<DHero>();
		}
		foreach (DHero heroData in heroList) {
			IHero idata = FennoDexApplication.getSpecItem<IHero>(heroData.RefId);
			switch (idata.Job) {
			case 1:
				param[0].heroList.Add(heroData);
				break;
			case 2:
				param[1].heroList.Add(heroData);
				break;
			case 3:
				param[2].heroList.Add(heroData);
				break;
			default:
				break;
			}
		}
		// Bucket 0 is first ordered by the defence value (index 1) because its first pick is the
		// tank. The other buckets use the power value (index 0).
		param[0].heroList.Sort(sortByDefend);
		param[1].heroList.Sort(sortByPower);
		param[2].heroList.Sort(sortByPower);
	}

	/// <summary>
	/// Example: maxTeamNum 3 and one hero per bucket. Round one picks the Job 1 hero as tank, and
	/// teamNum becomes 1 through the teamNum == 0 case. The Job 2 and Job 3 heroes then raise
	/// teamNum to 2 and 3, and the three are committed as "0", "1" and "2". Later rounds select
	/// nothing because teamNum is no longer below maxTeamNum.
	/// </summary>
	public void onClick(GameObject obj) {
		Dictionary<string, string> dic = new Dictionary<string, string>();
		int teamNum = 0;
		bool isTank = true;
		int dicIndex = 1;
		for (int tempTeamIndex=0; tempTeamIndex<maxTeamNum; tempTeamIndex++) {
			for (int i=0; i<3; i++) {
				if (param[i].heroList.Count > 0) {
					// teamNum counts filled slots across all rounds, so once it reaches maxTeamNum
					// no bucket picks again.
					if (teamNum < maxTeamNum) {
						IHero idata = FennoDexApplication.getSpecItem<IHero>(param[i].heroList[0].RefId);
						float[] attributes = new float[idata.BattleProperty.Length];
						attributes = LuaUtil.getBattleAttribute(param[i].heroList[0],string.Empty);
						param[i].selectedHero = param[i].heroList[0];
						param[i].isUpdate = true;
						// While isTank holds, bucket 0's pick is scored by defence and does not
						// add to teamNum here. The check below counts it only when it is the first
						// pick.
						if (i == 0 && isTank) {
							param[i].battleProperty = (float)param[i].selectedHero.BattleBuff[1] + attributes[1];
						} else {
							param[i].battleProperty = (float)param[i].selectedHero.BattleBuff[0] + attributes[0];
							teamNum++;
						}
						if (i == 0 && teamNum == 0) {
							teamNum++;
						}
					}
				} else {
					// An empty tank bucket still reserves one slot by setting teamNum to 1.
					if (i == 0 && isTank) {
						teamNum = 1;
					}
				}
			}
			
			// Refinement passes: each bucket whose pick changed scans onward from its index for a
			// hero scoring above the current pick and switches to it. Passes stop once no bucket
			// changed, and at most heroList.Count passes run.
			for (int j=0; j<heroList.Count; j++) {
				for (int i=0; i<3; i++) {
					if (param[i].selectedHero != null) {
						if (param[i].isUpdate) {
							param[i].isUpdate = false;
							for (int k=param[i].index+1; k<param[i].heroList.Count; k++) {
								IHero idata = FennoDexApplication.getSpecItem<IHero>(param[i].heroList[k].RefId);
								float[] attributes = new float[idata.BattleProperty.Length];
								attributes = LuaUtil.getBattleAttribute(param[i].heroList[k],string.Empty);
								float battlePower = 0f;
								if (i == 0 && isTank) {
									battlePower = (float)param[i].heroList[k].BattleBuff[1] + attributes[1];
								} else {
									battlePower = (float)param[i].heroList[k].BattleBuff[0] + attributes[0];
								}
								if (battlePower > param[i].battleProperty) {
									param[i].selectedHero = param[i].heroList[k];
									param[i].isUpdate = true;
									param[i].index = k;
									param[i].battleProperty = battlePower;
									break;
								}
							}
						}
					} else {
						param[i].isUpdate = false;
					}
				}

				// Commit: the tank goes under key "0" and every other pick under consecutive keys
				// from dicIndex. dicIndex starts at "1" and keeps growing across rounds.
				if (param[0].isUpdate == false && param[1].isUpdate == false && param[2].isUpdate == false) {
					for (int i=0; i<3; i++) {
						if (i == 0 && isTank) {
							if (param[i].selectedHero != null) {
								dic.Add("0", param[i].selectedHero.Id_I);
								param[i].removeSelectedHero();
								param[i].selectedHero = null;
							}
						} else {
							if (param[i].selectedHero != null) {
								dic.Add(dicIndex.ToString(), param[i].selectedHero.Id_I);
								param[i].removeSelectedHero();
								param[i].selectedHero = null;
								dicIndex++;
							}
						}
					}
					// Only the first commit uses tank mode. After it, bucket 0 is ranked by power
					// like the others.
					if (isTank) {
						isTank = false;
						param[0].heroList.Sort(sortByPower);
					}
					break;
				}
				
			}
			// Clears the per-round selection so the next round starts again at each bucket's head.
			for (int i=0; i<3; i++) {
				if (i == 0) {
					param[i].heroList.Sort(sortByPower);
				}
				param[i].selectedHero = null;
				param[i].index = 0;
				param[i].battleProperty = 0f;
				param[i].isUpdate = false;
				
			}
		}
		
		LuaUtil.setValueWithStringKeyToDictionary(FennoDexApplication.Instance.Variables,"team",dic);
		uiRootCtrl.SetupTeam();
		// Walks keys "0" to maxTeamNum-1 in order. It takes the passive skill and level of the
		// first hero whose spec value is not the text "null"; keys past maxTeamNum-1 are not
		// checked.
		for (int i=0; i<maxTeamNum; i++) {
			if (dic.ContainsKey(i.ToString())) {
				string heroId = dic[i.ToString()];
				DHero heroData = LuaUtil.getValueWithIdFromList(heroList,"Id_I",heroId) as DHero;
				IHero idata = FennoDexApplication.getSpecItem<IHero>(heroData.RefId);
				if (!idata.PassiveSkill.Equals("null")) {
					LuaUtil.setValueWithStringKeyToDictionary(FennoDexApplication.Instance.Variables,"teamSkill",idata.PassiveSkill);
					LuaUtil.setValueWithStringKeyToDictionary(FennoDexApplication.Instance.Variables,"teamSkillLv",heroData.PassiveSkillLv);
					break;
				}
			}
		}
		// Rebuilds the buckets because the commits removed heroes from them.
		resetParam();
	}

	/// <summary>
	/// Comparison for List.Sort. It returns 1 when left scores lower, so higher power
	/// (BattleBuff[0] plus attribute 0) sorts first, and equal scores return 0. The scores use the
	/// array returned by getBattleAttribute.
	/// </summary>
	private int sortByPower(DHero left,DHero right) {
		IHero lheroInfo = FennoDexApplication.getSpecItem<IHero>(left.RefId);
		IHero rheroInfo = FennoDexApplication.getSpecItem<IHero>(right.RefId);
		float[] lhAttributes = new float[lheroInfo.BattleProperty.Length];
		lhAttributes = LuaUtil.getBattleAttribute(left,string.Empty);
		float[] rhAttributes = new float[rheroInfo.BattleProperty.Length];
		rhAttributes = LuaUtil.getBattleAttribute(right, string.Empty);
		float leftBattlePower = (float)left.BattleBuff[0] + lhAttributes[0];
		float rightBattlePower = (float)right.BattleBuff[0] + rhAttributes[0];
		if (leftBattlePower == rightBattlePower) {
			return 0;
		} else if (leftBattlePower < rightBattlePower) {
			return 1;
		} else {
			return -1;
		}
	}

	/// <summary>
	/// Same descending order as sortByPower, but scored on BattleBuff[1] plus attribute 1.
	/// </summary>
	private int sortByDefend(DHero left, DHero right) {
		IHero lheroInfo = FennoDexApplication.getSpecItem<IHero>(left.RefId);
		IHero rheroInfo = FennoDexApplication.getSpecItem<IHero>(right.RefId);
		float[] lhAttributes = new float[lheroInfo.BattleProperty.Length];
		lhAttributes = LuaUtil.getBattleAttribute(left, string.Empty);
		float[] rhAttributes = new float[rheroInfo.BattleProperty.Length];
		rhAttributes = LuaUtil.getBattleAttribute(right, string.Empty);
		float leftBattlePower = (float)left.BattleBuff[1] + lhAttributes[1];
		float rightBattlePower = (float)right.BattleBuff[1] + rhAttributes[1];
		if (leftBattlePower == rightBattlePower) {
			return 0;
		} else if (leftBattlePower < rightBattlePower) {
			return 1;
		} else {
			return -1;
		}
	}

	/// <summary>
	/// Same bucketing and sorting as Start, with isUpdate reset to true. Start must have run first
	/// so each bucket list exists.
	/// </summary>
	private void resetParam() {
		for (int i=0; i<3; i++) {
			param[i].heroList.Clear();
			param[i].selectedHero = null;
			param[i].index = 0;
			param[i].battleProperty = 0f;
			param[i].isUpdate = true;
		}
		foreach (DHero heroData in heroList) {
			IHero idata = FennoDexApplication.getSpecItem<IHero>(heroData.RefId);
			switch (idata.Job) {
			case 1:
				param[0].heroList.Add(heroData);
				break;
			case 2:
				param[1].heroList.Add(heroData);
				break;
			case 3:
				param[2].heroList.Add(heroData);
				break;
			default:
				break;
			}
		}
		param[0].heroList.Sort(sortByDefend);
		param[1].heroList.Sort(sortByPower);
		param[2].heroList.Sort(sortByPower);
	}
}
