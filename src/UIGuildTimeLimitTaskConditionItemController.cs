/*
 * Shows one requirement of a time-limited task as have/need counts. setData resolves a food name
 * to its icon and the player's held amount, records in fullNeed whether the need is met, and
 * colours the count green or red. detailInfo asks the task list controller to open the detail view
 * for this item.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

using LitJson;

using FennoDex.Application;
using FennoDex.Event;
using FennoDex.UI;
using FennoDex.Util;
using com.model.bean.game;
using com.model.bean.game.spec;
using com.model.thrift.game;

public class UIGuildTimeLimitTaskConditionItemController : UIController
{
	public bool fullNeed{ get; set; }
	public UISprite sp;
	public UILabel label;
	public string refName{ get; set; }
	public UIGuildTimeLimitTaskItemController rootCtrl{ get; set; }
	
	public void setData (UIGuildTimeLimitTaskItemController rootCtrl, string name, int num)
	{
		this.rootCtrl = rootCtrl;
		this.refName = name;
		int index = 0;
		bool isEmpty = false;
		// Only names starting with "food-" look up a held amount. Any other name counts as 0 held
		// and keeps the current sprite.
		if (name.StartsWith ("food-")) {
			IFood food = FennoDexApplication.getSpecItem<IFood> (name);
			sp.spriteName = food.Icon;
			List<DFood> foods = FennoDexApplication.Instance.Variables ["FoodList"] as List<DFood>;
			DFood df = LuaUtil.getValueWithIdFromList (foods, "RefId", name) as DFood; 
			if (df != null) {
				index = df.FoodNum;
			}
		}
		string str = label.text;
		string preColor = string.Empty;
		if (index < num) {
			preColor = "FF3030";
			fullNeed = false;
		} else {
			preColor = "32CD32";
			fullNeed = true;
		}
		if (index >= num) {
			// For example, holding 3 of 5 shows "[FF0000]3[ffffff] / 5" with fullNeed false.
			// Holding 5 of 5 shows in green with fullNeed true.
			label.text = "[00FF00]" + index.ToString () + "[ffffff] / " + num.ToString ();
		} else {
			label.text = "[FF0000]" + index.ToString () + "[ffffff] / " + num.ToString ();
		}
    
	}
	
	public void detailInfo ()
	{
		rootCtrl.rootCtrl.setDetaiInfo (refName);
	}
}
