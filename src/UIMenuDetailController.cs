/*
 * Drives the left-hand recipe panel, which shows one dish's icon, cooking time, buffs and required
 * ingredients, plus the hero chosen to cook it. The dish id comes from the food menu in the Home
 * scene and from the guild time-limit task otherwise. Start builds everything once, checks the
 * "FoodHero" and "caipu" variables, and sets inited. OnEnable then rebuilds the panel through
 * updateMenuDetail each time it is shown again. needMateral creates one ingredient slot per
 * requirement and enables the cook button only when every requirement is met.
 */
using FennoDex.Application;
using FennoDex.UI;
using FennoDex.Util;
using LitJson;
using System.Collections.Generic;
using UnityEngine;
using com.model.thrift.game;
using com.model.bean.game.spec;

public class UIMenuDetailController : UIController
{
    public GameObject AddObj;
    public GameObject headIcon;
    public UISprite qualityBox;
    public UISprite qualityBackground;
    public UITexture headTex;
    public UILabel cutTime;
    public GameObject beginCook;
    public GameObject sure;

    /// <summary>
    /// Start sets this flag, and it stops OnEnable from refreshing before Start has filled the
    /// panel for the first time.
    /// </summary>
    bool inited = false;

    public GameObject menuObj;// 菜单请背包界面对象

    //菜信息控制菜
    public UISprite DishIcon;
    public UILabel DishName;
    public UILabel DishTime;
    public UILabel lab1;
    public UILabel lab2;
    public UILabel lab3;
    public UILabel lab4;
    public UILabel DishDescription;
    public UnityEngine.Object material;

    public Transform guild;//容纳原材料的集合点
    /// <summary>
    /// Set by updateMenuDetail and Start, and read again by needMateral, so it must be assigned
    /// before needMateral runs.
    /// </summary>
    string foodItemIdObj; //当前菜的 ID

    public UISprite add;

    public DHero heroData { get; set; }

