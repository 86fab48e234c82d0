/*
 * Shows the equipment reinforcement dialog: the current equipment beside a preview of the next
 * level, the gem and gold cost, and the stat gains. init builds this from the param map and shared
 * game variables. confirmReinforceEquip runs the local checks in sendMessage and posts the
 * request, and handleHttpMessage merges the response into the shared player data. Update waits
 * just over two seconds, then refreshHeroEquip reloads the equipment and calls init again;
 * OnEnable does the same once init has run. A PlayerPrefs flag written by refreshHeroEquip decides
 * whether the preview adds a level.
 */
using System.Collections.Generic;
using UnityEngine;
using LitJson;

using FennoDex.Application;
using FennoDex.UI;
using FennoDex.Util;
using FennoDex.Network.Http;
using FennoDex.Network.Http.Request;

using com.model.thrift.game;
using com.model.thrift.@global;
using com.message.thrift.city;
using com.model.bean.game.spec;

public class UIEquipUpController : UIController {

	/// <summary>
	/// 强化前所需物品
	/// </summary>
	public GameObject beforeReinForce;
	/// <summary>
	/// 强化后所需物品
	/// </summary>
	public GameObject afterReinForce;

	public GameObject equipPrefab;

	public Transform equipAnchor1;

	public Transform equipAnchor2;

	public Transform equipUpAnchor;
	/// <summary>
	/// 强化按钮
	/// </summary>
	public UIButton reinForceButton;
	/// <summary>
	/// 关闭按钮
	/// </summary>
	public UIButton close;

	public UILabel goldNum;
	
	public UILabel goldNumAll;
	
	public Transform	gemRoot;
	
	public GameObject	effect;
	
	public GameObject	canStrengthen;
	
	public GameObject	notStrengthen;
	
	public UILabel gemNeedNum;
	
	public UILabel gemNumAll;
	
	public UILabel[] equipAttribute;

	public UILabel[] equipAttributeDone;

	public UILabel[] euqipAttributeUp;

	public GameObject canAdvanced;

	public CloseDlgDelegate closeDlg;

	public DEquip equipData{ get; set; }
	
	/// <summary>
	/// Copy of equipData with Level raised by one, or kept as is (see init). It feeds the second
	/// icon and the "after" side of showBattleAttribute.
	/// </summary>
	private DEquip nextEquipData = null;

	public IEquipLevelUp equipLvInfo { get; set;}

	private IEquip equipInfo = null;
		
	/// <summary>
	/// Set true at the end of each init, so confirmReinforceEquip sends only after init has
	/// completed.
	/// </summary>
	private bool			isLevelUp			= false;
	private int				iCount				= 0;
	// gems
	private List<DGem>		gemList				= null;
	private UIEquipIconController	equipItemCtrl1	= null;
	private UIEquipIconController	equipItemCtrl2	= null;
	/// <summary>
	/// Seconds since the response arrived. Update resets it to 0 once it passes 2.
	/// </summary>
	private float			timer				= 0;
	// whether began to send message
	private bool 			isBeginSend			= false;

	private GameObject		equipItem1			= null;

	private GameObject		equipItem2			= null;

	private DHero			heroData			= null;

	/// <summary>
	/// Becomes true after the first init, so OnEnable refreshes only a dialog that has already been
	/// built.
	/// </summary>
	private bool			isInit				= false;

	/// <summary>
	/// The player's stack of the gem named by the cost entry, found by RefId in init. It stays null
	/// when no stack matches, and sendMessage rejects that case.
	/// </summary>
	private DGem			gemData				= null;
	
	/// <summary>
	/// Required count of that gem, parsed from the cost entry.
	/// </summary>
	private int				needNum				= 0;
	
	private DPlayerProfile	playerProfile		= null;

	/// <summary>
	/// Combined level across qualities: Level + EquipQualityLimit * Quality.
	/// </summary>
	private int				equipLevel			= 0;

	private string			uiRootType			= null;

