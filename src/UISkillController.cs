/*
 * Fills one hero skill slot in the hero info view and decides which upgrade controls it shows.
 * setData stores the skill spec, the hero record, the slot index and the parent hero info
 * controller, then calls initSkill. initSkill picks a branch by spec.IsActive (0, 1, 2, 3 or 4) or
 * by slot index 0. That branch sets the level, name and cost labels. It then sets upgrade, limit
 * and food widgets from the lock state, friend-home or no-operation mode, the hero level and the
 * player's skill points. shieldButton runs last and can disable both buttons again.
 */
using UnityEngine;
using System.Collections.Generic;
using FennoDex.Util;
using com.model.bean.game.spec;
using FennoDex.Application;

public class UISkillController : UIController
{
    public UISprite skillIcon;
    public UILabel skillLevel;
    public UILabel bigSkillLevel;
    public UILabel skillName;
    public UILabel goldL;
	public UILabel content;
    public GameObject skillUpgradeFlag;
    public GameObject skillLvLimitFlag;
    public GameObject skillUpEffect;
	public GameObject juexing;
    public UILabel juexingText;

    public GameObject animi;
	public GameObject unlock;
    public UIButton button;

    public GameObject tipObject;

    public enum SkillState
    {
        SS_CanUpgrade = 0,
        SS_HeroLevelLow = 1,
        SS_MaxSkill = 2
    }

    public string skillId { get; set; }

    public bool isSkillUpgrade { get; set; }

    /// <summary>
    /// Assigned only in setData; initSkill reads it with no null check, so setData with a non-null
    /// spec must run before initSkill.
    /// </summary>
    private global::com.model.bean.game.spec.ISkill spec;

    public global::com.model.thrift.game.DHero heroData;

    public UIHeroInfoController heroInfoCtrl { get; set; }

    public long gold { get; set; }

	/// <summary>
	/// Slot index from setData. It indexes CycleSkill and AwakenSkillOpenLv in the awakening
	/// branch, and a value of 0 alone sends any spec into that branch.
	/// </summary>
	private int num;

    #region 美食技能数据逻辑

    public GameObject meishiKuang1;
    public GameObject meishikuang2;

    public GameObject lackFood;
    public UILabel foodNumText;
    public UISprite foodIcon1;
    public UISprite foodIcon2;
    public UISprite foodIcon3;
    public UIButton foodButton;
    public UISprite foodBox;
	/// <summary>
	/// Kept between calls: in the no-points branch, if the hero's food is not found in FoodList, the
	/// count from the previous refresh is compared instead.
	/// </summary>
	private int foodNum;

    public string foodRefId { get; set; }

    #endregion

    /// <summary>
    /// A null spec returns at once and leaves all fields and labels as they were. Otherwise
    /// isSkillUpgrade is reset to false before drawing, so the upgrade effect only plays if a
    /// caller sets the flag after this and calls initSkill again.
    /// </summary>
    public void setData(ISkill spec, global::com.model.thrift.game.DHero heroData, int num, UIHeroInfoController heroInfoCtrl)
    {
        if (spec == null)
        {
            return;
        }

        this.spec = spec;
        this.heroData = heroData;
		this.num = num;

        this.heroInfoCtrl = heroInfoCtrl;

        isSkillUpgrade = false;

        initSkill(heroData);
    }
    /// <summary>
    /// Hides the upgrade effect each time the slot is enabled, so an effect shown on a previous
    /// upgrade does not replay.
    /// </summary>
    public void OnEnable()
    {
        skillUpEffect.SetActive(false);
    }

