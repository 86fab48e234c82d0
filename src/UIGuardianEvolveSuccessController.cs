/*
 * Shows the result screen after a guild guardian evolves. Start finds the guild's current guardian
 * and loads its guardian, experience and evolution specs. It then spawns two effects and shows the
 * guardian model at the previous evolution stage while the UI object stays hidden. After five
 * seconds of fixed updates the UI is revealed and init runs once. init fills the name, per-level
 * awards, property progress, level, contribution, any newly unlocked skill and the evolution bar,
 * then replaces the model with one built from the current guardian data.
 */
using UnityEngine;
using com.model.thrift.game;
using FennoDex.UI;
using FennoDex.Controller;
using FennoDex.Event;
using FennoDex.Util;
using FennoDex.Application;
using System.Collections;
using System.Collections.Generic;
using LitJson;
using com.model.bean.game.spec;

public class UIGuardianEvolveSuccessController : UIController
{
	public UILabel guardianName;	
	public UILabel perAward;
	public UILabel[] propertyLabels;
	public UILabel gainLevel;	
	public UILabel contribution;	
	public UILabel unlockedSkill;		
	public Transform evoBar;
	public Transform avatorAnchor;
	public Transform viewCameraTrans;
	public GameObject guardianPrefab;
	public GameObject uiObj;
	public GameObject effect1;
	public GameObject effect2;
	public Transform effectAnchor;
	
	private DGuardian curGuardian;
	private JsonData str;

	private Dictionary<string, string> resStrDic = new Dictionary<string, string>();
	
	private IGuardian guardianSpec;
	private IGuardianEvolution guardianEvoSpec;
	private IGuardianExp guardianExpSpec;
	
	private bool isAllPsStop = false;
	private float timer;
	
	private void Start()
	{
		DGuild curGuild = FennoDexApplication.Instance.Variables["DGuild"] as DGuild;
		DGuildMember curGuildMember = FennoDexApplication.Instance.Variables["DGuildMember"] as DGuildMember;
		IList guardianList = FennoDexApplication.Instance.Variables ["GuardianList"] as IList;
		
		// The guild's GuardianList, indexed by CurGuardianRefId, yields an id. That id is matched
		// against the Id_I field of entries in the shared GuardianList variable.
		curGuardian = LuaUtil.getValueWithIdFromList(guardianList, "Id_I", curGuild.GuardianList[curGuild.CurGuardianRefId]) as DGuardian;
		guardianSpec = FennoDexApplication.getSpecItem<IGuardian>(curGuardian.RefId);
		// The experience spec key joins evolution level and level with an underscore, e.g. evo
		// level 3 and level 12 give "3_12".
		guardianExpSpec = FennoDexApplication.getSpecItem<IGuardianExp>(curGuardian.EvoLevel + "_" + curGuardian.Level);
		guardianEvoSpec = FennoDexApplication.getSpecItem<IGuardianEvolution>(curGuardian.EvoLevel.ToString());
		
		uiObj.SetActive(false);
		GameObject ef1 = Instantiate(effect1) as GameObject;
		LuaUtil.initGameObject(ef1, effectAnchor, null);
		GameObject ef2 = Instantiate(effect2) as GameObject;
		LuaUtil.initGameObject(ef2, effectAnchor, null);
		
		//puppet show
		IGuardianEvolution preEvoSpec = FennoDexApplication.getSpecItem<IGuardianEvolution>((curGuardian.EvoLevel - 1).ToString());
		GameObject pupBeforeEvo = Instantiate(guardianPrefab) as GameObject;
		LuaUtil.initGameObject(pupBeforeEvo, avatorAnchor, null);
		UIGuardianController ctrlBeforeEvo = pupBeforeEvo.GetComponent<UIGuardianController>();
		ctrlBeforeEvo.refCameraTrans = viewCameraTrans;
		// The stage comes from the spec of EvoLevel - 1, so the model first appears as it looked
		// before evolving.
		ctrlBeforeEvo.setData(curGuardian.RefId, preEvoSpec.EvolutionStage);
		ctrlBeforeEvo.setBaseAnimation("idle", 1.0f);
	}
	
