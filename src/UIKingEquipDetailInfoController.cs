/*
 * Fills an equipment detail popup from a parameter dictionary holding "equipInfo" and "openType".
 * init sets the icon, slot text, name and battle property. detailType then shows the button group
 * for the open type. initSuit fills the suit section from the pieces the kingdom currently wears.
 * When opened from a shop, the confirm button is disabled if the player cannot pay.
 */
using UnityEngine;
using FennoDex.Application;
using FennoDex.Util;
using com.model.thrift.game;
using com.model.bean.game.spec;
using System.Collections.Generic;
using LitJson;

public class UIKingEquipDetailInfoController : UIController
{
	public UISprite equipIconSprite;
	
	public UILabel equipName;
	
	public UILabel buwei;
	
	public UILabel battlePropertyLabel;
	
	public UILabel battlePropertyName;
	
	public IEquip equipInfo;

	public string openType;

	public GameObject[] type;

	public GameObject suitGameObj;
	public UILabel suitNameAndNum;
	public UILabel suitEffect;
	public UILabel[] suitCompent;

	private JsonData str;

	public override void init (object param)
	{
		Dictionary<string,object> parameters = param as Dictionary<string,object>;
		// Both keys are required: the dictionary indexer throws when either is missing.
		equipInfo = parameters["equipInfo"] as IEquip;
		openType = (string) parameters["openType"];

		str = FennoDexApplication.Instance.Config["string"] as JsonData;

		equipIconSprite.spriteName = equipInfo.Icon;
		
		int buwei_int = equipInfo.Type;
		// Maps Type 1 to 7 onto slot text keys; any other value leaves buwei's text as it was.
		if(buwei_int == 1){
			buwei.text = JsonUtil.getString("ui.common.buwei.odd");
		}else if(buwei_int == 2){
			buwei.text = JsonUtil.getString("ui.common.buwei.shield");
		}else if(buwei_int == 3){
			buwei.text = JsonUtil.getString("ui.common.buwei.both");
		}else if(buwei_int == 4){
			buwei.text = JsonUtil.getString("ui.common.buwei.head");
		}else if(buwei_int == 5){
			buwei.text = JsonUtil.getString("ui.common.buwei.upper");
		}else if(buwei_int == 6){
			buwei.text = JsonUtil.getString("ui.common.buwei.et_lower");
		}else if(buwei_int == 7){
			buwei.text = JsonUtil.getString("ui.common.buwei.wing");
		}
		
		equipName.text = JsonUtil.getString("ui.equip.name." + equipInfo.Id);
		
		bool hasValue = false;
		// Every nonzero property overwrites the same two labels, so only the last one shows.
		// Example: [0, 50, 0, 20] shows attribute key 4 with value 20.
		for(int i=0; i < equipInfo.BattleProperty.Length; i++){
			if(equipInfo.BattleProperty[i] != 0){
				battlePropertyName.text = JsonUtil.getString("ui.commom.attribute."+(i+1));
				battlePropertyLabel.text = equipInfo.BattleProperty[i].ToString("F0");
				hasValue = true;
			}
		}
		// If every property is zero, both property labels are hidden.
		if(!hasValue){
			battlePropertyName.gameObject.SetActive(false);
			battlePropertyLabel.gameObject.SetActive(false);
		}

		detailType ();
	}

	void detailType(){
		//界面.按钮状态.确定按钮、升级按钮、穿上按钮、脱下按钮、出售按钮
		if (openType == "king") {
			type[0].SetActive(true);
			DKingdom kingdom= FennoDexApplication.Instance.Variables["DKingdom"] as DKingdom;//系统已经拿到了
			IKingdom kingSpec=FennoDexApplication.getSpecItem<IKingdom>("kingdom-"+kingdom.KingdomImage);
			foreach (string kingdomStr in kingSpec.Equip) {
				if(kingdomStr==equipInfo.Id){
					type [0].transform.FindChild ("xiexia").gameObject.SetActive (false);
				}
			} 
		} else if (openType == "equip") {
			type[1].SetActive(true);//装备
		} else if (openType == "bag" || openType == "choose") {
			type[2].SetActive(true);//选择与点击确定关闭
		} else if (openType == "buy") {

			type[3].SetActive(true);//购买

			DPlayerProfile playerProfile=FennoDexApplication.Instance.Variables["DPlayerProfile"] as DPlayerProfile;//系统已经拿到了，用于判断物品是否可以购买
			string itemID=FennoDexApplication.Instance.Variables["selectShopItem"] as string;
			string shopType = FennoDexApplication.Instance.Variables["shopType"] as string;
			UIButton exchangeButton = type[3].transform.FindChild ("queding").GetComponent<UIButton> ();
			// shopType selects the spec table and the currency to compare against DrawPrice. In
			// the normal shop the price is first multiplied by the VIP discount and floored; for
			// example, 100 × 0.8 gives 80.
			if(shopType.Equals("normal")){
				IShop shop = FennoDexApplication.getSpecItem<IShop>(itemID);
				if(playerProfile.CurRes[0] < Mathf.FloorToInt(shop.DrawPrice * VipPrivilegeManager.instance.getVipGoldShopDiscount())){
					exchangeButton.GetComponent<UIButton>().isEnabled = false;
				}
			}else if(shopType.Equals("pvp")){
				IPvpShop pvpShop = FennoDexApplication.getSpecItem<IPvpShop> (itemID);
				if(playerProfile.PvpRes < pvpShop.DrawPrice){
					exchangeButton.GetComponent<UIButton>().isEnabled = false;
				}
			}else if(shopType.Equals("guild")){
				IGuildShop gShop = FennoDexApplication.getSpecItem<IGuildShop> (itemID);
				if(playerProfile.GuildRes < gShop.DrawPrice){
					exchangeButton.GetComponent<UIButton>().isEnabled = false;
				}
			}else if(shopType.Equals("kingdom")){
				IKingdomShop kShop = FennoDexApplication.getSpecItem<IKingdomShop> (itemID);
				if(playerProfile.KingdomRes < kShop.DrawPrice){
					exchangeButton.GetComponent<UIButton>().isEnabled = false;
				}
			}else if(shopType.Equals("activity")){
				IActivityShop iShop = FennoDexApplication.getSpecItem<IActivityShop>(itemID);
				if(playerProfile.CurRes[1] < iShop.DrawPrice){
					exchangeButton.GetComponent<UIButton>().isEnabled = false;
				}
			}else if(shopType.Equals("heroSoul")){
				IHeroSoulShop ssShop = FennoDexApplication.getSpecItem<IHeroSoulShop> (itemID);
				if(playerProfile.HeroRes < ssShop.DrawPrice){
					exchangeButton.GetComponent<UIButton>().isEnabled = false;
				}
			}


		}

		// The suit section is filled for every open type.
		initSuit ();
	}

