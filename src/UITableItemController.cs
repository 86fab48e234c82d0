/*
 * Drives one dining-table slot of a food screen from a DFoodTable record and the global game
 * clock. setTableData picks a visual state once. For slots named "2", "5" and "8" it first checks
 * the player's VIP level against a building spec and shows a lock via setVip when it is too low.
 * Otherwise the food id and the WaitHeroTime/DiningEndTime timestamps choose between open,
 * waiting, eating and finished. Update then re-checks the same timestamps every frame to refresh
 * the food icon, table animation, seated hero and countdown bar. foodCtrl must be assigned before
 * either reaches a table with food, since both dereference its grid.
 */
using System;
using UnityEngine;
using com.model.bean.game.spec;
using com.model.thrift.game;
using FennoDex.Util;
using FennoDex.Application;
using LitJson;

public class UITableItemController : UIItemController
{
	public GameObject		table1;
	public GameObject		table2;
	/// <summary>
	/// Only written and read through setCurrentChooseMethod and getCurrentChooseMethod; nothing
	/// else in this class uses it.
	/// </summary>
	private int				currentChoose;
	public Animator			tableAni;
	public UnityEngine.Object		roleRoot;
	public Transform		avatorAnchor;
	public TextMesh			time;
	/// <summary>
	/// Time left until DiningEndTime, in the global clock's units, recomputed each frame while
	/// eating and used for the progress bar.
	/// </summary>
	private long			remain;
	public tk2dUIProgressBar		proObj;
	public TextMesh			vipText;
	public TextMesh			diamondNumText;
	public UIButton			boxButton;

	/// <summary>
	/// Building spec id picked by setVip; it keeps its last value between calls, so an index
	/// outside 2, 5 or 8 looks up the previous id, or null on the first call.
	/// </summary>
	private string str1;
	/// <summary>
	/// Building spec id picked by setDiamond, kept between calls in the same way as str1.
	/// </summary>
	private string str2;

	/// <summary>
	/// Its foodGrid holds one child per table with the same name as this object; the path
	/// name/"1"/"meishitubiao" leads to the food icon sprite.
	/// </summary>
	public UIFoodController	foodCtrl{set;get;}
	public DFoodTable foodTableData{set;get;}
	public Transform viewCamera{set;get;}

