/*
 * Shows one shared item tooltip while an attached item is held down. attachTip hooks a press
 * handler onto an item. The first press loads the UITips prefab and keeps its controller in the
 * static tipInstance. Each press then calls init and moves the tip 50 pixels above or below the
 * pointer through MainUICamera, and release hides it. init picks one of four corner panels by
 * orientation and fills its labels from string keys chosen by the item name's prefix; skill text
 * is built by getSkillDiscription from spec values scaled by level.
 */
using UnityEngine;
using FennoDex.UI;
using FennoDex.Controller;
using FennoDex.Resource;
using FennoDex.Util;
using FennoDex.Event;
using com.model.bean.game.spec;
using FennoDex.Application;
public class UITipsController : NormalController
{
    public GameObject LTTip;             //左上的TIP
    public GameObject LBTip;             //左下的TIP
    public GameObject RTTip;             //右上的TIP
    public GameObject RBTip;             //右下的TIP
    public UILabel LTItemNameLabel;      //左上装备名字
    public UILabel LTItemDescription;    //左上装备描述
    public UILabel LBItemNameLabel;      //左下装备名字
    public UILabel LBItemDescription;    //左下装备描述
    public UILabel RTItemNameLabel;      //右上装备名字
    public UILabel RTItemDescription;    //右上装备描述
    public UILabel RBItemNameLabel;      //右下装备名字
    public UILabel RBItemDescription;    //右下装备描述
    /// <summary>
    /// One tooltip object is shared by every item that attachTip was called for; it is created on
    /// the first press and reused afterwards.
    /// </summary>
    static UITipsController tipInstance;

    /// <summary>
    /// Adds a press handler to itemObj. A null itemObj attaches nothing, and calling this twice on
    /// one object adds a second handler.
    /// </summary>
    public static void attachTip(GameObject itemObj, string itemName, TipOrientation tipOrientation)
    {
        if (itemObj == null)
            return;
        UIEventListener uEL = UIEventListener.Get(itemObj);
        uEL.onPress += delegate(GameObject obj, bool isPressed)
        {
            if (isPressed == true)
            {
                if (tipInstance == null)
                {
                    //创建tips
                    UnityEngine.Object bundle = ResourceManager.Instance.loadFromBundle("Global", "UITips");
                    GameObject uiTips = Instantiate(bundle) as GameObject;
                    uiTips.transform.parent = UIManager.Instance.uiAttach;
                    uiTips.transform.localPosition = Vector3.zero;
                    uiTips.transform.localScale = Vector3.one;
                    tipInstance = uiTips.GetComponent<UITipsController>();
                }
                tipInstance.gameObject.SetActive(true);
                // init runs on every press, so the one shared tip shows whichever item was pressed
                // last.
                tipInstance.init(itemName, tipOrientation);
                // The 50 pixel offset is applied in screen space before conversion. For example,
                // pointer (400, 300) with TO_LT becomes (400, 350), which is then turned into a
                // world point by MainUICamera.
                Vector3 tipsPos = Vector3.zero;
                if (tipOrientation == TipOrientation.TO_LT || tipOrientation == TipOrientation.TO_RT)        //显示在上方
                {
                    tipsPos = Input.mousePosition + new Vector3(0, 50, 0);
                }
                else            //显示在下方
                {
                    tipsPos = Input.mousePosition + new Vector3(0, -50, 0);
                }
                tipsPos = UIManager.Instance.MainUICamera.ScreenToWorldPoint(tipsPos);
                tipInstance.transform.position = tipsPos;

                if (itemObj == null)
                {
                    tipInstance.gameObject.SetActive(false);
                }
            }
            else
            {
                // Releasing any attached item hides the shared tip.
                tipInstance.gameObject.SetActive(false);
            }
        };
    }