	private void initSuit(){
		IKingSuit suitSpec = FennoDexApplication.getSpecItem<IKingSuit>(equipInfo.SuitId);
		// Suits with no spec, and "kingSuit-1", hide the whole suit section.
		if (suitSpec == null || suitSpec.Id.Equals ("kingSuit-1")) {
			suitGameObj.SetActive(false);
			return;
		}

		DKingdom kingDom = FennoDexApplication.Instance.Variables["DKingdom"]as DKingdom;
		Dictionary<string,string> haveSuitsDic = K0Util.getKingSuit (kingDom);
		string[] haveSuitIds;
		// Worn pieces of a suit come as a comma-separated string; a suit with none worn gets an
		// empty array.
		if (haveSuitsDic.ContainsKey (suitSpec.Id)) {
			haveSuitIds = haveSuitsDic [suitSpec.Id].Split (',');//已穿戴的装备
		} else {
			haveSuitIds = new string[]{};
		}

		List<string> haveSuitIdList = new List<string>(haveSuitIds);//穿戴好的装备
		// Each formula piece is tinted by whether it is worn; suitCompent needs at least as many
		// labels as the formula has pieces.
		for (int i=0; i<suitSpec.SuitFormula.Length; i++) {
			string color = string.Empty;
			if (haveSuitIdList.Contains (suitSpec.SuitFormula [i])) {
				color = "[fff4cc]";
			} else {
				color = "[624632]";
			}

			suitCompent [i].text = color + JsonUtil.getString ("ui.equip.name." + suitSpec.SuitFormula [i]);
		}

		// Builds the five-piece bonus text from GiftProperty and GiftExtend. "P0" writes a
		// fraction as a whole percent, so 0.15 appears as 15 percent.
		string suit5 = string.Empty;//5件套属性
		for (int i=0; i<suitSpec.GiftProperty.Length; i++) {
			if (suitSpec.GiftProperty [i] != 0) {
				suit5 += suitSpec.GiftProperty [i].ToString ("P0") + JsonUtil.getString ("ui.commom.attribute." + (i + 1)) + ",";
			}
		}
		for (int i=0; i<suitSpec.GiftExtend.Length; i++) {
			if (suitSpec.GiftExtend [i] != 0) {
				suit5 += suitSpec.GiftExtend [i].ToString ("P0") + JsonUtil.getString ("ui.attributeTwo.index." + (i + 1)) + ",";
			}
		}

		string suit2 = string.Empty;
		for (int i=0; i<suitSpec.KingProperty.Length; i++) {
			if (suitSpec.KingProperty [i] != 0) {
				int propertyIndex = i+1;
				// The last KingProperty entry uses key property-(i+2) instead of i+1; with length
				// 5, i = 4 reads property-6.
				if(i+1 == suitSpec.KingProperty.Length){//char.tech的攻击移到c-1位置
					propertyIndex = i+2;
				}
				suit2 += suitSpec.KingProperty [i].ToString ("P0") + JsonUtil.getString ("ui.equip.suit.property-"+propertyIndex) + ",";
			}
		}
		for (int i=0; i<suitSpec.KingExtend.Length; i++) {
			if (suitSpec.KingExtend [i] != 0) {
				suit2 += suitSpec.KingExtend [i].ToString ("P0") + JsonUtil.getString ("ui.attributeTwo.index." + (i + 1)) + ",";
			}
		}
		// Removes the trailing comma that the loops leave after the last bonus.
		if (suit2.EndsWith (",")) {
			suit2 = suit2.Substring (0, suit2.Length - 1);
		}
		if (suit5.EndsWith (",")) {
			suit5 = suit5.Substring (0, suit5.Length - 1);
		}

		string color1 = string.Empty;
		string color2 = string.Empty;
		// Five worn pieces highlight both bonus lines, two to four highlight only the two-piece
		// line, and fewer dim both.
		if (haveSuitIds.Length == 5) {
			color1 = "[2aff00]";
			color2 = "[2aff00]";
		} else if (haveSuitIds.Length >= 2) {
			color1 = "[2aff00]";
			color2 = "[624632]";
		} else {
			color1 = "[624632]";
			color2 = "[624632]";
		}
		suitEffect.text = color1 + JsonUtil.getString ("ui.equip.suit.2") + suit2 
			+ "\n" + color2 + JsonUtil.getString ("ui.equip.suit.5") + suit5;

		// The header shows the suit name and worn versus total pieces, for example "( 3 / 5 )".
		suitNameAndNum.text = "[ffc600]" + JsonUtil.getString ("ui.equip.suit." + equipInfo.SuitId) + " ( " + haveSuitIds.Length + " / " + suitSpec.SuitFormula.Length + " )";
	}
}