	void FixedUpdate()
	{
		if(isAllPsStop)
		{
			return;
		}
		timer += Time.fixedDeltaTime;
		// isAllPsStop latches once the timer passes 5 seconds, so init runs a single time and
		// later updates return at once.
		if(timer > 5.0f)
		{
			isAllPsStop = true;
			uiObj.SetActive(true);
			init();
		}
	}
	
	public void init()
	{
		str = FennoDexApplication.Instance.Config["string"] as JsonData;
		// Dictionary.Add throws on a duplicate key, so init must not run twice on the same
		// instance.
		resStrDic.Add("rg",  JsonUtil.getString("ui.guild.coin"));
		resStrDic.Add("r0",  JsonUtil.getString("ui.item.name.gold"));
		resStrDic.Add("r1",  JsonUtil.getString("ui.item.name.diamond"));
		
		string name = JsonUtil.getString("ui.guild." + guardianSpec.Id + ".name" + guardianEvoSpec.EvolutionStage);
		
		guardianName.text = name + "+" + curGuardian.EvoLevel;
		
		perAward.text = string.Empty;
		for(int i = 0; i < guardianEvoSpec.PerAward.Length; i ++)
		{
			// Award index 0 is labelled guild coin, index 1 diamond, and every later index gold.
			// E.g. PerAward {50, 10, 200} shows coin 50, diamond 10, gold 200.
			string awardType = "r0";
			if(i == 0)
			{
				awardType = "rg";
			}
			else if(i == 1)
			{
				awardType = "r1";
			}
			int awardVal = guardianEvoSpec.PerAward[i];
			perAward.text += resStrDic[awardType] + awardVal + " ";
		}
		
		DGuild dg = FennoDexApplication.Instance.Variables["DGuild"] as DGuild;
		int[] curProperty = LuaUtil.guardianProperty(curGuardian, dg);

		// The loop follows the label count, so both NeedProperty and the array from
		// guardianProperty need at least that many entries.
		for (int i = 0; i < propertyLabels.Length; i++)
		{
			int needProperty = guardianEvoSpec.NeedProperty[i];
			propertyLabels[i].text = curProperty[i] + "/" + needProperty;
		}		
		gainLevel.text = curGuardian.EvoLevel.ToString();
		contribution.text = guardianEvoSpec.Contribution.ToString();
		IGuardianEvolution preEvoSpec = FennoDexApplication.getSpecItem<IGuardianEvolution>((curGuardian.EvoLevel - 1).ToString());
		// The unlocked-skill line shows at evolution level 1, or when the stage rose over the
		// previous level. The skill is picked from SkillList by the new stage. Otherwise the
		// label's parent is hidden.
		if (curGuardian.EvoLevel == 1 || preEvoSpec.EvolutionStage < guardianEvoSpec.EvolutionStage)
		{
			string skill_BaseArray = guardianSpec.SkillList[guardianEvoSpec.EvolutionStage];
			unlockedSkill.text = JsonUtil.getString("ui.skill.name." + skill_BaseArray);
		}
		else
		{
			unlockedSkill.transform.parent.gameObject.SetActive(false);
		}
		
		// The bar has children named "1" to "9", and the first EvoLevel of them are shown. E.g.
		// level 4 shows 1 to 4 and hides 5 to 9.
		for(int i = 1; i <= 9; i ++)
		{
			GameObject evoSingleBar = evoBar.FindChild(i.ToString()).gameObject;
			if(i <= curGuardian.EvoLevel)
			{
				evoSingleBar.SetActive(true);
			}
			else {
				evoSingleBar.SetActive(false);
			}
		}
		
		if(avatorAnchor.childCount != 0)
		{
			// Removes the pre-evolution model placed by Start before the current one is added.
			Destroy(avatorAnchor.GetChild(0).gameObject);
		}
		
		GameObject pup = Instantiate(guardianPrefab) as GameObject;
		LuaUtil.initGameObject(pup, avatorAnchor, null);
		UIGuardianController ctrl = pup.GetComponent<UIGuardianController>();
		ctrl.refCameraTrans = viewCameraTrans;
		ctrl.setData(curGuardian);
		ctrl.setBaseAnimation("idle", 1.0f);
	}

	
	public void close()
	{
		UIManager.Instance.popUI (1,true);
	}
}