    /// <summary>
    /// Shows exactly one of the four corner panels and fills that panel's name and description
    /// labels from the string table.
    /// </summary>
    public void init(string itemName, TipOrientation tipOrientation)
    {
        UILabel itemName2use = null;
        UILabel itemDescription2use = null;
        LuaUtil.exchangeLayer(gameObject, 18);
        switch (tipOrientation)
        {
            case TipOrientation.TO_LT:
                LTTip.SetActive(true);
                LBTip.SetActive(false);
                RTTip.SetActive(false);
                RBTip.SetActive(false);
                itemName2use = LTItemNameLabel;
                itemDescription2use = LTItemDescription;
                break;
            case TipOrientation.TO_LB:
                LTTip.SetActive(false);
                LBTip.SetActive(true);
                RTTip.SetActive(false);
                RBTip.SetActive(false);
                itemName2use = LBItemNameLabel;
                itemDescription2use = LBItemDescription;
                break;
            case TipOrientation.TO_RT:
                LTTip.SetActive(false);
                LBTip.SetActive(false);
                RTTip.SetActive(true);
                RBTip.SetActive(false);
                itemName2use = RTItemNameLabel;
                itemDescription2use = RTItemDescription;
                break;
            case TipOrientation.TO_RB:
                LTTip.SetActive(false);
                LBTip.SetActive(false);
                RTTip.SetActive(false);
                RBTip.SetActive(true);
                itemName2use = RBItemNameLabel;
                itemDescription2use = RBItemDescription;
                break;
            // An orientation outside the four cases falls back to the top-left panel.
            default:
                LTTip.SetActive(true);
                LBTip.SetActive(false);
                RTTip.SetActive(false);
                RBTip.SetActive(false);
                itemName2use = LTItemNameLabel;
                itemDescription2use = LTItemDescription;
                break;
        }

        LitJson.JsonData stringConfig = FennoDexApplication.Instance.Config["string"] as LitJson.JsonData;
        // Prefixes are tested in order and the first match wins; a name matching none of them uses
        // the generic ui.item keys.
        if (itemName.StartsWith("equip"))
        {
            IEquip equipSpec = FennoDexApplication.getSpecItem<IEquip>(itemName);
            // Four values from Reinforcement for this equipment spec are truncated to int and used
            // as the description's placeholders.
            float[] args = Reinforcement.Instance.getNewBattleProperty(equipSpec);
            itemName2use.text = JsonUtil.getString("ui.equip.name." + itemName);
            itemDescription2use.text = JsonUtil.getString("ui.item.description.equip", (int)args[0], (int)args[1], (int)args[2], (int)args[3]);
        }
        else if (itemName.StartsWith("c-hero"))
        {
            // Dropping the two-character "c-" prefix lets chip items reuse the base name key. For
            // example, "c-hero01" reads ui.hero.name.hero01 and then appends the chip suffix.
            itemName = itemName.Substring(2);
            itemName2use.text = JsonUtil.getString("ui.hero.name." + itemName) + JsonUtil.getString("ui.item.name.chip");
            itemDescription2use.text = JsonUtil.getString("ui.item.description.heroChip");
        }
        else if (itemName.StartsWith("hero"))
        {
            itemName2use.text = JsonUtil.getString("ui.hero.name." + itemName);
            itemDescription2use.text = JsonUtil.getString("ui.hero.description." + itemName);
        }
        else if (itemName.StartsWith("c-equip"))
        {
            itemName = itemName.Substring(2);
            itemName2use.text = JsonUtil.getString("ui.equip.name." + itemName) + JsonUtil.getString("ui.item.name.chip");
            itemDescription2use.text = JsonUtil.getString("ui.item.description.equipChip");
        }
        else if (itemName.StartsWith("gem"))
        {
            itemName2use.text = JsonUtil.getString("ui.gem.name." + itemName);
            itemDescription2use.text = JsonUtil.getString("ui.gem.description." + itemName);
        }
        else if (itemName.StartsWith("medica"))
        {
            itemName2use.text = JsonUtil.getString("ui.medica.name." + itemName);
            itemDescription2use.text = JsonUtil.getString("ui.medica.description." + itemName);
        }
        else if (itemName.StartsWith("prop"))
        {
            itemName2use.text = JsonUtil.getString("ui.prop.name." + itemName);
            itemDescription2use.text = JsonUtil.getString("ui.prop.description." + itemName);
        }
        else if (itemName.StartsWith("food"))
        {
            itemName2use.text = JsonUtil.getString("ui.food.name." + itemName);
            itemDescription2use.text = JsonUtil.getString("ui.food.description." + itemName);
        }
        else if (itemName.StartsWith("f-food"))
        {
            itemName2use.text = JsonUtil.getString("ui.food.name." + itemName);
            itemDescription2use.text = JsonUtil.getString("ui.food.description." + itemName);
        }
        else if (itemName.StartsWith("skill"))
        {
            bool isHeroSkill = false;
            string skillId = null;
            int skillLv = 1;
            // A skill name may carry a level after 'X': "skill7X3" gives id "skill7", level 3 and
            // a "  lv3" suffix. Without an 'X' the level stays 1 and no suffix is shown.
            string[] splitName = itemName.Split('X');
            skillId = splitName[0];
            if (splitName.Length > 1)
            {
                isHeroSkill = true;
                skillLv = int.Parse(splitName[1]);
            }

            string skillLvString = string.Empty;

            if (isHeroSkill)
            {
                skillLvString = "  lv" + skillLv;
            }

            itemName2use.text = JsonUtil.getString("ui.skill.name." + skillId) + skillLvString;
            itemDescription2use.text = getSkillDiscription(skillId, skillLv);
        }
        else
        {
            itemName2use.text = JsonUtil.getString("ui.item.name." + itemName);
            itemDescription2use.text = JsonUtil.getString("ui.item.description." + itemName);
        }


    }
    /// <summary>
    /// Builds the formatted description for a skill at a given level. A null or empty id, or the
    /// text "null", returns an empty string.
    /// </summary>
    public static string getSkillDiscription(string skillId , int skillLv)
    {
        if (skillId == null || skillId.Equals(string.Empty) || skillId.Equals("null"))
        {
            return string.Empty;
        }
        // Slot layout: 0 is the power rate, 1 the level-scaled affect value, 2 the affect percent,
        // then four slots per buff starting at index 3. Fifteen slots hold buffs 0 to 2, with the
        // last one ending at index 14.
        object[] paraList = new object[15];
        ISkill skillSpec = FennoDexApplication.getSpecItem<ISkill>(skillId);
        paraList[0] = Mathf.Abs(skillSpec.PowerAffectRate);

        // Values grow linearly from level 1. For example, AffectValue 10 and ValueIncrease 2 at
        // level 3 give 10 + 2 × 2 = 14. Negative results are shown as their magnitude.
        float skillValue_0 = skillSpec.AffectValue + (skillLv - 1) * skillSpec.ValueIncrease;
        paraList[1] = skillValue_0 < 0 ? -1.0f * skillValue_0 : skillValue_0;

        float skillValue_1 = skillSpec.AffectPercent;
        paraList[2] = skillValue_1 < 0 ? -1.0f * skillValue_1 : skillValue_1;

        for (int i = 0; i < skillSpec.BuffList.Length; i++)
        {
            // Buff entries that are empty or "null" are skipped, leaving their four slots null.
            if (!skillSpec.BuffList[i].Equals("null") && !skillSpec.BuffList[i].Equals(string.Empty))
            {
                IBuff buffSpec = FennoDexApplication.getSpecItem<IBuff>(skillSpec.BuffList[i]);

                float skillBuffValue_param1 = buffSpec.Param1 + (skillLv - 1) * buffSpec.ParaInc1;
                float skillBuffValue_param2 = buffSpec.Param2 + (skillLv - 1) * buffSpec.ParaInc2;
                float skillBuffValue_param3 = buffSpec.Param3 + (skillLv - 1) * buffSpec.ParaInc3;
                float skillBuffValue_duration = buffSpec.Duration + (skillLv - 1) * buffSpec.DunrationIncrease;

                paraList[i * 4 + 3] = skillBuffValue_param1 < 0 ? -1.0f * skillBuffValue_param1 : skillBuffValue_param1;
                paraList[i * 4 + 4] = skillBuffValue_param2 < 0 ? -1.0f * skillBuffValue_param2 : skillBuffValue_param2;
                paraList[i * 4 + 5] = skillBuffValue_param3 < 0 ? -1.0f * skillBuffValue_param3 : skillBuffValue_param3;
                // Duration keeps its sign, unlike the three buff parameters above.
                paraList[i * 4 + 6] = skillBuffValue_duration;
            }
        }
        LitJson.JsonData stringConfig = FennoDexApplication.Instance.Config["string"] as LitJson.JsonData;
        // The lookup key is "ui.skill.discription." plus the skill id, with paraList passed as the
        // format arguments.
        return JsonUtil.getString("ui.skill.discription." + skillId, paraList);
    }
}