    /// <summary>
    /// Later branches overwrite what earlier ones set: the IsActive 0/1 branches run first, then
    /// the awakening branch, then the food branch. curlevel, gold and isSuo hold the result of the
    /// last branch that ran and drive the tip key and the visibility choice below.
    /// </summary>
    public void initSkill(global::com.model.thrift.game.DHero heroData)
    {
        skillLvLimitFlag.SetActive(false);
        foodBox.gameObject.SetActive(false);
        int curlevel = 1;

        Dictionary<string, object> dataDict = FennoDexApplication.Instance.Config["string"] as Dictionary<string, object>;
        global::com.model.bean.game.spec.IHero curHeroSpec = FennoDexApplication.getSpecItem<IHero>(heroData.RefId);
        global::com.model.thrift.game.DPlayerProfile playerProfileData = FennoDexApplication.Instance.Variables["DPlayerProfile"] as global::com.model.thrift.game.DPlayerProfile;
        bool isSuo = false;
        skillIcon.spriteName = spec.Icon;
        // The GameObject's own name, not the spec, picks the hint text: an object named foodSkill
        // gets tip5 and every other object gets tip1.
        if (this.name.Equals("foodSkill"))
        {
            juexingText.text = JsonUtil.getString("ui.hero.attrinfo.skillpointtip5");
        }
        else
        {
            juexingText.text = JsonUtil.getString("ui.hero.attrinfo.skillpointtip1");
        }
       
        // Active skill: level comes from ActiveSkillLv, and the id and name come from the hero
        // spec's ActiveSkill rather than from spec.Id.
        if (spec.IsActive == 1)
        {
            juexing.SetActive(false);
            skillLevel.text = heroData.ActiveSkillLv.ToString();
            bigSkillLevel.text = heroData.ActiveSkillLv.ToString();
            this.skillId = curHeroSpec.ActiveSkill;
            curlevel = heroData.ActiveSkillLv;
            skillName.text = JsonUtil.getString("ui.skill." + "name" + "." + curHeroSpec.ActiveSkill);
			animi.SetActive(false);
			// Cost comes from LuaUtil.skillUpNeedGold for the current level and skill kind; the
			// later branches recompute it the same way.
			gold = LuaUtil.skillUpNeedGold(curlevel, spec.IsActive);
			goldL.text = gold.ToString();
        }
        if (spec.IsActive == 0)
        {
			juexing.SetActive(false);
			skillLevel.text = heroData.PassiveSkillLv.ToString();
			bigSkillLevel.text = heroData.PassiveSkillLv.ToString();
			curlevel = heroData.PassiveSkillLv;
			this.skillId = curHeroSpec.PassiveSkill;
            skillName.text = JsonUtil.getString("ui.skill." + "name" + "." + curHeroSpec.PassiveSkill);
			animi.SetActive(false);
			gold = LuaUtil.skillUpNeedGold(curlevel, spec.IsActive);
			goldL.text = gold.ToString();
        }
		// This is an OR, so slot 0 enters here even when IsActive is 0 or 1. Level, id, name and
		// cost are then replaced with CycleSkill[0] data.
		if (spec.IsActive == 2 || spec.IsActive == 3 || num == 0)
		{
			// A null CycleSkill entry logs and returns before the tip, the visibility steps and
			// shieldButton run, so the widgets keep their previous state.
			if(curHeroSpec.CycleSkill[num] == null)
			{
				Debug.Log(spec.Id + "is not awakenSkill");
				return;
			}
			juexing.SetActive(true);
			int awakenSkillLv = 0;
            // Awakening levels are stored per opened slot, so an index at or past
            // AwakenSkillOpenLv.Count counts as locked. The unlock level shown is (num + 1) times
            // constant-6's Value, truncated to int; with num 2 and a Value of 20 the text shows
            // 60.
            if (num >= heroData.AwakenSkillOpenLv.Count)
            {
                awakenSkillLv = 1;
				unlock.SetActive(true);
				IConstant constantStrong = FennoDexApplication.getSpecItem<IConstant>("constant-6");
				content.text = JsonUtil.getString("ui.skill.openlevel", (int)((num + 1) * constantStrong.Value));
				isSuo = true;
            }
            else
            {
                awakenSkillLv = heroData.AwakenSkillOpenLv[num];
                unlock.SetActive(false);
                isSuo = false;
            }
            
			skillLevel.text = awakenSkillLv.ToString();
			bigSkillLevel.text = awakenSkillLv.ToString();
			curlevel = awakenSkillLv;
			skillId = curHeroSpec.CycleSkill[num];
            skillName.text = JsonUtil.getString("ui.skill." + "name" + "." + curHeroSpec.CycleSkill[num]);
			animi.SetActive(true);
			gold = LuaUtil.skillUpNeedGold(curlevel, spec.IsActive);
			goldL.text = gold.ToString();
		}
        // Food skill: the cost is a food count written to foodNumText instead of goldL. The food's
        // Quality picks the frame sprite "pinzhik" + Quality.
        if (spec.IsActive == 4)
        {
            juexing.SetActive(true);
            global::com.model.bean.game.spec.IFood foodspec = FennoDexApplication.getSpecItem<global::com.model.bean.game.spec.IFood>(curHeroSpec.HideSkillFood);
            foodIcon1.spriteName = foodspec.Icon;
            foodIcon2.spriteName = foodspec.Icon;
            foodIcon3.spriteName = foodspec.Icon;
            foodRefId = curHeroSpec.HideSkillFood;
            foodBox.spriteName = "pinzhik" + foodspec.Quality.ToString();
            IConstant constant = FennoDexApplication.getSpecItem<IConstant>("constant-53");
            int hideSkillLv = 1;
            // The skill stays locked and shows level 1 until the hero's Level reaches
            // constant-53's Value.
            if (heroData.Level < constant.Value)
            {
                hideSkillLv = 1;
                unlock.SetActive(true);
                content.text = JsonUtil.getString("ui.skill.openlevel", (int)constant.Value);
                isSuo = true;
            }
            else
            {
                hideSkillLv = heroData.HideSkillLv;
                unlock.SetActive(false);
                isSuo = false;
            }
            skillLevel.text = hideSkillLv.ToString();
            bigSkillLevel.text = hideSkillLv.ToString();
            curlevel = hideSkillLv;
            skillId = curHeroSpec.HideSkill;
            skillName.text = JsonUtil.getString("ui.skill." + "name" + "." + curHeroSpec.HideSkill);
            gold = LuaUtil.skillUpNeedGold(curlevel, spec.IsActive);
            foodNumText.text = gold.ToString();
            animi.SetActive(false);
        }
		
        // The tip key joins spec.Id and the level with "X"; an id "s-7" at level 3 gives "s-7X3".
        string descKey = spec.Id + "X" + curlevel.ToString();
        UITipsController.attachTip(tipObject, descKey, TipOrientation.TO_RT);

        // Unboxed directly, so the variable must exist and hold a bool or the cast throws.
        bool isFriendHome = (bool)FennoDexApplication.Instance.Variables["isFriendHome"];
        // Precedence is locked first, then friend home or no-operation mode, then the level cap,
        // then skill points.
        if (isSuo)
        {
            if (spec.IsActive == 4)
            {
                foodBox.gameObject.SetActive(false);
                meishiKuang1.SetActive(false);
                meishikuang2.SetActive(false);
            }
            else
            {
                skillUpgradeFlag.SetActive(false);
                skillLvLimitFlag.SetActive(false);
                animi.SetActive(false);
            }
        }
        else if (isFriendHome || heroInfoCtrl.noOperation)
        {
            if (spec.IsActive == 4)
            {
                foodBox.gameObject.SetActive(false);
                meishiKuang1.SetActive(false);
                meishikuang2.SetActive(false);
            }
            else
            {
                skillUpgradeFlag.SetActive(false);
                skillLvLimitFlag.SetActive(false);
                animi.SetActive(false);
            }
        }
		else if(spec != null )
        {
            // A skill level may not pass the hero's level. At curlevel >= hero Level the limit
            // flag (or meishiKuang1 for the food skill) replaces the upgrade controls.
            if (curlevel >= heroData.Level)
            {
                if (spec.IsActive == 4)
                {
                    foodBox.gameObject.SetActive(true);
                    meishiKuang1.SetActive(true);
                    meishikuang2.SetActive(false);
                }
                else
                {
                    skillUpgradeFlag.SetActive(false);
                    skillLvLimitFlag.SetActive(true);
                }  
            }
			else if(playerProfileData.CurSkillPoint > 0)
			{
                if (spec.IsActive == 4)
                {
                    meishiKuang1.SetActive(false);
                    meishikuang2.SetActive(true);
                    foodBox.gameObject.SetActive(true);
                    // The hero's food is looked up in the shared FoodList by RefId; a missing
                    // entry counts as zero here.
                    global::System.Collections.Generic.List<global::com.model.thrift.game.DFood> foodList = FennoDexApplication.Instance.Variables["FoodList"] as global::System.Collections.Generic.List<global::com.model.thrift.game.DFood>;
                    global::com.model.thrift.game.DFood food = FennoDex.Util.LuaUtil.getValueWithIdFromList(foodList, "RefId", foodRefId) as global::com.model.thrift.game.DFood;
                    foodNum = food != null ? food.FoodNum : 0;
                    // Food count and skill points are both needed; the food button is switched on
                    // only when both are met.
                    if (foodNum >= gold)
                    {
                        lackFood.SetActive(false);
                        foodButton.isEnabled = true;
                    }
                    else
                    {
                        lackFood.SetActive(true);
                        foodButton.isEnabled = false;
                        UITipsController.attachTip(lackFood.gameObject, foodRefId, TipOrientation.TO_RT);
                    }
                }
                else
                {
                    skillUpgradeFlag.SetActive(true);
                    skillLvLimitFlag.SetActive(false);
                    button.isEnabled = true;
                }
			}
			else
			{
                // With no skill points the upgrade flag stays visible but the button is disabled.
                // If food suffices the food button is disabled; if not, lackFood shows and the
                // food button's enabled state is left as it was.
                if (spec.IsActive == 4)
                {
                    foodBox.gameObject.SetActive(true);
                    meishiKuang1.SetActive(false);
                    meishikuang2.SetActive(true);
                    global::System.Collections.Generic.List<global::com.model.thrift.game.DFood> foodList = FennoDexApplication.Instance.Variables["FoodList"] as global::System.Collections.Generic.List<global::com.model.thrift.game.DFood>;
                    global::com.model.thrift.game.DFood food = FennoDex.Util.LuaUtil.getValueWithIdFromList(foodList, "RefId", foodRefId) as global::com.model.thrift.game.DFood;
                    if (food != null)
                    {
                        foodNum = food.FoodNum;
                    }
                    if (foodNum >= gold)
                    {
                        lackFood.SetActive(false);
                        foodButton.isEnabled = false;
                    }
                    else
                    {
                        lackFood.SetActive(true);
                        UITipsController.attachTip(lackFood.gameObject, foodRefId, TipOrientation.TO_RT);
                    }
                }
                else
                {
                    skillUpgradeFlag.SetActive(true);
                    skillLvLimitFlag.SetActive(false);
                    button.isEnabled = false;
                }
			}

			// The effect plays only on this operable path, and the flag is cleared so it plays
			// once. On the other paths the flag stays set.
			if(isSkillUpgrade)
            {
                isSkillUpgrade = false;
                skillUpEffect.SetActive(true);
            }
        }
        else
        {
            if (spec.IsActive == 4)
            {
                foodBox.gameObject.SetActive(true);
                meishiKuang1.SetActive(true);
                meishikuang2.SetActive(false);
            }
            else
            {
                skillUpgradeFlag.SetActive(false);
                skillLvLimitFlag.SetActive(true);
            }
        }
        // Runs after every enabling step above, so its disabling always takes effect.
        shieldButton();
    }
    /// <summary>
    /// Disables both upgrade buttons when the info view was opened with reason "backpack" and the
    /// hero's HomeId is empty. It reads heroInfoCtrl.HeroData, not this.heroData, and never
    /// re-enables anything.
    /// </summary>
    public void shieldButton()
    {
        if (heroInfoCtrl.reason.Equals("backpack")&& heroInfoCtrl.HeroData.HomeId == string.Empty)
        {
            button.isEnabled = false;
            foodButton.isEnabled = false;
        }
    }

}
