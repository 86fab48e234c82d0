/*
 * Displays one required ingredient slot: an icon and an "owned / needed" count. setData chooses
 * the food atlas or the prop atlas from the ref id prefix and fetches the icon from the matching
 * spec. It finds the owned quantity by scanning the global FoodList or PropList variable. It then
 * writes a green or red count label and records in fullNeed whether the requirement is met.
 */
using System.Collections.Generic;
using UnityEngine;
using com.model.thrift.game;
using com.model.bean.game.spec;
using FennoDex.Application;
using FennoDex.Util;

public class UIFoodMaterialItemController : UIController
{
	public UISprite sp;
	public UILabel  label;
    public UIAtlas  foodAtl;
    public UIAtlas  propAtl;
	/// <summary>
	/// fullNeed is true when the owned count is at least the required count. Only setData sets it.
	/// </summary>
	public bool fullNeed{ get; set; }
	public string refName{ get; set; }
	
	public void setData(string name, int num)
	{
		this.refName = name;
		// ownedNum stays 0 when the item is missing from the list or the list is not stored.
		int ownedNum = 0;
		bool havaIngredient=false;
		
		// A name with neither the "food-" nor the "prop-" prefix keeps the previous sprite and
		// atlas, and counts as owning 0.
		if (name.StartsWith("food-"))
		{
			IFood needFoodData = FennoDexApplication.getSpecItem<IFood>(name);
			sp.atlas = this.foodAtl;
			sp.spriteName = needFoodData.Icon;

            // 编辑数据
            //需要的食材
            if (FennoDexApplication.Instance.Variables["FoodList"] is List<DFood>) {
                foreach (DFood dFood in FennoDexApplication.Instance.Variables["FoodList"] as List<DFood>) {
                    // The first list entry whose RefId matches is used. The break stops the scan,
                    // so later duplicates are ignored.
                    if (dFood.RefId.Equals(name)) {   
                        //该食材在食材仓库里
                        ownedNum = dFood.FoodNum;
                        havaIngredient=true;
                        break;
                    }
                }
            }
		}
		else if (name.StartsWith("prop-"))
		{
			IProp needPropData = FennoDexApplication.getSpecItem<IProp>(name);
			sp.atlas = this.propAtl;
			sp.spriteName=needPropData.Icon;

            //需要道具
            if (FennoDexApplication.Instance.Variables["PropList"] is List<DProp>) {
                foreach (DProp dProp in FennoDexApplication.Instance.Variables["PropList"] as List<DProp>) {
                    if (dProp.RefId.Equals(name)) {
                        ownedNum = dProp.PropNum;
                        havaIngredient=true;
                        break;
                    }
                }
            }
		}

        string str = label.text;
        string color = string.Empty;

        // For example, owning 3 with 5 needed sets fullNeed to false and shows "[FF0000]3[ffffff]
        // / 5" in NGUI color markup, with the owned count in red. A requirement of 0 always shows
        // green.
        if (ownedNum < num) {
            color = "FF3030";
            this.fullNeed = false;
        }else{
            color = "32CD32";
            this.fullNeed = true;
        } 
        if (ownedNum >= num) {
            label.text = "[00FF00]" + ownedNum.ToString() + "[ffffff] / " + num.ToString();
        }else{
            label.text = "[FF0000]" + ownedNum.ToString() + "[ffffff] / " + num.ToString();
        }
	}
}