	public override void init(object param)
	{
		// param must be a Dictionary<string, object>. equipData must be present, either from it or
		// from a previous call, because it is dereferenced below.
		Dictionary<string, object> map = param as Dictionary<string, object>;
		if (map.ContainsKey("equipData"))
		{
			equipData = map["equipData"] as DEquip;
		}

		if (map.ContainsKey("uiRootType")) {
			uiRootType = map["uiRootType"] as string;
		}

		equipInfo = FennoDexApplication.getSpecItem<IEquip>(equipData.RefId);

		gemList = FennoDexApplication.Instance.Variables["GemList"] as List<DGem>;
		playerProfile = FennoDexApplication.Instance.Variables["DPlayerProfile"] as DPlayerProfile;

		JsonData str = FennoDexApplication.Instance.Config["string"] as JsonData;

		List<DHero> heroList = FennoDexApplication.Instance.Variables["HeroList"] as List<DHero>;
		DGlobalProfile globalProfile = FennoDexApplication.Instance.Variables["DGlobalProfile"] as DGlobalProfile;

		// Worked example: with EquipQualityLimit 10, Quality 2 and Level 3, equipLevel is 23, and
		// the next-level cost row is looked up with the key "24".
		equipLevel = equipData.Level + globalProfile.EquipQualityLimit * equipData.Quality;
		equipLvInfo = FennoDexApplication.getSpecItem<IEquipLevelUp>((equipLevel + 1).ToString());

		// heroData survives between calls, so the hero list is searched only on the first init.
		// refreshHeroEquip replaces heroData with the fresh entry before calling init again.
		if (heroData == null) {
			foreach(DHero hero in heroList) {
				if (hero.Id_I.Equals(equipData.HeroId)) {
					heroData = hero;
					break;
				}
			}
		}
		IHero heroInfo = FennoDexApplication.getSpecItem<IHero>(heroData.RefId);


		nextEquipData = new DEquip();
		nextEquipData.EquipType = equipData.EquipType;
		nextEquipData.HeroId = equipData.HeroId;
		nextEquipData.Id_I = equipData.Id_I;
		nextEquipData.Quality = equipData.Quality;
		nextEquipData.RefId = equipData.RefId;
		nextEquipData.Star = equipData.Star;
		nextEquipData.OwnerId_K = equipData.OwnerId_K;
		// A stored JingLian value of 1 keeps the preview at the same level. Any other value, or a
		// missing key, previews Level + 1. refreshHeroEquip writes 1 when the equipment sits on a
		// quality boundary.
		if (PlayerPrefs.HasKey("JingLian")) {
			int jingLinState = PlayerPrefs.GetInt("JingLian");
			if (jingLinState == 1) {
				nextEquipData.Level = equipData.Level;
			} else {
				nextEquipData.Level = equipData.Level + 1;
			}
		} else {
			nextEquipData.Level = equipData.Level + 1;
		}

		// At the reinforcement cap the preview matches the current equipment, so
		// showBattleAttribute shows no gains.
		if (equipLevel == equipInfo.ReinforcementUpMax) {
			nextEquipData.Level = equipData.Level;
		}

		// The icon objects are created once and reused on later init calls, which only refresh
		// their data.
		if (equipItem1 == null) {
			equipItem1 = Instantiate(equipPrefab) as GameObject;
			LuaUtil.initGameObject(equipItem1,equipAnchor1, null);
		}
		equipItemCtrl1 = equipItem1.GetComponent<UIEquipIconController>();
		equipItemCtrl1.setInfo(equipData, equipInfo);
		equipItemCtrl1.GetComponent<BoxCollider>().enabled = false;

		if (equipItem2 == null) {
			equipItem2 = Instantiate(equipPrefab) as GameObject;
			LuaUtil.initGameObject(equipItem2,equipAnchor2, null);
		}
		equipItemCtrl2 = equipItem2.GetComponent<UIEquipIconController>();
		equipItemCtrl2.setInfo(nextEquipData, equipInfo);
		equipItemCtrl2.GetComponent<BoxCollider>().enabled = false;



		string[] consumeProps  = equipLvInfo.ConsumeProp; //强化消耗物品
		int[]	 gold = equipLvInfo.ReinforcementPrice; //强化消耗金币


		// Each cost entry is either the literal "null" or a name and a count joined by 'X'. For
		// example, "nameX5" gives the spec name "name" and needNum 5. needNum is overwritten by
		// each entry, so the last non-null entry decides it.
		for (int i=0; i<consumeProps.Length;i++) {
			if (!consumeProps[i].Equals("null")) {
				string[] consume = consumeProps[i].Split('X'); 
				string name = consume[0];
				needNum = int.Parse(consume[1]);  //强化所需物品数量
				IGem gemInfo = FennoDexApplication.getSpecItem<IGem>(name);

				gemNeedNum.text = needNum.ToString();
				gemNeedNum.color = Color.white;
				for(int k=0;k<gemList.Count;k++) {
					if (gemList[k].RefId.Equals(gemInfo.Id)) {
						gemData = gemList[k];
						gemNumAll.text = gemData.GemNum.ToString();
						break;
					}
				}
				// Green when the owned stack covers needNum; red when it falls short or no stack
				// was found.
				if (gemData != null) {
					if (gemData.GemNum >= needNum) {
						gemNumAll.color = Color.green;
					} else {
						gemNumAll.color = Color.red;
					}
				} else {
					gemNumAll.color = Color.red;
				}
			}
		}

		// Gold is slot 0 of CurRes. Only the first ReinforcementPrice element is compared and
		// displayed.
		if (playerProfile.CurRes[0] >= gold[0]) {    //强化所需金币
			goldNumAll.color = Color.green;
		} else {
			goldNumAll.color = Color.red;
		}
		goldNum.color = Color.white;
		goldNum.text = gold[0].ToString();

		IConstant temp = FennoDexApplication.getSpecItem<IConstant>("constant-20");
		// A balance at or above the constant-20 value is shown as the fixed text 999999999 instead
		// of the real number.
		if (playerProfile.CurRes[0] >= temp.Value) {
			goldNumAll.text = "999999999";
		} else {
			goldNumAll.text = playerProfile.CurRes[0].ToString();
		}



		isLevelUp = true;

		canStrengthen.SetActive(true);
		notStrengthen.SetActive(false);
		// Advancement case: equipLevel equals EquipQualityLimit * (Quality + 1), is a multiple of
		// the limit, and is below the hero's MaxLevel. For example, limit 10, Quality 0 and Level
		// 10 give equipLevel 10 = 10 * 1, so canAdvanced replaces canStrengthen.
		if (equipLevel == globalProfile.EquipQualityLimit * (equipData.Quality + 1) && equipLevel % globalProfile.EquipQualityLimit == 0 && equipLevel < heroInfo.MaxLevel) {
			canAdvanced.SetActive(true);
			canStrengthen.SetActive(false);
		} else {
			canAdvanced.SetActive(false);
			canStrengthen.SetActive(true);
		}

		showBattleAttribute();

		isInit = true;

		// uiRootType must be set here, from param or an earlier init. It decides how many UI
		// layers closeDlg pops: 2 from UIEquipDetail and 3 from UIEquipUpUp. For any other value,
		// closeDlg keeps its existing number.
		if (uiRootType.Equals("UIEquipDetail")) {
			closeDlg.popUINumber = 2;
		} else if (uiRootType.Equals("UIEquipUpUp")) {
			closeDlg.popUINumber = 3;
		}
	}