    //更新左边菜的信息
    public void updateMenuDetail()
    {
        // Same layout as Start, but it also resets the time-cut label and re-shows lab4, which an
        // earlier refresh may have hidden.
        string curScene = (string)FennoDexApplication.Instance.Variables["current_scene"];
        
        if (curScene == "Home")
        {
            foodItemIdObj = menuObj.GetComponent<UIFoodMenuController>().getCurChooseItem().foodItemId;
        }
        else
        {
            foodItemIdObj = menuObj.GetComponent<UIGuildTimeLimitTaskController>().getCurFoodName();
        }
        IFood mfood = FennoDexApplication.getSpecItem<IFood>(foodItemIdObj);

        DishIcon.spriteName = mfood.Icon;
        // Reset to no reduction here; initHero rewrites it when a hero is chosen.
        cutTime.text = "-0%";
        JsonData strings = FennoDexApplication.Instance.Config["string"] as JsonData;
        DishName.text = JsonUtil.getString("ui.food.name." + foodItemIdObj);
        // MakeTime is in seconds and is turned into milliseconds before splitting, e.g. 3725 s
        // gives 3725000 ms and shows "01:02:05".
        int make_time = mfood.MakeTime * 1000;
        string showT = string.Format("{0:00}:{1:00}:{2:00}", (make_time / 3600000), (make_time % 3600000) / 60000, (make_time % 3600000 % 60000) / 1000);
        DishTime.text = JsonUtil.getString("ui.food.time") + " " + showT;
        DishDescription.text = JsonUtil.getString("ui.food.description." + foodItemIdObj);
        // lab1 always shows the first hero buff, blank when empty; lab2 is shown only when there
        // are exactly two entries.
        string lab1ID = mfood.HeroBuff[0];
        if (string.IsNullOrEmpty(lab1ID))
        {
            lab1.text = string.Empty;
        }
        else
        {
            lab1.text = UITipsController.getSkillDiscription(lab1ID, 1);
        }
        if (mfood.HeroBuff.Length == 2)
        {
            lab2.gameObject.SetActive(true);
            string lab2ID = mfood.HeroBuff[1];
            lab2.text = UITipsController.getSkillDiscription(lab2ID, 1);
        }
        else
        {
            lab2.gameObject.SetActive(false);
        }
        // Ingredient slots are named by their index; old ones are removed by their child position.
        // Destroy only runs at the end of the frame, so the new slots coexist with the old ones
        // until then.
        if (guild.childCount != 0)
        {
            for (int i = 0; i < guild.childCount; i++)
            {
                Destroy(guild.GetChild(i).gameObject);   // 重新填充左边菜谱 所需要的材料信息
            }
        }
        needMateral();
        lab4.gameObject.SetActive(true);
        // Buff lines fill in priority order: team buff first, then monster buff, then guardian
        // satiation. Whichever is left over moves into lab4, and lab4 is hidden when nothing is
        // left. A TeamBuff of 0.15 shows "+15%".
        if (mfood.TeamBuff != 0.0f)
        {
            lab3.text = JsonUtil.getString("ui.food.buff.teambuff") + "+" + (mfood.TeamBuff * 100).ToString() + "%";
            if (!string.IsNullOrEmpty(mfood.MonsterBuff))
            {
                string lab4ID = mfood.MonsterBuff;
                lab4.text = UITipsController.getSkillDiscription(lab4ID, 1);
            }
            else if (mfood.GuardianSatiation != 0)
            {
                lab4.text = JsonUtil.getString("ui.food.buff.guardian") + "+" + mfood.GuardianSatiation.ToString();
            }
            else
            {
                lab4.gameObject.SetActive(false);
            } 
        }
        else if (!string.IsNullOrEmpty(mfood.MonsterBuff))
        {
            string lab3ID = mfood.MonsterBuff;
            lab3.text = UITipsController.getSkillDiscription(lab3ID, 1);
            if (mfood.GuardianSatiation != 0)
            {
                lab4.text = JsonUtil.getString("ui.food.buff.guardian") + "+" + mfood.GuardianSatiation.ToString();
            }
            else
            {
                lab4.gameObject.SetActive(false);
            }
        }
        else
        {
            // With neither a team buff nor a monster buff, lab3 shows the guardian value even when
            // it is 0.
            lab3.text = JsonUtil.getString("ui.food.buff.guardian") + "+" + mfood.GuardianSatiation.ToString();
            lab4.gameObject.SetActive(false);
        }



    }
    //载入界面时 更新左边菜的信息
    void Start()
    {
        string curScene = (string)FennoDexApplication.Instance.Variables["current_scene"];

        if (curScene == "Home")
        {
            foodItemIdObj = menuObj.GetComponent<UIFoodMenuController>().getCurChooseItem().foodItemId;
        }
        else
        {
            foodItemIdObj = menuObj.GetComponent<UIGuildTimeLimitTaskController>().getCurFoodName();
        }
        IFood mfood = FennoDexApplication.getSpecItem<IFood>(foodItemIdObj);

        DishIcon.spriteName = mfood.Icon;
        JsonData strings = FennoDexApplication.Instance.Config["string"] as JsonData;
        DishName.text = JsonUtil.getString("ui.food.name." + foodItemIdObj);
        int make_time = mfood.MakeTime * 1000;
        string showT = string.Format("{0:00}:{1:00}:{2:00}", (make_time / 3600000), (make_time % 3600000) / 60000, (make_time % 3600000 % 60000) / 1000);
        DishTime.text = JsonUtil.getString("ui.food.time") + " " + showT;
        DishDescription.text = JsonUtil.getString("ui.food.description." + foodItemIdObj);
        string lab1ID = mfood.HeroBuff[0];
        if (string.IsNullOrEmpty(lab1ID))
        {
            lab1.text = string.Empty;
        }
        else
        {
            lab1.text = UITipsController.getSkillDiscription(lab1ID, 1);
        }
        if (mfood.HeroBuff.Length == 2)
        {
            lab2.gameObject.SetActive(true);
            string lab2ID = mfood.HeroBuff[1];
            lab2.text = UITipsController.getSkillDiscription(lab2ID, 1);
        }
        else
        {
            lab2.gameObject.SetActive(false);
        }
        //所需材料信息填充

        if (guild.childCount != 0)
        {
            for (int i = 0; i < guild.childCount; i++)
            {
                // Looks up each slot by the name needMateral gave it, the index from NeedItemList.
                Destroy(guild.transform.FindChild(i.ToString()).gameObject);   // 重新填充左边菜谱 所需要的材料信息
            }
        }
        needMateral();

        if (mfood.TeamBuff != 0.0f)
        {
            lab3.text = JsonUtil.getString("ui.food.buff.teambuff") + "+" + (mfood.TeamBuff * 100).ToString() + "%";
            if (!string.IsNullOrEmpty(mfood.MonsterBuff))
            {
                string lab4ID = mfood.MonsterBuff;
                lab4.text = UITipsController.getSkillDiscription(lab4ID, 1);
            }
            else if (mfood.GuardianSatiation != 0)
            {
                lab4.text = JsonUtil.getString("ui.food.buff.guardian") + "+" + mfood.GuardianSatiation.ToString();
            }
            else
            {
                lab4.gameObject.SetActive(false);
            } 
        }
        else if (!string.IsNullOrEmpty(mfood.MonsterBuff))
        {
            string lab3ID = mfood.MonsterBuff;
            lab3.text = UITipsController.getSkillDiscription(lab3ID, 1);
            if (mfood.GuardianSatiation != 0)
            {
                lab4.text = JsonUtil.getString("ui.food.buff.guardian") + "+" + mfood.GuardianSatiation.ToString();
            }
            else
            {
                lab4.gameObject.SetActive(false);
            }
        }
        else
        {
            lab3.text = JsonUtil.getString("ui.food.buff.guardian") + "+" + mfood.GuardianSatiation.ToString();
            lab4.gameObject.SetActive(false);
        }

        // At first show heroData holds whatever setData stored before Start, and a null value
        // hides the head icon.
        initHero();
        inited = true;
        if (FennoDexApplication.Instance.Variables.ContainsKey("FoodHero"))
        {
            // Clears any hero left from an earlier selection, so OnEnable only picks up a hero
            // chosen after this panel opened.
            FennoDexApplication.Instance.Variables.Remove("FoodHero");
        }
        // The "caipu" flag opens the panel for viewing only: hero selection is disabled, sure
        // replaces the cook button, and the flag is consumed so the next opening goes back to the
        // normal mode.
        if (FennoDexApplication.Instance.Variables.ContainsKey("caipu"))
        {
            AddObj.GetComponent<UIButton>().isEnabled = false;
            add.spriteName = "huangjiahao1";
            sure.gameObject.SetActive(true);
            beginCook.gameObject.SetActive(false);
            FennoDexApplication.Instance.Variables.Remove("caipu");
        }
        else
        {
            AddObj.GetComponent<UIButton>().isEnabled = true;
            add.spriteName = "guowangjiahao";
            sure.gameObject.SetActive(false);
            beginCook.gameObject.SetActive(true);
        }
    }

