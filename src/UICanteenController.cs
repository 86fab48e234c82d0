/*
 * Runs the canteen dice-prize screen. init wires animation events into handleEvent, lists every
 * IPrize spec entry, shows the two cost constants and starts the log refresh. A draw arrives
 * through setPrizeResult and setAwardIdList. The over1 then over2 animation events reveal the
 * collect buttons, and collectCanteenAwardDelegate pops the award dialog for the stored prize,
 * then clears it. initDetailPrizeDelegate and backCanteenDelegate swap the detail view with the
 * dice, prize list and log.
 */
using UnityEngine;
using System.Collections.Generic;
using FennoDex.Event;
using FennoDex.Util;
using FennoDex.Application;
using FennoDex.UI;
using FennoDex.Network.Http;
using FennoDex.Network.Http.Request;
using com.model.bean;

public class UICanteenController : UIController
{
	public UILabel diamondL;
	public UILabel blackdiamondL;

	public GameObject detailPrizeGameObj;
	public GameObject diceGameObj;

	public GameObject[] finalGetButton;

	public Object prizeLogItemObj;
	public Object awardItemObj;
	public Object canteenPrizeItemObj;
	public Transform canteenPrizeTrans;
	public Transform canteenPrizeDetailTrans;
	public Transform prizeLogTrans;

	public Animator animator;

	public tk2dSprite[] resultTk;

	public UIButton bt1;
	public UIButton bt2;
	public UIButton bt3;

	public GameObject quan1;
	public GameObject quan2;

	/// <summary>
	/// True once the detail list has been built, so later openings only reactivate it.
	/// </summary>
	private bool initedDetailPrize = false;

	/// <summary>
	/// Set by setAwardIdList; collectCanteenAwardDelegate uses it and then clears it.
	/// </summary>
	private com.model.bean.game.spec.IPrize resultPrizeInfo;

	void Start() {

	}

	public override void init(object param){
		UIMainController.Instance.updateCanteenRed ();
		// The animator's object must carry an AnimationEventListener, whose events drive
		// handleEvent.
		animator.gameObject.GetComponent<AnimationEventListener>().callback = handleEvent;
		leftSimplePrize();
		centerInterface();
		rightLog();
	}

	private void leftSimplePrize(){
		createSimplePrizeItem();
	}

#region canteen log

	private void rightLog(){
		GameEvent updateCanteenLogEvent = LuaUtil.createGameEvent("Game.UpdateCanteenLog");
		// Delay "0" asks for the first log refresh at once; each refresh response pushes the event
		// again with "5".
		LuaUtil.setGameEventParam(updateCanteenLogEvent,"delay","0");
		EventManager.Instance.pushEvent(updateCanteenLogEvent,this.gameObject);
	}
#endregion

	private void centerInterface(){
		com.model.bean.game.spec.IConstant diamondConst = FennoDexApplication.getSpecItem<com.model.bean.game.spec.IConstant>("constant-46");
		com.model.bean.game.spec.IConstant blackDiamondConst = FennoDexApplication.getSpecItem<com.model.bean.game.spec.IConstant>("constant-45");
		// "F0" prints the value with no decimals, so 12.6 shows "13".
		diamondL.text = diamondConst.Value.ToString("F0");
		blackdiamondL.text = blackDiamondConst.Value.ToString("F0");
	}

	void createSimplePrizeItem(){
		Dictionary<string, object>.ValueCollection prizeCollect = FennoDexApplication.getAllSpecItem<com.model.bean.game.spec.IPrize>();
		foreach(com.model.bean.game.spec.IPrize prize in prizeCollect){
			GameObject obj;
			if(this.canteenPrizeTrans.FindChild("prizeInfo.Id")!=null){
				obj = canteenPrizeTrans.FindChild("prizeInfo.Id").gameObject;
			}else{
				obj = Instantiate(this.canteenPrizeItemObj) as GameObject;
				LuaUtil.initGameObject(obj,this.canteenPrizeTrans,prize.Id);
			}

			UICanteenPrizeItemController prizeCtrl = obj.GetComponent<UICanteenPrizeItemController>();
			// No award prefab is passed here, so the compact list shows only dice icons and names;
			// the detail list adds award items.
			prizeCtrl.setData(prize);
		}
	}
#region delegates
	public void initDetailPrizeDelegate(){
		if(initedDetailPrize){
			detailPrizeGameObj.SetActive(true);
		}else{
			// The first call builds the list and sets initedDetailPrize.
			this.createDetailPrizeItem();
		}
		diceGameObj.SetActive(false);
		this.canteenPrizeTrans.gameObject.SetActive(false);
		this.prizeLogTrans.gameObject.SetActive(false);
	}
	public void backCanteenDelegate(){
		detailPrizeGameObj.SetActive(false);
		diceGameObj.SetActive(true);
		this.canteenPrizeTrans.gameObject.SetActive(true);
		this.prizeLogTrans.gameObject.SetActive(true);
	}
	private void createDetailPrizeItem(){
		detailPrizeGameObj.SetActive(true);
		this.initedDetailPrize = true;
		Dictionary<string, object>.ValueCollection prizeCollect = FennoDexApplication.getAllSpecItem<com.model.bean.game.spec.IPrize>();
		foreach(com.model.bean.game.spec.IPrize prize in prizeCollect){
			GameObject obj;
			if(this.canteenPrizeDetailTrans.FindChild("prizeInfo.Id")!=null){
				obj = canteenPrizeDetailTrans.FindChild("prizeInfo.Id").gameObject;
			}else{
				obj = Instantiate(this.canteenPrizeItemObj) as GameObject;
				LuaUtil.initGameObject(obj,this.canteenPrizeDetailTrans,prize.Id);
			}
			
			UICanteenPrizeItemController prizeCtrl = obj.GetComponent<UICanteenPrizeItemController>();
			prizeCtrl.setData(prize,awardItemObj);
		}
	}
#endregion