	public void confirmReinforceEquip() {
		if (isLevelUp) {
			sendMessage();
		}
	}

	/// <summary>
	/// Runs the client-side checks in order and stops at the first failure with an error dialog:
	/// level cap, gem present, enough gems, enough gold, then equipLevel below both the player
	/// level and the hero level. Only after all pass is the EQUIP_UP request posted.
	/// </summary>
	private void sendMessage() {

		int[] gold = equipLvInfo.ReinforcementPrice; //强化消耗金币


		// 强化品位上限
		if (equipLevel >= equipInfo.ReinforcementUpMax) {
			UIManager.Instance.popErrorDlg("ui.equipLv.not.more.than.upLimit");
			return;
		}
		if (gemData == null) {
			UIManager.Instance.popErrorDlg("ui.have.no.this.gem");
			return;
		}
		if (gemData.GemNum < needNum) {
			UIManager.Instance.popErrorDlg("ui.have.no.enough.this.gem");
			return;
		}
		if (playerProfile.CurRes[0] < gold[0]) {
			UIManager.Instance.popErrorDlg("ui.have.no.enough.up.gold");
			return;
		}
		if (equipLevel >= playerProfile.Level_K) {
			UIManager.Instance.popErrorDlg("ui.equipLv.not.more.than.player");
			return;
		}
		if (equipLevel >= heroData.Level) {
			UIManager.Instance.popErrorDlg("ui.equipLv.not.more.than.hero");
			return;
		}

		DCity city = FennoDexApplication.Instance.Variables["DCity"] as DCity;
		DBag bag = FennoDexApplication.Instance.Variables["DBag"] as DBag;
		HttpRequest req = HttpRequest.createInstance(typeof(MEquipOperation));
		req.HandleMessage = handleHttpMessage;

		MEquipOperation m = req.RequestData as MEquipOperation;
		m.OpType = MEquipOperationConstants.EQUIP_UP;
		m.ResEquip = equipData;
		m.CityId = city.Id_I;
		m.BagId = bag.Id_I;

		m.HeroId = equipData.HeroId;
		HttpTransport.Instance.post(req);
		// The waiting overlay stays up until handleHttpMessage hides it.
		UIManager.waiting.show();

		// Both buttons stay disabled through the response and the effect, until Update re-enables
		// them about two seconds later.
		canStrengthen.GetComponent<UIButton>().isEnabled = false;
		close.isEnabled = false;
	}