    public void setData(DHero hero)
    {
        this.heroData = hero;
    }

    //检查原料 按钮使能控制
    private void needMateral()
    {
        // Counts the ingredients the player does not fully have; a single shortfall disables the
        // cook button.
        int curNeed = 0;

        IFood mfood = FennoDexApplication.getSpecItem<IFood>(foodItemIdObj);

        for (int i = 0; i < mfood.NeedItemList.Length; i++)
        {
            // Empty entries, either null or the literal string "null", are skipped, but their
            // index is still used up, so slot names can have gaps.
            if (mfood.NeedItemList[i] == null) { continue; }
            if (mfood.NeedItemList[i].Equals("null")) { continue; }
            // Entries are in "idXcount" form, e.g. "itemX3" gives id "item" and a need of 3;
            // int.Parse throws if the part after 'X' is not a number.
            string[] targetInfo = mfood.NeedItemList[i].Split('X');
            GameObject MaterialItem = Instantiate(material) as GameObject;

            // The slot is named by its list index, which is what Start's FindChild lookup relies
            // on.
            LuaUtil.initGameObject(MaterialItem, guild, i.ToString());  //初始化材料格子

            UIFoodMaterialItemController materialItemCtrl = MaterialItem.GetComponent<UIFoodMaterialItemController>();
            materialItemCtrl.setData(targetInfo[0], int.Parse(targetInfo[1]));
            if (!materialItemCtrl.fullNeed)
            {
                curNeed++;
            }
        }
        if (curNeed > 0)
        {
            beginCook.GetComponent<UIButton>().isEnabled = false;
        }
        else
        {
            beginCook.GetComponent<UIButton>().isEnabled = true;
        }
    }

    void OnEnable()
    {
        // The grid is re-enabled on every enable so it lays out the ingredient slots again.
        guild.gameObject.GetComponent<UIGrid>().enabled = true;
        if (!inited)
        {
            return;
        }
        updateMenuDetail();
        // A hero picked in another panel is passed back through the "FoodHero" variable and read
        // here when this panel becomes visible again.
        if (FennoDexApplication.Instance.Variables.ContainsKey("FoodHero"))
        {
            heroData = FennoDexApplication.Instance.Variables["FoodHero"] as DHero;
            initHero();
        }
    }

    public void initHero()
    {
        if (heroData == null)
        {
            headIcon.SetActive(false);
            return;
        }
        headIcon.SetActive(true);
        // The hero's quality picks both the frame sprites and the "quality-N" food-quality spec,
        // e.g. a ReduceMakeFoodTime of 0.2 shows "-20%".
        IHero specRole = FennoDexApplication.getSpecItem<IHero>(heroData.RefId);
        int q = specRole.Quality;
        string qualityStr = "quality-" + q.ToString();
        IFoodQulity qSpec = FennoDexApplication.getSpecItem<IFoodQulity>(qualityStr);
        cutTime.text = "-" + (qSpec.ReduceMakeFoodTime * 100).ToString() + "%";
        qualityBox.spriteName = "pinzhik" + specRole.Quality.ToString();
        qualityBackground.spriteName = "pinzhidi" + specRole.Quality.ToString();
        headTex.mainTexture = UIHeroController.generateHeroHeadTexture(specRole, true, UIRoleController.CS_HERO_HEAD);
    }

    void Update()
    {
    }

    protected new void OnDestroy()
    {
        // The head texture was generated by generateHeroHeadTexture for this panel, so it is
        // destroyed here before the base cleanup runs.
        if (headTex.mainTexture != null)
        {
            Destroy(headTex.mainTexture);
            headTex.mainTexture = null;
        }
        base.OnDestroy();
    }
}