	/// <summary>
	/// Stores the record, then shows exactly one state for it. The foodSprite argument is not read;
	/// the icon is found through foodCtrl.foodGrid instead.
	/// </summary>
	public void setTableData (DFoodTable table,UISprite foodSprite){
		foodTableData = table;
		DVip dVipData = FennoDexApplication.Instance.Variables["DVip"] as DVip;
		IFoodBuilding foodBuildingSecond = FennoDexApplication.getSpecItem<IFoodBuilding>("building-1");
		IFoodBuilding foodBuildingThird = FennoDexApplication.getSpecItem<IFoodBuilding>("building-2");
		IFoodBuilding foodBuildingFourth = FennoDexApplication.getSpecItem<IFoodBuilding>("building-3");
		// Only State 1 is rendered; any other state leaves the slot's current view untouched.
		if(foodTableData.State == 1){
			// The GameObject name must parse as an integer, or int.Parse throws FormatException;
			// slots 2, 5 and 8 are gated by building-1, building-2 and building-3.
			if(int.Parse(this.name)==2){
				if(dVipData.VipLevel >= foodBuildingSecond.VipTableLevel){
					// An empty FoodItemId means the table is open for a dish; this test runs
					// first, so the time checks below only matter once food is placed.
					if (foodTableData.State==1 && string.IsNullOrEmpty(foodTableData.FoodItemId))
					{
						setDataOpen();
					}else if (!string.IsNullOrEmpty(foodTableData.FoodItemId) && FennoDexApplication.Instance.getGlobalTime() < foodTableData.WaitHeroTime)
					{
						// Food is placed and the clock is still before WaitHeroTime: show the dish
						// icon and the waiting state.
						string foodId = foodTableData.FoodItemId;
						IFood spec = FennoDexApplication.getSpecItem<IFood>(foodId);
						foodCtrl.foodGrid.transform.FindChild(this.name.ToString()).FindChild("1").FindChild("meishitubiao").gameObject.GetComponent<UISprite>().spriteName = spec.Icon;
						setDataWaitHero();
					}else if(FennoDexApplication.Instance.getGlobalTime() >= foodTableData.WaitHeroTime && 
					         FennoDexApplication.Instance.getGlobalTime() < foodTableData.DiningEndTime)
					{
						// Eating window is [WaitHeroTime, DiningEndTime). Example: WaitHeroTime
						// 100, DiningEndTime 160, clock 130 lands here; clock 160 falls through to
						// the finished branch.
						string foodId = foodTableData.FoodItemId;
						IFood spec = FennoDexApplication.getSpecItem<IFood>(foodId);
						foodCtrl.foodGrid.transform.FindChild(this.name.ToString()).FindChild("1").FindChild("meishitubiao").gameObject.GetComponent<UISprite>().spriteName = spec.Icon;
						setDataEating();
					}else if (foodTableData.DiningEndTime!=0 && FennoDexApplication.Instance.getGlobalTime() >= foodTableData.DiningEndTime)
					{
						// The DiningEndTime != 0 test keeps a zero end time from counting as
						// finished. The icon is cleared after the state switch so the plate shows
						// empty.
						setDataFinishEat();
						foodCtrl.foodGrid.transform.FindChild(this.name.ToString()).FindChild("1").FindChild("meishitubiao").gameObject.GetComponent<UISprite>().spriteName = null;
					}
				}else{
					// VIP level below the building's VipTableLevel: show the locked view instead
					// of any dining state.
					setVip(2);
				}
			}else if(int.Parse(this.name)==5){
				// Same flow as slot 2, gated by the building-2 threshold.
				if(dVipData.VipLevel >= foodBuildingThird.VipTableLevel){
					if (foodTableData.State==1 && string.IsNullOrEmpty(foodTableData.FoodItemId))
					{
						setDataOpen();
					}else if (!string.IsNullOrEmpty(foodTableData.FoodItemId) && FennoDexApplication.Instance.getGlobalTime() < foodTableData.WaitHeroTime)
					{
						string foodId = foodTableData.FoodItemId;
						IFood spec = FennoDexApplication.getSpecItem<IFood>(foodId);
						foodCtrl.foodGrid.transform.FindChild(this.name.ToString()).FindChild("1").FindChild("meishitubiao").gameObject.GetComponent<UISprite>().spriteName = spec.Icon;
						setDataWaitHero();
					}else if(FennoDexApplication.Instance.getGlobalTime() >= foodTableData.WaitHeroTime && 
					         FennoDexApplication.Instance.getGlobalTime() < foodTableData.DiningEndTime)
					{
						string foodId = foodTableData.FoodItemId;
						IFood spec = FennoDexApplication.getSpecItem<IFood>(foodId);
						foodCtrl.foodGrid.transform.FindChild(this.name.ToString()).FindChild("1").FindChild("meishitubiao").gameObject.GetComponent<UISprite>().spriteName = spec.Icon;
						setDataEating();
					}else if (foodTableData.DiningEndTime!=0 && FennoDexApplication.Instance.getGlobalTime() >= foodTableData.DiningEndTime)
					{
						setDataFinishEat();
						foodCtrl.foodGrid.transform.FindChild(this.name.ToString()).FindChild("1").FindChild("meishitubiao").gameObject.GetComponent<UISprite>().spriteName = null;
					}
				}else{
					setVip(5);
				}
			}else if(int.Parse(this.name)==8){
				// Same flow as slot 2, gated by the building-3 threshold.
				if(dVipData.VipLevel >=  foodBuildingFourth.VipTableLevel){
					if (foodTableData.State==1 && string.IsNullOrEmpty(foodTableData.FoodItemId))
					{
						setDataOpen();
					}else if (!string.IsNullOrEmpty(foodTableData.FoodItemId) && FennoDexApplication.Instance.getGlobalTime() < foodTableData.WaitHeroTime)
					{
						string foodId = foodTableData.FoodItemId;
						IFood spec = FennoDexApplication.getSpecItem<IFood>(foodId);
						foodCtrl.foodGrid.transform.FindChild(this.name.ToString()).FindChild("1").FindChild("meishitubiao").gameObject.GetComponent<UISprite>().spriteName = spec.Icon;
						setDataWaitHero();
					}else if(FennoDexApplication.Instance.getGlobalTime() >= foodTableData.WaitHeroTime && 
					         FennoDexApplication.Instance.getGlobalTime() < foodTableData.DiningEndTime)
					{
						string foodId = foodTableData.FoodItemId;
						IFood spec = FennoDexApplication.getSpecItem<IFood>(foodId);
						foodCtrl.foodGrid.transform.FindChild(this.name.ToString()).FindChild("1").FindChild("meishitubiao").gameObject.GetComponent<UISprite>().spriteName = spec.Icon;
						setDataEating();
					}else if (foodTableData.DiningEndTime!=0 && FennoDexApplication.Instance.getGlobalTime() >= foodTableData.DiningEndTime)
					{
						setDataFinishEat();
						foodCtrl.foodGrid.transform.FindChild(this.name.ToString()).FindChild("1").FindChild("meishitubiao").gameObject.GetComponent<UISprite>().spriteName = null;
					}
				}else{
					setVip(8);
				}
			}else{
				// Any other slot name skips the VIP gate and goes straight to the food/time
				// checks.
				if (foodTableData.State==1 && string.IsNullOrEmpty(foodTableData.FoodItemId))
				{
					setDataOpen();
				}else if (!string.IsNullOrEmpty(foodTableData.FoodItemId) && FennoDexApplication.Instance.getGlobalTime() < foodTableData.WaitHeroTime)
				{
					string foodId = foodTableData.FoodItemId;
					IFood spec = FennoDexApplication.getSpecItem<IFood>(foodId);
					foodCtrl.foodGrid.transform.FindChild(this.name.ToString()).FindChild("1").FindChild("meishitubiao").gameObject.GetComponent<UISprite>().spriteName = spec.Icon;
					setDataWaitHero();
				}else if(FennoDexApplication.Instance.getGlobalTime() >= foodTableData.WaitHeroTime && 
				         FennoDexApplication.Instance.getGlobalTime() < foodTableData.DiningEndTime)
				{
					string foodId = foodTableData.FoodItemId;
					IFood spec = FennoDexApplication.getSpecItem<IFood>(foodId);
					foodCtrl.foodGrid.transform.FindChild(this.name.ToString()).FindChild("1").FindChild("meishitubiao").gameObject.GetComponent<UISprite>().spriteName = spec.Icon;
					setDataEating();
				}else if (foodTableData.DiningEndTime!=0 && FennoDexApplication.Instance.getGlobalTime() >= foodTableData.DiningEndTime)
				{
					setDataFinishEat();
					foodCtrl.foodGrid.transform.FindChild(this.name.ToString()).FindChild("1").FindChild("meishitubiao").gameObject.GetComponent<UISprite>().spriteName = null;
				}
			}
		}
	}
	/// <summary>
	/// Shows the hero seated at the table; an empty HeroId does nothing. It reuses the first child
	/// of avatorAnchor when one exists, so the per-frame calls from Update do not stack new
	/// instances. Otherwise it instantiates roleRoot under the anchor through
	/// LuaUtil.initGameObject.
	/// </summary>
	public void initHero(DFoodTable foodTableData)
	{
		if (!string.IsNullOrEmpty(foodTableData.HeroId)) {
			IHero spec = FennoDexApplication.getSpecItem<IHero>(foodTableData.HeroId);
			GameObject hero;
			if (avatorAnchor.childCount == 0) {
				hero = Instantiate(roleRoot) as GameObject;
				
				LuaUtil.initGameObject(hero, avatorAnchor, "hero");
			} else {
				hero = avatorAnchor.GetChild(0).gameObject;
			}
			
			var heroCtrl = hero.GetComponent<UIHeroController>();
			// The camera reference is set before setSpec and the animation calls on the hero
			// controller.
			heroCtrl.refCameraTrans = viewCamera;
			heroCtrl.setSpec(spec);
			heroCtrl.turnRight();
			heroCtrl.setBaseAnimation("idle", 1f);
		}
	}
	/// <summary>
	/// Runs every frame but only once a dish is placed. It repeats setTableData's time windows,
	/// replaying the matching animation and icon each frame so the slot moves from waiting to
	/// eating to finished with no further calls.
	/// </summary>
	void	Update()
	{
		if (foodTableData!=null&&!String.IsNullOrEmpty(foodTableData.FoodItemId))
		{
			if (FennoDexApplication.Instance.getGlobalTime() < foodTableData.WaitHeroTime) {
				string foodId = foodTableData.FoodItemId;
				IFood spec = FennoDexApplication.getSpecItem<IFood>(foodId);
				foodCtrl.foodGrid.transform.FindChild(this.name.ToString()).FindChild("1").FindChild("meishitubiao").gameObject.GetComponent<UISprite>().spriteName = spec.Icon;
				tableAni.Play("meishi-caowei2Animation");
			}
			if( FennoDexApplication.Instance.getGlobalTime() >= foodTableData.WaitHeroTime && FennoDexApplication.Instance.getGlobalTime() < foodTableData.DiningEndTime){
				string foodId = foodTableData.FoodItemId;
				IFood spec = FennoDexApplication.getSpecItem<IFood>(foodId);
				foodCtrl.foodGrid.transform.FindChild(this.name.ToString()).FindChild("1").FindChild("meishitubiao").gameObject.GetComponent<UISprite>().spriteName = spec.Icon;
				tableAni.Play("meishi-caowei3Animation");
				// initHero is called every frame of the eating window, which is why it reuses an
				// existing child.
				initHero(foodTableData);
				string timeString = LuaUtil.getTimeString(foodTableData.DiningEndTime);
				this.time.text = timeString;
				// Example: DiningEndTime 160, WaitHeroTime 100, clock 130 gives remain 30 and a
				// bar of 30/60 = 0.5, draining toward 0. This branch requires WaitHeroTime <=
				// clock < DiningEndTime, so the divisor below is always positive.
				remain = foodTableData.DiningEndTime - FennoDexApplication.Instance.getGlobalTime();
				// The clamp keeps the bar fraction from going below zero.
				if (remain <= 0) {
					remain = 0;
				}
				long startWaitTime = foodTableData.WaitHeroTime;
				proObj.Value = (float)remain/(float)(foodTableData.DiningEndTime - startWaitTime);
			}
			// Once the clock reaches DiningEndTime, the dish icon is cleared and the finished clip
			// plays.
			if(FennoDexApplication.Instance.getGlobalTime() >= foodTableData.DiningEndTime){
				foodCtrl.foodGrid.transform.FindChild(this.name.ToString()).FindChild("1").FindChild("meishitubiao").gameObject.GetComponent<UISprite>().spriteName = null;
				tableAni.Play("meishi-caowei4Animation");
			}
		}
	}