	public void initLogItem(List<string> logList){
		GameObject logObj;
		// A single object named "log" holds the whole log, and it is instantiated only the first
		// time.
		if(prizeLogTrans.FindChild("log") != null){
			logObj = prizeLogTrans.FindChild("log").gameObject;
		}else{
			logObj = Instantiate(prizeLogItemObj) as GameObject;
			LuaUtil.initGameObject(logObj,prizeLogTrans,"log");
		}
		UICanteenPrizeLogItemController logCtrl = logObj.GetComponent<UICanteenPrizeLogItemController>();
		logCtrl.setData(logList,this);
	}
	public void playAnimation(string name){
		this.animator.enabled = true;
		this.animator.speed = 1f;
		this.animator.Play(name);
	}
	public void handleEvent(string eve){
		// over1 plays chuhaoAnimation; over2 plays haochixuAnimation and shows the collect
		// buttons.
		if(eve.Equals("over1")){
			this.playAnimation("chuhaoAnimation");
		}
		if(eve.Equals("over2")){
			this.playAnimation("haochixuAnimation");
			this.initFinalGetButton(true);
		}
	}
	public void initFinalGetButton(bool s){
		for(int i=0;i<this.finalGetButton.Length;i++){
			this.finalGetButton[i].SetActive(s);
		}
	}

	public void setPrizeResult(List<int> result){
		for(int i=0;i<result.Count;i++){
			string resultStr = result[i].ToString();
			// Single-digit values are zero-padded, so 5 selects sprite "dianshu_05". result must
			// not hold more entries than resultTk.
			if(resultStr.Length == 1){
				resultStr = "0"+resultStr;
			}
			resultTk[i].SetSprite("dianshu_" + resultStr);
		}
	}

	public void setAwardIdList(string prizeRefId){
		com.model.bean.game.spec.IPrize awardPrizeInfo = FennoDexApplication.getSpecItem<com.model.bean.game.spec.IPrize>(prizeRefId);
		this.resultPrizeInfo = awardPrizeInfo;
	}
	public void collectCanteenAwardDelegate(){
		this.quan1.gameObject.SetActive(true);
		this.quan2.gameObject.SetActive(true);
		this.bt1.isEnabled = true;
		this.bt2.isEnabled = true;
		this.bt3.isEnabled = true;
		this.initFinalGetButton(false);
		// With no stored prize, or one with no awards, the player is told there is no award.
		// Because the prize is cleared afterwards, a second press also reports none.
		if(this.resultPrizeInfo == null || this.resultPrizeInfo.AwardList.Length == 0){
			UIManager.Instance.popErrorDlg("ui.walfare.noAward");
		}else{
			this.collectAward(this.resultPrizeInfo.AwardList,this.resultPrizeInfo.Level);
		}
		this.resultPrizeInfo = null;
		this.playAnimation("daijiAnimation");
	}

	/// <summary>
	/// Shows UICommonHuoDe from the Global bundle through a Game.PopUI event on HomeRoot. It passes
	/// the award ids and the prize Level as "Lv".
	/// </summary>
	private void collectAward(string[] collectList,int type){
		GameObject uiRoot = FennoDexApplication.Instance.Variables["HomeRoot"] as GameObject;
		GameEvent showup = LuaUtil.createGameEvent("Game.PopUI");
		showup.Param.Add("uiName","UICommonHuoDe");
		showup.Param.Add("bundleName","Global");
		Dictionary<string, object> param = new Dictionary<string, object>();
		param.Add("collectList",collectList);
		param.Add("Lv",type);
		showup.Param.Add("param",param);
		EventManager.Instance.pushEvent(showup,uiRoot);
	}
}
