/*
 * Runs the VIP panel, which shows either the top-up shop or the privilege page depending on the
 * int passed to init. initVipInfo reads the player profile and VIP record from the shared
 * application variables. It then fills the progress slider and diamond labels, and builds the shop
 * grid or refreshes it. The privilege page rebuilds its text and reward icons for a single VIP
 * level. The left and right buttons step that level between 0 and 15, and Update unlocks the
 * buttons a few frames after each step, which spaces out repeated steps.
 */
using UnityEngine;
using System.Collections.Generic;
using FennoDex.Application;
using FennoDex.Util;
using FennoDex.Network.Http.Request;
using FennoDex.Event;
using com.model.thrift.game;
using LitJson;
using FennoDex.UI;
using com.message.thrift.city;
using com.model.bean.game.spec;
using com.model.thrift.global;
using com.message.thrift;
using ICSharpCode.SharpZipLib.Zip;

public class UIVipController : UIController {
	
	public GameObject awardItemPrefab;
	public GameObject diamondShopItem;//充值item预制体
	public GameObject vipShop;
	public GameObject vipPrivilege;
	
	public Transform vipLevelParent;
	public Transform vipProgressLevelParent;
	public UISlider vipProgress;
	public Transform grid;

	public UILabel curDiamondNum1;
	public UILabel curDiamondNum2;
	public UILabel needDiamond;
	public UILabel needAllDiamond;
	public UILabel vipLevel;
	public UILabel vipPrivilegeDiscription;
	
	public Transform vipLogoParent;
	public Transform vipAwardItemAnchor;
	
	private DPlayerProfile playerProfile;
	private DVip vipData;
	
	private int curVipLevel;
	
	private JsonData strData;
	
	private int frameCount;
	
	private bool canClick = true;
	
	public override void init(object param){
		UIVipShowType type = (UIVipShowType)(int)param;
		// strData is kept as a field, but every text below is read through JsonUtil.getString.
		strData = FennoDexApplication.Instance.Config["string"] as JsonData;
		// initVipInfo must run before either page is shown, because showVipPrivilege reads
		// vipData, which is loaded there.
		initVipInfo();
		// Any value other than VST_PRIVILEGE opens the shop page.
		if(type == UIVipShowType.VST_PRIVILEGE){
			showVipPrivilege();
		}else{
			showVipShop();
		}
		// The arrow buttons browse from the player's real level. This is set after the first
		// privilege page is drawn, which uses vipData directly.
		curVipLevel = vipData.VipLevel;
	}

	//刷新数据
	public void initVipInfo(){
		// Both objects are re-read on each call, so a refresh picks up whatever the shared
		// variables hold now.
		playerProfile = FennoDexApplication.Instance.Variables["DPlayerProfile"] as DPlayerProfile;
		vipData = FennoDexApplication.Instance.Variables["DVip"] as DVip;
		
		vipProgress.value = calculateSliderPrecent(vipData.VipLevel,vipData.VipExp);
		// Resource slot 1 is shown in both diamond labels, one per page.
		curDiamondNum1.text = playerProfile.CurRes[1].ToString();
		curDiamondNum2.text = playerProfile.CurRes[1].ToString();
		
		int level = vipData.VipLevel;

		// Progress markers are children named "0" to "14". Levels 15 and above clamp to marker 14
		// so that FindChild always finds a child.
		if(level >= 15){
			level = 14;
		}
		
		// Exactly one marker is active after this loop: the one for the clamped level.
		for(int i=0;i<15;i++){
			if(i==level){
				vipProgressLevelParent.FindChild(i.ToString()).gameObject.SetActive(true);
			}else{
				vipProgressLevelParent.FindChild(i.ToString()).gameObject.SetActive(false);
			}
		}
		initVipShop();
	}
	
	//计算当前进度条还差多少钻石
	private float calculateSliderPrecent(int level,long exp){
		// At level 15 or higher the bar is full and the remaining-diamond label is hidden. Spec
		// lookups for the next level are skipped, so level 16 is never requested.
		if(level >= 15){
			needDiamond.gameObject.SetActive(false);
			return 1;
		}
		IVip curVipInfo = FennoDexApplication.getSpecItem<IVip>(level.ToString());
		IVip nextVipInfo = FennoDexApplication.getSpecItem<IVip>((level+1).ToString());

		long curNeedDiamond = curVipInfo.Exp;
		long nextNeedDiamond = nextVipInfo.Exp;

		// This is the fraction of the way from this level's Exp threshold to the next one. For
		// example, thresholds of 100 and 300 with exp 150 give 50/200 = 0.25.
		float value = (float)(exp-curNeedDiamond)/(float)(nextNeedDiamond-curNeedDiamond);
		// The remaining amount is scaled by 10 for display. With the numbers above, (300 - 150) *
		// 10 = 1500.
		needDiamond.text = JsonUtil.getString("ui.vip.needdiamond",(nextNeedDiamond-exp)*10);
		return value;
	}

