/*
 * Fills a skill upgrade panel for one hero skill from a parameter dictionary passed to init. The
 * skill spec decides whether the active or the passive level and unlock state are used. Any state
 * other than SS_CanUpgrade disables the confirm button and shows only the matching condition tip.
 * The next-level section is hidden when the skill is already at its maximum level, and the getters
 * expose the skill id, hero and active flag set in init.
 */
using System.Collections.Generic;
using UnityEngine;
using ICSharpCode.SharpZipLib.Zip;

using com.model.bean.game.spec;
using com.model.thrift.game;

using FennoDex.Application;
using FennoDex.Util;


public class UIHeroSkillUpgradeController : UIController
{
	private string curSkillId;
	private DHero heroData;
	private bool isActiveSkill;
	
	public UIButton confirmButton;
	
	public UISprite skillIcon;
	public UILabel skillName;
	
	public UILabel curSkillLevel;
	public UILabel curSkillDiscription;
	
	public UILabel nextSkillLevel;
	public UILabel nextSkillDiscription;
	
	public Transform skillCondition;
	
	public UIHeroInfoController heroInfoCtrl { get; private set; }
	
	public string CurSkillId
	{
		get
		{
			return curSkillId;
		}
	}
	
	public DHero HeroData
	{
		get
		{
			return heroData;
		}
	}
	
	public bool IsActiveSkill
	{
		get
		{
			return isActiveSkill;
		}
	}

	// Use this for initialization
	void Start () {
		initBackground();
	}
	
	/// <summary>
	/// The dictionary needs HeroData, SkillId and HeroInfoCtrl, plus either ActiveSkillState or
	/// PassiveSkillState to match the skill's IsActive flag.
	/// </summary>
	public override void init (object param)
    {
		transData = param;
		Dictionary<string, object> dictionary = param as Dictionary<string, object>;
		
		heroData = dictionary["HeroData"] as DHero;
		curSkillId = (string)dictionary["SkillId"];
		heroInfoCtrl = dictionary["HeroInfoCtrl"] as UIHeroInfoController;
		
		ISkill curSkillSpecData = FennoDexApplication.getSpecItem<ISkill>(curSkillId);
		
		UIHeroInfoController.SkillState skillUnlockState;
		int level = 0;
		bool canUpgrade = false;
		
		if (curSkillSpecData.IsActive == 1)
		{
			isActiveSkill = true;
			skillUnlockState = (UIHeroInfoController.SkillState)(int)dictionary["ActiveSkillState"];
			level = heroData.ActiveSkillLv;
			
			// canUpgrade compares only the level against MaxLevel, separately from the unlock
			// state.
			if (heroData.ActiveSkillLv < curSkillSpecData.MaxLevel)
			{
				canUpgrade = true;
			}
		}
		else
		{
			isActiveSkill = false;
			skillUnlockState = (UIHeroInfoController.SkillState)(int)dictionary["PassiveSkillState"];
			level = heroData.PassiveSkillLv;
			
			if (heroData.PassiveSkillLv < curSkillSpecData.MaxLevel)
			{
				canUpgrade = true;
			}
		}
		
		if (skillUnlockState != UIHeroInfoController.SkillState.SS_CanUpgrade)
		{
			confirmButton.isEnabled = false;
			
			UILabel curTipLabel = null;
			// Tip children are named "1" up to the child count. Only the one whose name equals the
			// state's number stays active, so that number must fall in this range for curTipLabel
			// to be set.
			for (int i = 1; i <= skillCondition.childCount; ++i)
			{
				if (i == (int)skillUnlockState)
				{
					Transform findChild = skillCondition.FindChild(i.ToString());
					curTipLabel = findChild.GetComponent<UILabel>();
				}
				else
				{
					skillCondition.FindChild(i.ToString()).gameObject.SetActive(false);
				}
			}
			
			if (skillUnlockState == UIHeroInfoController.SkillState.SS_HeroLevelLow)
			{
				// Appends the next multiple of three above the hero level, then a closing bracket.
				// Example: level 7 gives 7 / 3 = 2, so 9; level 9 gives 12.
				int currentLevel = heroData.Level / 3;
				curTipLabel.text = curTipLabel.text + ((currentLevel + 1) * 3) + ")";
			}
			
			if (skillUnlockState == UIHeroInfoController.SkillState.SS_MaxSkill)
			{
				nextSkillLevel.transform.parent.gameObject.SetActive(false);
				nextSkillDiscription.transform.parent.gameObject.SetActive(false);
			}
		}
		else
		{
			skillCondition.gameObject.SetActive(false);
		}
		
		LitJson.JsonData str = FennoDexApplication.Instance.Config["string"] as LitJson.JsonData;
		
		skillIcon.spriteName = curSkillSpecData.Icon;
		skillName.text = JsonUtil.getString("ui.skill.name." + curSkillId);
		
		curSkillLevel.text = level.ToString();
		curSkillDiscription.text = JsonUtil.getString("ui.skill.discription." + curSkillId);
		
		
		if (canUpgrade)
		{
			nextSkillLevel.text = (level + 1).ToString();
			// The next-level description uses the same text key as the current one.
			nextSkillDiscription.text = JsonUtil.getString("ui.skill.discription." + curSkillId);
		}
		else
		{
			nextSkillLevel.transform.parent.gameObject.SetActive(false);
			nextSkillDiscription.transform.parent.gameObject.SetActive(false);
		}
	}
}
