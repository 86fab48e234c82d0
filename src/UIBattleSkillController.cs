/*
 * Runs one job's skill panel. init reads the job type from the object name and creates a button
 * for each hero of that job, except BattleKingSeasonController heroes. In skill bubble battles, it
 * also sizes the point bar at three points per counted hero. UIBattleController calls
 * setSkillPoint, which updates the two-digit counters, the bar and each button's halo, then
 * repacks the buttons.
 */
using System.Collections.Generic;
using UnityEngine;
using FennoDex;
using FennoDex.Application;
using FennoDex.Util;
using com.model.bean.game.spec;
using com.model.thrift.game;

/// <summary>
/// UI大类控制脚本，注意与小人脚本控制区分
/// </summary>
public class UIBattleSkillController : UIController {

	public Object skillItem;
	public Transform skillAnchor;
	public Transform skillAnchorPvp;
	public GameObject skillPoint;

	public	GameObject progressBar;
	public GameObject progressBG;

	public	UINumerController curSkillNum1;
	public	UINumerController curSkillNum2;

	public	UINumerController maxSkillNum1;
	public	UINumerController maxSkillNum2;


	//该大类有多少项可技能点攒，没有则是0
	private int jobType;
	/// <summary>
	/// Three points per hero. In bubble battles where job 1 has a king season hero, one hero is
	/// left out, so 4 heroes give 9.
	/// </summary>
	private int maxSkillPt;
	public float width { get; set;}
	public int curSKillPt { get; set;}
	protected UIBattleController uiRoot { get; set;}
	public BattleController ctrlRoot { get; set;}
	protected List<Transform> skillItemList { get; set;}
	protected List<HeroController> battleHeroList { get; set;}
	public override void init(object param)
	{
		uiRoot = param as UIBattleController;
		
		var root = FennoDexApplication.Instance.Variables ["BattleRoot"] as GameObject;

		ctrlRoot = root.GetComponent<BattleController>();

		string uiName = base.gameObject.name;

		string[] handleStr = uiName.Split('-');

		jobType = int.Parse(handleStr[1]);
		
		if (ctrlRoot is BattleWithSkillBubbleController) {
			skillPoint.SetActive(true);
			// Bubble battles show the point counter and move the panel up 35 units.
			base.transform.localPosition += new Vector3(0,35,0);
		}
		
		Transform anchor = null;
		// Arena uses its own anchor and hides the point counter. isClickSkill also disables the
		// button colliders there.
		if (ctrlRoot.battleType == BattleType.BT_PVP_ARENA) {
			skillPoint.SetActive(false);
			anchor = skillAnchorPvp;
		}else {
			anchor = skillAnchor;
		}

		skillItemList = new List<Transform>();
		battleHeroList = new List<HeroController>();
		int kingHeroNumber = 0;
		//根据玩家英雄数量生成相应的按钮
		if (ctrlRoot.teamTable [jobType].Count > 0) {
			for (int i = 0; i < ctrlRoot.teamTable[jobType].Count; i++) {
				if(ctrlRoot.teamTable[jobType][i] is BattleKingSeasonController) {//去掉阿修
					kingHeroNumber++;
					continue;
				}
				GameObject skillItemGo = (GameObject)UnityEngine.Object.Instantiate(skillItem);
				LuaUtil.initGameObject(skillItemGo,anchor,(i+1).ToString());

				UISprite skillSprite = skillItemGo.GetComponent<UISprite> ();

				//组队战斗放置技能是不能点击的
				if (isClickSkill()) {
					skillItemGo.GetComponent<BoxCollider> ().enabled = false;
				}
				// Buttons are named from the team index and start at sprite width times (i-1), so
				// skipped heroes leave gaps until updateSkillItem repacks them.
				skillItemGo.transform.localPosition = new Vector3(skillSprite.localSize.x * (i-1),0,0);
				skillItemGo.GetComponent<UIBattleSkillItemController>().skillCtrl = this;
				skillItemGo.GetComponent<UIBattleSkillItemController>().init(ctrlRoot.teamTable[jobType][i]);
				skillItemList.Add(skillItemGo.transform);
				battleHeroList.Add((HeroController)ctrlRoot.teamTable[jobType][i]);
				// width follows the last index created, so three heroes of width 80 give 240.
				// UIBattleController uses it to place the next panel.
				width = skillSprite.localSize.x * (i+1);
			}
			if(ctrlRoot is BattleWithSkillBubbleController) {
				if(kingHeroNumber!=0 && jobType==1) {
					maxSkillPt = (ctrlRoot.teamTable[jobType].Count-1)*3;
				}else{
					maxSkillPt = ctrlRoot.teamTable[jobType].Count*3;
				}
				UISprite spriteBg = progressBar.transform.FindChild("Background").gameObject.GetComponent<UISprite>();
				spriteBg.aspectRatio = maxSkillPt;
				// Both bar sprites take 31 units per point, so 9 points give 279 by 16.
				spriteBg.SetDimensions(maxSkillPt*31,16);
				UISprite fg = progressBar.transform.FindChild("Foreground").gameObject.GetComponent<UISprite>();
				fg.aspectRatio = maxSkillPt;
				fg.SetDimensions(maxSkillPt*31,16);
				progressBar.GetComponent<UISlider>().value = 1;
				UISprite spriteBG = progressBG.GetComponent<UISprite>();

				// Split into a ones digit and a tens digit, so 12 shows 1 and 2.
				maxSkillNum1.setNumber(maxSkillPt%10);
				maxSkillNum2.setNumber(maxSkillPt/10);
			}
		} else {
			// A job with no heroes hides its panel and reports width 0.
			base.gameObject.SetActive(false);
			width = 0;
		}
	}