	//初始化充值界面
	private void initVipShop(){
		// On later calls the grid already holds items, so each one is re-initialised with null
		// instead of being built again.
		if(grid.childCount != 0){
			UIShopDiamondItemController[] ucs = grid.GetComponentsInChildren<UIShopDiamondItemController>();
			foreach(UIShopDiamondItemController c in ucs){
				c.InitItem(null);
			}
		}else{
			DWorld world = FennoDexApplication.Instance.Variables["world"] as DWorld;
			// Slot 3 of ControlUI acts as a switch. When it is 0, or the list is missing or
			// shorter than 4, shop ids containing "X" are left out.
			int value = 0;
			if(world.ControlUI != null && world.ControlUI.Count >= 4){
				value = world.ControlUI[3];
			}
			
			var dictionary = FennoDexApplication.getAllSpecItem<IDiamondShop>();
			List<IDiamondShop> list = new List<IDiamondShop>();
			foreach(IDiamondShop diamondShop in dictionary){
				if(value == 0 && diamondShop.Id.Contains("X")){
					continue;
				}else{
					list.Add(diamondShop);
				}
			}
			//列表排序
			list.Sort(delegate(IDiamondShop left, IDiamondShop right) {
				return left.Idx.CompareTo(right.Idx);
			});
			foreach(IDiamondShop diamondShop in list){
				GameObject obj = Instantiate(diamondShopItem) as GameObject;
				LuaUtil.initGameObject(obj,grid,diamondShop.Price.ToString());
				UIShopDiamondItemController controller = obj.GetComponent<UIShopDiamondItemController>();
				// The back-reference to this panel is set before InitItem, so the item has it
				// during initialisation.
				controller.uiRootCtrl = this;
				controller.InitItem(diamondShop.Id);
			}
		}
	}
	