	/// <summary>
	/// 处理发送请求的响应消息
	/// </summary>
	/// <param name="req"></param>
	private void handleHttpMessage(IRequest req) {
		// Each block is applied only when the response carries it. The shared lists are updated
		// and gemData is cleared here, before the later refresh from Update reads them.
		MEquipOperation m = MessageUtil.getResponseData(req) as MEquipOperation;

		if (m.ResGemList != null) {
			K0Util.instance.updatePlayerDataList("GemList", m.ResGemList);
			// Gems in gemList that the response no longer contains are removed from the shared
			// GemList.
			for(int i = 0; i < gemList.Count; i++) {
				if (!m.ResGemList.Contains(gemList[i])) {
					K0Util.instance.removePlayerData("GemList", gemList[i]);
				}
			}
		}

		if (m.ResPlayerProfile != null) {
			K0Util.instance.updatePlayerData(m.ResPlayerProfile);
			UIManager.Instance.uiMainAttach.FindChild("MainUI").GetComponent<UIMainController>().updateRes();
		}  

		if (m.ResHero != null) {
			K0Util.instance.updatePlayerData("HeroList", m.ResHero);
			heroData = m.ResHero;
		}
		// When no hero comes back, the equipment is updated directly in EquipList instead.
		if (m.ResHero == null) {
			K0Util.instance.updatePlayerData("EquipList", m.ResEquip);
		}
		// Cleared so that the next init looks up the gem stack again in the updated list; init
		// itself never resets it.
		gemData = null;
		K0Util.instance.updatePlayerData(m.ResCity);
		
		UIMainController.Instance.SetGoldAndDiamondAndFriend();
		K0Util.instance.checkMessageExtension(m);
		UIManager.waiting.hide();
		reinforceEquip();
		// Starts the Update timer that finishes the sequence after the effect plays.
		isBeginSend = true;
		GameObject homeRoot = FennoDexApplication.Instance.Variables["HomeRoot"] as GameObject;
		HomeController homeCtrl = homeRoot.GetComponent<HomeController>();
		AudioManager.instance.playUiSound("weapUp-1", base.gameObject,false);
	}

	private void reinforceEquip() {
		effect.gameObject.SetActive(true);
		effect.particleSystem.Play();
	}

	/// <summary>
	/// On "show" both cost panels are hidden, and "over" does nothing. Update later shows
	/// beforeReinForce again.
	/// </summary>
	private void animtonEventHandler(string eve) {

		if (eve.Equals("show")) {
			beforeReinForce.SetActive(false);
			afterReinForce.SetActive(false);
		} else if (eve.Equals("over")) {

		} 
	}

	// Update is called once per frame
	void Update () {
		if (isBeginSend) {
			timer += Time.deltaTime;
			// Just over two seconds after the response, the panels are restored and
			// refreshHeroEquip rebuilds the dialog at the new level.
			if (timer > 2) {
				timer = 0;
				isBeginSend = false;
				beforeReinForce.SetActive(true);
				afterReinForce.SetActive(false);
				UIManager.Instance.fireworksEffects();

				refreshHeroEquip();
				canStrengthen.GetComponent<UIButton>().isEnabled = true;
				close.isEnabled = true;
			}
		}
	}

	public void colseUI() {
		// Pops two UI layers whatever uiRootType is.
		UIManager.Instance.popUI(2);
	}