	/// <summary>
	/// Lays the buttons left to right from x 0. Each starts where the previous one ends, using its
	/// sprite width times its x scale. At least one item is needed.
	/// </summary>
	public void updateSkillItem() {
		skillItemList [0].localPosition = Vector3.zero;
		for(int i=0;i<skillItemList.Count;i++) {
			if(i>0) {
				Transform tran = skillItemList[i];
				UISprite sprite = skillItemList[i-1].gameObject.GetComponent<UISprite>();
				Vector3 pos = skillItemList[i-1].localPosition;
				tran.localPosition = new Vector3(pos.x+sprite.localSize.x * skillItemList[i-1].localScale.x,0,0);
			}
		}
	}

	public void setSkillPoint(int num) {
		curSKillPt = num;
		curSkillNum1.setNumber(num%10);
		curSkillNum2.setNumber(num/10);
		// The bar fill is the share of the maximum, so 6 of 9 gives about 0.67.
		progressBar.GetComponent<UISlider>().value = 1f*num/maxSkillPt;

		for (int i = 0; i < skillItemList.Count; i++) {
			UIBattleSkillItemController skillCtrlItem = skillItemList [i].gameObject.GetComponent<UIBattleSkillItemController>();
			// A halo shows only when points remain and the hero is off cooldown, has curBattle[2]
			// above 0 and is not in DIE.
			if(curSKillPt>0 && !skillCtrlItem.isCD && skillCtrlItem.heroCtrl.curBattle[2]>0 && !skillCtrlItem.heroCtrl.getCurStateName().Equals("DIE")) {
				skillCtrlItem.showHalo();
			}else {
				skillCtrlItem.removeHalo();
			}
		}
		if(skillItemList.Count != 0) {
			updateSkillItem();
		}
	}

	/// <summary>
	/// True only in arena battles, where init disables the button colliders.
	/// </summary>
	private bool isClickSkill() {
		if (ctrlRoot.battleType == BattleType.BT_PVP_ARENA) {
			return true;
		}
		return false;
	}
}