	//初始化特权数据
	private void initVipPrivilege(int vipLevel){
		// The loop runs from 0 to 15 inclusive, so both the level-label parent and the logo parent
		// need 16 children named "0" to "15". Only the child for vipLevel is left active.
		for(int i=0;i<=15;i++){
			if(i==vipLevel){
				vipLevelParent.FindChild(i.ToString()).gameObject.SetActive(true);
				vipLogoParent.FindChild(i.ToString()).gameObject.SetActive(true);
			}else{
				vipLevelParent.FindChild(i.ToString()).gameObject.SetActive(false);
				vipLogoParent.FindChild(i.ToString()).gameObject.SetActive(false);
			}
		}
		ISoulBox soulBox = FennoDexApplication.getSpecItem<ISoulBox>("1");
		IVip curVip = FennoDexApplication.getSpecItem<IVip>(vipLevel.ToString());
		IVip minVip = FennoDexApplication.getSpecItem<IVip>("0");
		IGrowthPlan plan = FennoDexApplication.getSpecItem<IGrowthPlan>("1");

		// These two constants are the VIP level thresholds for the two guardian privileges checked
		// further down.
		IConstant foreighVip = FennoDexApplication.getSpecItem<IConstant>("constant-41");
		IConstant buyForeighVip = FennoDexApplication.getSpecItem<IConstant>("constant-42");

		IGuild guild = FennoDexApplication.getSpecItem<IGuild>("1");
		IGuildIcon icon = FennoDexApplication.getSpecItem<IGuildIcon>("6");

		// show starts as null. Concatenating null with a string yields just the string, so the
		// first appended line needs no special case.
		string show = null;
		// showValue numbers the listed privileges. It increments only when a line is added, so the
		// numbering stays consecutive. For example, if there is no discount but the recruit line
		// applies, recruit becomes item 1.
		int showValue = 1;
		
		if(curVip.GoldShop > 0){
			// GoldShop is multiplied by 100 and followed by "%", so 0.8 would display as 80%.
			show = show + JsonUtil.getString("ui.vip.privilege.discount",showValue++,(curVip.GoldShop*100)) + "%\n";
		}
		// The recruit line appears only when this level's WorldRecruitTime is exactly half of
		// level 0's value.
		if(minVip != null && curVip.WorldRecruitTime*2 == minVip.WorldRecruitTime){
			show = show + JsonUtil.getString("ui.vip.privilege.recruit",showValue++) + "\n";
		}
		if(curVip.SkillPointBuyTimes > 0){
			show = show + JsonUtil.getString("ui.vip.privilege.canResetSkill",showValue++,curVip.SkillPointBuyTimes) + "\n";
		}
		if(curVip.ArenaBuyTimes > 0){
			show = show + JsonUtil.getString("ui.vip.privilege.areneBuyTimes",showValue++,curVip.ArenaBuyTimes) + "\n";
		}
		if(curVip.GoldBuyTimes > 0){
			show = show + JsonUtil.getString("ui.vip.privilege.goldBuyTimes",showValue++,curVip.GoldBuyTimes) + "\n";
		}
		if(curVip.DungeonAward > 1){
			show = show + JsonUtil.getString("ui.vip.privilege.dungeon",showValue++) + "\n";
		}
		if(curVip.SummonOneHero > 0){
			show = show + JsonUtil.getString("ui.vip.privilege.halfRecruitPrice",showValue++) + "\n";
		}
		if(curVip.FreeShopTimes > 0){
			show = show + JsonUtil.getString("ui.vip.privilege.shopfreshTimes",showValue++,curVip.FreeShopTimes) + "\n";
		}
		if(curVip.KingBuyTimes > 0){
			show = show + JsonUtil.getString("ui.vip.privilege.kingBuyTimes",showValue++,curVip.KingBuyTimes) + "\n";
		}
		// From here on, several privileges are gated by comparing vipLevel with thresholds taken
		// from other spec tables.
		if(vipLevel >= soulBox.SeeVipLv){
			show = show + JsonUtil.getString("ui.vip.privilege.soulbox1",showValue++) + "\n";
		}
		if(vipLevel >= soulBox.UseVipLv){
			show = show + JsonUtil.getString("ui.vip.privilege.soulbox2",showValue++) + "\n";
		}
		if(curVip.Diamond > 0){
			show = show + JsonUtil.getString("ui.vip.privilege.diamond",showValue++,curVip.Diamond) + "\n";
		}
		if(vipLevel >= plan.VipLvLimit){
			show = show + JsonUtil.getString("ui.vip.privilege.growplan",showValue++) + "\n";
		}
		if(vipLevel >= foreighVip.Value){
			show = show + JsonUtil.getString("ui.vip.privilege.guardianfight",showValue++) + "\n";
		}
		if(vipLevel >= buyForeighVip.Value){
			show = show + JsonUtil.getString("ui.vip.privilege.buyguardian",showValue++) + "\n";
		}
		if(vipLevel >= guild.DiamondShopLimit){
			show = show + JsonUtil.getString("ui.vip.privilege.guilddiamondshop",showValue++) + "\n";
		}
		if(vipLevel >= icon.VipLimit){
			show = show + JsonUtil.getString("ui.vip.privilege.buyicon",showValue++) + "\n";
		}
		// The dungeon chest line is always added. The optional last line gets no trailing newline.
		show = show + JsonUtil.getString("ui.vip.privilege.dungeonchestAward",showValue++,curVip.DungeonBoxAward) +"\n";
		if(curVip.SummonTenOdd > 0){
			show += JsonUtil.getString("ui.vip.privilege.redhero",showValue++);
		}

		vipPrivilegeDiscription.text = show;
		// The total for the browsed level uses the same ×10 display factor as the progress label.
		needAllDiamond.text = JsonUtil.getString("ui.vip.totdia",curVip.Exp*10);
		
		this.vipLevel.text = JsonUtil.getString("ui.vip.privilege.rewardlv",vipLevel);
		// DestroyImmediate removes the child at once, so childCount falls and the loop ends. A
		// deferred Destroy would leave childCount unchanged within this frame, and the loop would
		// never end.
		while(vipAwardItemAnchor.childCount != 0){
			DestroyImmediate(vipAwardItemAnchor.GetChild(0).gameObject);
		}
		UIGrid gr = vipAwardItemAnchor.GetComponent<UIGrid>();
		foreach(string setItemId in curVip.ItemList){
			// Empty entries and the literal "null" in ItemList produce no icon.
			if(!setItemId.Equals(string.Empty) && !setItemId.Equals("null")){
				GameObject awardItem = Instantiate(awardItemPrefab) as GameObject;
				LuaUtil.initGameObject(awardItem,vipAwardItemAnchor,setItemId);
				UIGameItemController uc = awardItem.GetComponent<UIGameItemController>();
				Dictionary<string,object> dic = new Dictionary<string,object>();
				dic.Add("itemName", setItemId);
				uc.InitItem(dic);
				// Registering the item with the UIGrid lets the grid lay it out.
				gr.AddChild(awardItem.transform);
			}
		}
	}

	public void showVipShop(){
		// This only switches visibility. The shop contents are built in initVipInfo.
		vipShop.SetActive(true);
		vipPrivilege.SetActive(false);
	}
	
	public void showVipPrivilege(){
		vipShop.SetActive(false);
		vipPrivilege.SetActive(true);

		// The page opens on the player's real level.
		initVipPrivilege(vipData.VipLevel);
	}
	
	public void onLeftClick(){
		if(!canClick){
			return;
		}
		// If the level drops below 0, it is clamped back and the method returns without redrawing
		// or locking the buttons.
		curVipLevel--;
		if(curVipLevel < 0){
			curVipLevel = 0;
			return;
		}
		initVipPrivilege(curVipLevel);
		// The buttons stay locked until Update unlocks them.
		canClick = false;
	}

	public void onRightClick(){
		if(!canClick){
			return;
		}
		curVipLevel++;
		// 15 is the highest level that has a privilege label and logo child.
		if(curVipLevel > 15){
			curVipLevel = 15;
			return;
		}
		initVipPrivilege(curVipLevel);
		canClick = false;
	}
	
	void Update(){
		if(!canClick){
			// Because of the post-increment, the checks compare 0, 1, 2, 3 and then 4 > 3. The
			// buttons unlock on the fifth Update after a step, and the counter resets for the next
			// lock.
			if(frameCount++ > 3){
				canClick = true;
				frameCount = 0;
			}
		}
	}
}
