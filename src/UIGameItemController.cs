/*
 * Builds an item's display name, and optionally a have-versus-need colour tag, from a parameter
 * dictionary, then hands off to a type-specific init hook. The name and count come from an
 * "itemName" string of the form nameXcount, with short resource codes mapped to resource names. An
 * "itemData" record overrides them, and its count is capped by a spec constant. The name's prefix
 * picks the branch. When a "color" key is present, the needed count is compared with what the
 * player owns in the shared lists or profile.
 */
using System;
using UnityEngine;
using FennoDex.Util;
using FennoDex.Cache;
using FennoDex.Application;
using LitJson;
using Thrift.Collections;
using Thrift.Protocol;
using System.Collections.Generic;
using com.model.thrift.game;
using com.model.bean.game.spec;

public abstract class UIGameItemController : UIItemController {
	protected long itemNum = 1;
	protected TBase itemData;
	public string itemStrName {get;protected set;}
	private string color = string.Empty;
	protected string itemName;
	protected string worldChooseMedicaName;
	protected JsonData strData;
	private bool initColor;
	public override void InitItem(object param) {
		strData = FennoDexApplication.Instance.Config["string"] as JsonData;
		
		// param must be a Dictionary<string, object>. itemNum is unboxed with (int), so it must
		// hold an int and not a long.
		var eh = param as Dictionary<string, object>;
		if (eh.ContainsKey ("itemNum")) {
			itemNum = (int)eh ["itemNum"];
		}
		if(eh.ContainsKey("worldChooseMedica")){
			worldChooseMedicaName =(string)eh["worldChooseMedica"] ;
		}
			
		if (eh.ContainsKey("itemName"))	{
			itemName = (string)eh["itemName"];
			// E.g., "r0X1500" gives itemNum 1500 and itemName "gold"; "r1X1.5E3" goes through
			// double parsing and gives 1500 and "diamond".
			if(itemName.Contains("X"))	{
				var temp = itemName.Split(new char[] {'X'});
				
				if (temp[1].Contains("E"))	{
					itemNum = (long)System.Convert.ToDecimal(System.Convert.ToDouble(temp[1]));
				}	else {
					itemNum = long.Parse(temp[1]);
				}
				
				itemName = temp[0];
				if(itemName.Equals("r0")) {
					itemName = "gold";
					IConstant constantBean = FennoDexApplication.getSpecItem<IConstant>("constant-20"); 
					// Gold above the constant-20 value is shown as 999999999.
					if(itemNum > constantBean.Value) {
						itemNum = 999999999;
					}
				} else if (itemName.Equals("r1")) {
					itemName = "diamond";
				} else if (itemName.Equals("kexp")) {
					itemName = "exp";
				} else if (itemName.Equals("r2")) {
					itemName = "blackdiamond";
				}
			}
		}
			
		// Only the key's presence matters; its value is ignored.
		if (eh.ContainsKey("color"))
			{
				this.initColor = true;
			}
			
		// A record overrides the name and count taken from itemName. Chips get a "c-" prefix, and
		// equipment and heroes always count 1.
		if(eh.ContainsKey("itemData")) {
			this.itemData = eh["itemData"] as TBase;
			if (itemData is DChip) {
				var d = itemData as DChip;
				this.itemName = "c-" + d.RefId;
				this.itemNum = d.ChipNum;
			}
			if (itemData is DEquip) {
				var d = itemData as DEquip;
				this.itemName = d.RefId;
				this.itemNum = 1;
			}
			if (itemData is DHero) {
				var d = itemData as DHero;
				this.itemName = d.RefId;
				this.itemNum = 1;
			}
			if (itemData is DProp) {
				var d = itemData as DProp;
				this.itemName = d.RefId;
				this.itemNum = d.PropNum;
			}
			if (itemData is DMedica) {
				var d = itemData as DMedica;
				this.itemName = d.RefId;
				this.itemNum = d.MedicaNum;
			}
			if (itemData is DGem) {
				var d = itemData as DGem;
				this.itemName = d.RefId;
				this.itemNum = d.GemNum;
			}
			if (itemData is DFood) {
				var d = itemData as DFood;
				this.itemName = d.RefId;
				this.itemNum = d.FoodNum;
			}
			IConstant constantBean = FennoDexApplication.getSpecItem<IConstant>("constant-21");
			// Counts above the constant-21 value are clamped to it.
			if(itemNum > constantBean.Value) {
				itemNum = (int)constantBean.Value;
			}
		}
			
		string header = null;
		string body = itemName;
			
		// E.g., "c-hero-12" gives header "hero" and body "hero-12"; "equip-3" gives header "equip"
		// and leaves body unchanged; "gold" falls to the default case.
		string[] h = itemName.Split(new char[] {'-'});
		if(itemName.StartsWith("c-") || itemName.StartsWith("f-")) {
			header = h[1];
			body = itemName.Substring(2);
		}else {
			header = h[0];
		}
			
		switch(header){
			case "equip":
				itemStrName = JsonUtil.getString("ui.equip.name."+body);
				initEquip();
				break;
			case "hero":
				// Hero colouring applies only to chip names. The owned count comes from the
				// matching chip, or 0 if none is found.
				if(initColor && itemName.StartsWith("c"))	{
					var mHeroChipList = FennoDexApplication.Instance.Variables["HeroChipList"] as List<DChip>;
					var heroChip = mHeroChipList.getValueWithIdFromList("RefId", body) as DChip;
					var heroChipNum = 0;
					if (heroChip != null){
						heroChipNum = heroChip.ChipNum;
					}
					judgeColor(heroChipNum);
				}
				itemStrName = color+ JsonUtil.getString("ui.hero.name."+body);
				initHero();
				break;
			case "medica":
				if(initColor)	{
					var medicaList = FennoDexApplication.Instance.Variables["MedicaList"] as List<DMedica>;
					var medica = medicaList.getValueWithIdFromList("RefId", body) as DMedica;
					var medicaNum = 0;
					if (medica != null)
						medicaNum = medica.MedicaNum;
					judgeColor(medicaNum);
				}
				itemStrName = color+JsonUtil.getString("ui.medica.name."+body);
				initMedica();
				break;
			case "gem":
				if(initColor)	{
					var mGemList = FennoDexApplication.Instance.Variables["GemList"] as List<DGem>;
					var gem = mGemList.getValueWithIdFromList("RefId", body) as DGem;
					var gemNum = 0;
					if (gem != null)
						gemNum = gem.GemNum;
					judgeColor(gemNum);
				}
				itemStrName = color+JsonUtil.getString("ui.gem.name."+body);
				initGem();
				break;
			case "prop":
				if(initColor)	{
					var mPropList = FennoDexApplication.Instance.Variables["PropList"] as List<DProp>;
					var prop = mPropList.getValueWithIdFromList("RefId", body) as DProp;
					var propNum = 0;
					if (prop != null)
						propNum = prop.PropNum;
					judgeColor(propNum);
				}
				itemStrName = color+JsonUtil.getString("ui.prop.name."+body);
				initProp();
				break;
			case "food":
				if(initColor)	{
					var mFoodList = FennoDexApplication.Instance.Variables["FoodList"] as List<DFood>;
					var food = mFoodList.getValueWithIdFromList("RefId", body) as DFood;
					var foodNum = 0;
					if (food != null)
						foodNum = food.FoodNum;
					judgeColor(foodNum);
				}				
				itemStrName = color + JsonUtil.getString("ui.food.name."+body);
				initFood();
				break;
			// Property entries call initProperty without setting itemStrName.
			case "p_1":
				initProperty();
				break;
			case "p_2":
				initProperty();
				break;
			case "p_3":
				initProperty();
				break;
			case "p_4":
				initProperty();
				break;
			default:
				// Only gold, diamond and blackdiamond are compared, against profile resource slots
				// 0, 1 and 2.
				if(initColor) {
					var mProfile = HomeController.getPlayerProfile(false);
					if(body.Equals("gold")) {
						judgeColor(mProfile.CurRes[0]);
					}
					if(body.Equals("diamond")) {
						judgeColor(mProfile.CurRes[1]);
					}
					if(body.Equals("blackdiamond")) {
						judgeColor(mProfile.CurRes[2]);
					}
				}
				itemStrName = color + JsonUtil.getString("ui.res.name."+body);
				initResItem();
				break;
			}
	}
	
	/// <summary>
	/// Subclass hooks, each called last in its InitItem branch.
	/// </summary>
	protected virtual void initResItem() {}
	protected virtual void initEquip() {}
	protected virtual void initHero() {}
	protected virtual void initMedica() {}
	protected virtual void initGem() {}
	protected virtual void initProp() {}
	protected virtual void initFood() {}
	protected virtual void initProperty() {}
				
	/// <summary>
	/// Gives a red tag when the needed itemNum exceeds the owned num and a green one otherwise;
	/// e.g., need 10 and own 4 gives "[ff0000]".
	/// </summary>
	private void judgeColor(long num) {
		color = string.Empty;
		if(this.initColor) {
			if(itemNum > num) {
				color = "[ff0000]";
			}else {
				color = "[1eff00]";
			}
		}
	}
}