	/// <summary>
	/// The four data-state methods differ only in the Animator clip. Each shows table1, hides
	/// table2 and enables boxButton.
	/// </summary>
	public void setDataOpen(){
		table1.SetActive(true);
		table2.SetActive(false);
		boxButton.isEnabled = true;
		tableAni.Play("meishi-caowei1Animation");
	}
	public void setDataWaitHero(){
		table1.SetActive(true);
		table2.SetActive(false);
		boxButton.isEnabled = true;
		tableAni.Play("meishi-caowei2Animation");
	}
	public void setDataEating(){
		table1.SetActive(true);
		table2.SetActive(false);
		boxButton.isEnabled = true;
		tableAni.Play("meishi-caowei3Animation");
	}
	public void setDataFinishEat(){
		table1.SetActive(true);
		table2.SetActive(false);
		boxButton.isEnabled = true;
		tableAni.Play("meishi-caowei4Animation");
	}

	/// <summary>
	/// Shows a slot that can be bought with diamonds. Index 1, 4 or 7 picks building-1, building-2
	/// or building-3. BuyTablePrice is split on 'X' and the second part is shown; for example
	/// "aX50" shows "50". A price without 'X' throws IndexOutOfRangeException.
	/// </summary>
	public void setDiamond(DFoodTable table, int i){
		foodTableData = table;
		DFoodCity dFoodCity = FennoDexApplication.Instance.Variables["DFoodCity"] as DFoodCity;
		if (i == 1) {
			str2 = "building-1";
		}
		if (i == 4) {
			str2 = "building-2";
		}
		if (i == 7) {
			str2 = "building-3";
		}
		IFoodBuilding foodBuildingBtn = FennoDexApplication.getSpecItem<IFoodBuilding>(str2);
		string[] str = foodBuildingBtn.BuyTablePrice.Split('X');
		diamondNumText.text = str[1];
		table1.SetActive(true);
		table2.SetActive(false);
		boxButton.isEnabled = true;
		tableAni.Play("meishi-caowei5Animation");
	}
	/// <summary>
	/// The only state that shows table2 instead of table1.
	/// </summary>
	public void setHighLevel(){
		table1.SetActive(false);
		table2.SetActive(true);
		boxButton.isEnabled = true;
		tableAni.Play("meishi-caowei6Animation");
	}
	/// <summary>
	/// Locks a VIP-gated slot (2, 5 or 8). It shows the localized "ui.explore.table.vip" text
	/// formatted with the building's VipTableLevel and disables boxButton so the slot cannot be
	/// used.
	/// </summary>
	public void setVip(int i){
		DFoodCity dFoodCity = FennoDexApplication.Instance.Variables["DFoodCity"] as DFoodCity;
		if (i == 2) {
			str1 = "building-1";
		}
		if (i == 5) {
			str1 = "building-2";
		}
		if (i == 8) {
			str1 = "building-3";
		}
		IFoodBuilding foodBuilding = FennoDexApplication.getSpecItem<IFoodBuilding>(str1);
		JsonData strData = FennoDexApplication.Instance.Config["string"] as JsonData;
		vipText.text = JsonUtil.getString("ui.explore.table.vip",foodBuilding.VipTableLevel);
		table1.SetActive(true);
		table2.SetActive(false);
		boxButton.isEnabled = false;
		tableAni.Play("meishi-caowei7Animation");
	}
	
	public void setCurrentChooseMethod(int n){
		currentChoose = n;
	}
	
	public int getCurrentChooseMethod(){
		return currentChoose;
	}
	
	void OnEnable(){
	}

}