	/// <summary>
	/// Compares the six battle properties of equipData and nextEquipData. Label 2n shows property
	/// n, and label 2n+1 shows "+difference". That label is hidden unless the preview is strictly
	/// higher: for example, attack 120 to 135 shows "+15".
	/// </summary>
	private void showBattleAttribute() {
		int[] property = Reinforcement.Instance.getBattleProperty(equipData);
		int[] propertyTemp = Reinforcement.Instance.getBattleProperty(nextEquipData);

		//攻击力
		equipAttribute[0].text = property[0].ToString();
		if (propertyTemp[0] - property[0] > 0) {
			equipAttribute[1].gameObject.SetActive(true);
			equipAttribute[1].text = "+" + (propertyTemp[0] - property[0]).ToString();
		} else {
			equipAttribute[1].gameObject.SetActive(false);
		}
		
		//血量
		equipAttribute[2].text = property[1].ToString();
		if (propertyTemp[1] - property[1] > 0) {
			equipAttribute[3].gameObject.SetActive(true);
			equipAttribute[3].text = "+" + (propertyTemp[1] - property[1]).ToString();
		} else {
			equipAttribute[3].gameObject.SetActive(false);
		}
		
		//物防
		equipAttribute[4].text = property[2].ToString();
		if (propertyTemp[2] - property[2] > 0) {
			equipAttribute[5].gameObject.SetActive(true);
			equipAttribute[5].text = "+" + (propertyTemp[2] - property[2]).ToString();
		} else {
			equipAttribute[5].gameObject.SetActive(false);
		}
		
		
		//法防
		equipAttribute[6].text = property[3].ToString();
		if (propertyTemp[3] - property[3] > 0) {
			equipAttribute[7].gameObject.SetActive(true);
			equipAttribute[7].text = "+" + (propertyTemp[3] - property[3]).ToString();
		} else {
			equipAttribute[7].gameObject.SetActive(false);
		}
		
		//命中
		equipAttribute[8].text = property[4].ToString();
		if (propertyTemp[4] - property[4] > 0) {
			equipAttribute[9].gameObject.SetActive(true);
			equipAttribute[9].text = "+" + (propertyTemp[4] - property[4]).ToString();
		} else {
			equipAttribute[9].gameObject.SetActive(false);
		}
		
		//闪避
		equipAttribute[10].text = property[5].ToString();
		if (propertyTemp[5] - property[5] > 0) {
			equipAttribute[11].gameObject.SetActive(true);
			equipAttribute[11].text = "+" + (propertyTemp[5] - property[5]).ToString();
		} else {
			equipAttribute[11].gameObject.SetActive(false);
		}
	}

	/// <summary>
	/// 刷新英雄装备
	/// </summary>
	private void refreshHeroEquip() {
		List<DHero> heroList = FennoDexApplication.Instance.Variables["HeroList"] as List<DHero>;
		// Takes the hero's entry from the shared HeroList, already updated by handleHttpMessage.
		// It then takes that hero's equipment with the same RefId.
		DHero hero = LuaUtil.getValueWithIdFromList(heroList, "Id_I", heroData.Id_I) as DHero;
		heroData = hero;
		foreach(DEquip e in heroData.Equip) {
			if (e.RefId.Equals(equipData.RefId)) {
				equipData = e;
				break;
			}
		}
		DGlobalProfile globalProfile = FennoDexApplication.Instance.Variables["DGlobalProfile"] as DGlobalProfile;
		// Same combined level and advancement test as in init. The JingLian flag written below is
		// read by the following init call to pick the preview level.
		int eLv = equipData.Level + globalProfile.EquipQualityLimit * equipData.Quality;
		IHero heroInfo = FennoDexApplication.getSpecItem<IHero>(heroData.RefId);

		if (eLv == globalProfile.EquipQualityLimit * (equipData.Quality + 1) && eLv % globalProfile.EquipQualityLimit == 0 && eLv < heroInfo.MaxLevel) {
			PlayerPrefs.SetInt("JingLian", 1);
		} else {
			PlayerPrefs.SetInt("JingLian", 2);
		}

		//以下几步为刷新界面
		Dictionary<string, object> param = new Dictionary<string, object>();
		param.Add("equipData", equipData);
		param.Add("uiRootType", uiRootType);
		// Re-running init reuses the icon objects and the cached heroData.
		init(param);
	}

	//为解决强化后退出任务界面
	void OnEnable() {
		// Reloads from shared data when the dialog is shown again after being built.
		if (isInit) {
			refreshHeroEquip();
		}
	}
}
