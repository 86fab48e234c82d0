/*
 * Shows one dish in the food menu: its icon, name and cooking time, up to four buff lines, and
 * markers for new and cookable dishes. setData stores the food id before calling needMateral,
 * which reads that id to check each needed material through a single material item. setNotData
 * shows the empty-slot object instead of the filled one.
 */
using System;
using UnityEngine;
using com.model.thrift.game;
using com.model.bean.game.spec;
using FennoDex.UI;
using FennoDex.Util;
using LitJson;
using FennoDex.Application;

public class UIfoodMenuItemController : UIController
{
    public GameObject obj1;
    public GameObject obj2;
    public UISprite DishIcon;
    public UILabel DishName;
    public UILabel DishTime;
    public UILabel lab1;
    public UILabel lab2;
    public UILabel lab3;
    public UILabel lab4;
    public GameObject canCook;
    public GameObject newCook;
    public UIFoodMenuController foodMenuCtrl { get; set; }
    public GameObject item;
    public UIAtlas alt;
    public string foodItemId { get; set; }

    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }

    public void setData(UIFoodMenuController rootCtrl, string foodItemId, int n)
    {
        // Must be set before needMateral runs, since needMateral looks the spec up by this field.
        this.foodItemId = foodItemId;

        IFood food = FennoDexApplication.getSpecItem<IFood>(foodItemId);
        DishIcon.spriteName = food.Icon;
        needMateral();
        JsonData str = FennoDexApplication.Instance.Config["string"] as JsonData;
        DishName.text = JsonUtil.getString("ui.food.name." + foodItemId);
        // MakeTime in seconds is turned into milliseconds and split into hours, minutes and
        // seconds, e.g. 3725 s gives 01:02:05.
        int timeNum = food.MakeTime * 1000;
        string time = string.Format("{0:00}:{1:00}:{2:00}", (timeNum / 3600000), ((timeNum % 3600000) / 60000), (((timeNum % 3600000) % 60000) / 1000));
        DishTime.text = JsonUtil.getString("ui.food.time") + " " + time;
        string skill1 = food.HeroBuff[0];
        if (string.IsNullOrEmpty(skill1))
        {
            lab1.text = string.Empty;
        }
        else
        {
            lab1.text = UITipsController.getSkillDiscription(skill1, 1);   
        }
        if (food.HeroBuff.Length == 2)
        {
            string skill2 = food.HeroBuff[1];
            lab2.text = UITipsController.getSkillDiscription(skill2, 1);
        }
        else
        {
            lab2.gameObject.SetActive(false);
        }
        if (food.TeamBuff != 0)
        {
            lab3.text = JsonUtil.getString("ui.food.buff.teambuff") + "+" + ((float)(food.TeamBuff * 100)).ToString() + "%";
            if (!string.IsNullOrEmpty(food.MonsterBuff))
            {
                string skill4 = food.MonsterBuff;
                lab4.text = UITipsController.getSkillDiscription(skill4, 1);
            }
            else if (food.GuardianSatiation != 0)
            {
                lab4.text = JsonUtil.getString("ui.food.buff.guardian") + "+" + food.GuardianSatiation.ToString();
            }
            else
            {
                lab4.gameObject.SetActive(false);
            }
        }
        else if (!string.IsNullOrEmpty(food.MonsterBuff))
        {
            string skill3 = food.MonsterBuff;
            lab3.text = UITipsController.getSkillDiscription(skill3, 1);
            if (food.GuardianSatiation != 0)
            {
                lab4.text = JsonUtil.getString("ui.food.buff.guardian") + "+" + food.GuardianSatiation.ToString();
            }
            else
            {
                lab4.gameObject.SetActive(false);
            }
        }
        else
        {
            // With no team buff and no monster buff, satiation is shown even when it is zero.
            lab3.text = JsonUtil.getString("ui.food.buff.guardian") + "+" + food.GuardianSatiation.ToString();
            lab4.gameObject.SetActive(false);
        }
        foodMenuCtrl = rootCtrl;
        // An n of 1 shows the new marker. Any other value hides it.
        if (n == 1)
        {
            newCook.gameObject.SetActive(true);
        }
        else
        {
            newCook.gameObject.SetActive(false);
        }

        // Shows the filled-slot object and hides the empty one, the reverse of setNotData.
        obj1.gameObject.SetActive(true);
        obj2.gameObject.SetActive(false);
    }
    private void needMateral()
    {
        //食物是否可做 
        int n = 0;
        IFood food = FennoDexApplication.getSpecItem<IFood>(foodItemId);
        for (int i = 0; i < food.NeedItemList.Length; i++)
        {
            // Entries that are null or the text "null" are skipped. The rest are split at 'X' into
            // item id and count, e.g. "1001X3" gives id "1001" and count 3. int.Parse throws if
            // the count part is missing or not a number.
            if (food.NeedItemList[i] != null && !food.NeedItemList[i].Equals("null"))
            {
                string[] items = food.NeedItemList[i].Split('X');
                // Every material reuses the same item component, which is set up again per entry.
                // Its fullNeed is read right after each setData.
                UIFoodMaterialItemController foodM = item.GetComponent<UIFoodMaterialItemController>();
                foodM.setData(items[0], int.Parse(items[1]));
                if (!foodM.fullNeed)
                {
                    n = n + 1;
                }
            }
        }
        // The dish counts as cookable only when no material falls short. Only then is the marker
        // shown and given the atlas and sprite.
        if (n > 0)
        {
            canCook.gameObject.SetActive(false);
        }
        else
        {
            canCook.gameObject.SetActive(true);
            canCook.gameObject.GetComponent<UISprite>().atlas = alt;
            canCook.gameObject.GetComponent<UISprite>().spriteName = "kepengzhi";
        }
    }

    public void setNotData(UIFoodMenuController rootCtrl)
    {
        foodMenuCtrl = rootCtrl;
        obj1.gameObject.SetActive(false);
        obj2.gameObject.SetActive(true);
    }
}
