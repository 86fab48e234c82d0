/*
 * Drives the home NPC that points the player at pending actions. updateGuideContent picks a guide
 * type by priority: a waiting hero from the city data first, then a finished daily task, then any
 * daily task, else none. showGuideContent sets the icon or dialogue and, for hero types, spawns
 * the waiting hero with heroAnchor. onClick acts on the current type by posting a summon or assist
 * request, moving the camera to an activity building, or opening the task UI. The two response
 * handlers update player data, send the spawned hero to its building, bag or dungeon, and re-run
 * updateGuideContent.
 */
using UnityEngine;
using System.Collections.Generic;
using LitJson;
using com.model.thrift.game;
using com.model.thrift.global;
using com.model.bean.game.spec;
using com.message.thrift.city;
using FennoDex.Network.Http.Request;
using FennoDex.UI;
using FennoDex.Delegate;
using FennoDex.Util;
using FennoDex.Resource;
using FennoDex.Event;
using FennoDex.Application;
using FennoDex.Controller;
using TELROLIX.Native;

public class GameGuideNpcController : UIRoleController {
	
	public Transform heroAnchor;
	public GameObject homeHeroRoot;
	public GameObject iconSprite;
	public GameObject dialogeText;
	public tk2dSprite sprite;
	public TextMesh text;
	
	/// <summary>
	/// Seconds FixedUpdate waits before each call to updateGuideContent, alternating with
	/// activityHideTime.
	/// </summary>
	public float activityShowTime = 10f;
	public float activityHideTime = 10f;
	/// <summary>
	/// Seconds the camera takes to reach an activity building; also the divisor for its speed.
	/// </summary>
	public float cameraMoveTime = 0.5f;
	
	private HomeController homeCtrl;
	private GuideType curGuideType;
	
	private bool isShowActivity;
	private float activityTimer;
	private int curActivityIdx;
	private Transform activityBuildingTrans;
	
	private bool isMoveCamera;
	private HomeHeroController waitHeroCtrl;
	private DHero waitHeroData;
	private float cameraSpeed;
	private float timer;
	private Vector3 cameraTargetPos;
	
	private JsonData strData;

	// Use this for initialization
	void Start () {
		GameObject root = FennoDexApplication.Instance.Variables["HomeRoot"] as GameObject;
		homeCtrl = root.GetComponent<HomeController>();
		iconSprite.SetActive(false);
		dialogeText.SetActive(false);
		curGuideType = GuideType.GT_NONE;
		strData = FennoDexApplication.Instance.Config["string"] as JsonData;
		updateGuideContent();
	}
	
	public void updateGuideContent() {
		DCity dCity = FennoDexApplication.Instance.Variables["DCity"] as DCity;
		if (dCity.WaitHero != null) {
			// While a hero guide is already showing, nothing is redone, so the waiting hero is not
			// spawned twice. The return still blocks all task guides while a hero waits.
			if (curGuideType != GuideType.GT_SUMMON_HERO && curGuideType != GuideType.GT_ASSIST_FIGHT_HERO) {
				// WaitHeroType from the city data is cast directly to GuideType.
				curGuideType = (GuideType)dCity.WaitHeroType;
				isShowActivity = false;
				waitHeroData = dCity.WaitHero;
				showGuideContent();
			}
			return;
		}
		DPlayerProfile profile = FennoDexApplication.Instance.Variables["DPlayerProfile"] as DPlayerProfile;
		if (profile.TaskList != null) {
			// Two passes are used so that a finished daily task (State 3, type 2) anywhere in the
			// list wins over an unfinished daily task earlier in it.
			for (int i = 0; i < profile.TaskList.Count; i++) {
				DTask dTask = profile.TaskList[i];
				ITask itask = FennoDexApplication.getSpecItem<ITask>(dTask.RefId);
				if (itask == null) {
					continue;
				}
				if (dTask.State == 3 && itask.Type == 2) {
					curGuideType = GuideType.GT_DAILY_TASK_FINISH;
					showGuideContent();
					return;
				}
			}
			for (int i = 0; i < profile.TaskList.Count; i++) {
				DTask dTask = profile.TaskList[i];
				ITask itask = FennoDexApplication.getSpecItem<ITask>(dTask.RefId);
				if (itask == null) {
					continue;
				}
				if (itask.Type == 2) {
					curGuideType = GuideType.GT_DAILY_TASK;
					showGuideContent();
					return;
				}
			}
		}
		// Also reached when TaskList is null.
		curGuideType = GuideType.GT_NONE;
		showGuideContent();
	}
	
	private void showGuideContent() {
		switch(curGuideType) {
			case GuideType.GT_SUMMON_HERO:
				dialogeText.SetActive(false);
				iconSprite.SetActive(true);
				sprite.SetSprite("xiaofangza");
			
				// Each hero case creates a new hero object from homeHeroRoot and wires it to the
				// home controller and camera. Its controller is kept in waitHeroCtrl for the
				// response handlers.
				GameObject tmpObj2 = Instantiate(homeHeroRoot) as GameObject;
				LuaUtil.initGameObject(tmpObj2, heroAnchor, "waitHero");
				waitHeroCtrl = tmpObj2.GetComponent<HomeHeroController>();
				waitHeroCtrl.ctrlRoot = homeCtrl;
				waitHeroCtrl.refCameraTrans = homeCtrl.cameraTrans;
				waitHeroCtrl.setData(waitHeroData);
				waitHeroCtrl.pushState("NORMAL");
				waitHeroCtrl.turnRight();
				break;
			case GuideType.GT_ASSIST_FIGHT_HERO:
				dialogeText.SetActive(false);
				iconSprite.SetActive(true);
				sprite.SetSprite("xiaojian2");
			
				GameObject tmpObj3 = Instantiate(homeHeroRoot) as GameObject;
				LuaUtil.initGameObject(tmpObj3, heroAnchor, "waitHero");
				waitHeroCtrl = tmpObj3.GetComponent<HomeHeroController>();
				waitHeroCtrl.ctrlRoot = homeCtrl;
				waitHeroCtrl.refCameraTrans = homeCtrl.cameraTrans;
				waitHeroCtrl.setData(waitHeroData);
				waitHeroCtrl.pushState("NORMAL");
				waitHeroCtrl.turnRight();
				break;
			case GuideType.GT_ACTIVITY:
				DGlobalProfile profile = FennoDexApplication.Instance.Variables["DGlobalProfile"] as DGlobalProfile;
				// With no activity buildings the display is left as it was and curActivityIdx
				// keeps its last value.
				if (profile.ActivityBuilding.Count != 0) {
					int idx = UnityEngine.Random.Range(0, profile.ActivityBuilding.Count);
					// Activity children are looked up by name from 1, so index 0 maps to child
					// "1".
					curActivityIdx = idx + 1;
					dialogeText.SetActive(true);
					iconSprite.SetActive(false);
					text.text = JsonUtil.getString("ui.activity.description."+profile.ActivityBuilding[idx]);
				}
				break;
			case GuideType.GT_DAILY_TASK_FINISH:
				dialogeText.SetActive(false);
				iconSprite.SetActive(true);
				sprite.SetSprite("xiangzi2");
				break;
			case GuideType.GT_DAILY_TASK:
				dialogeText.SetActive(false);
				iconSprite.SetActive(true);
				sprite.SetSprite("tanhao");
				break;
			case GuideType.GT_NONE:
				dialogeText.SetActive(false);
				iconSprite.SetActive(false);
				break;
		}
	}
	
	public override void onClick() {
		switch(curGuideType) {
			case GuideType.GT_SUMMON_HERO:
				HttpRequest req = HttpRequest.createInstance(typeof(MCityWaitHero));
				req.HandleMessage = handleSummonHeroMessage;
				MCityWaitHero message = req.RequestData as MCityWaitHero;
				message.OpType = MCityWaitHeroConstants.GET_WAIT_HERO;
				message.CityId = homeCtrl.data.Id_I;
				FennoDex.Network.Http.HttpTransport.Instance.post(req);
				UIManager.waiting.show();
				break;
			case GuideType.GT_ASSIST_FIGHT_HERO:
				List<DDungeon> dunList = FennoDexApplication.Instance.Variables["DungeonList"] as List<DDungeon>;
				List<DDungeon> newDunList = new List<DDungeon>();
				// Only dungeons with State 4 are candidates, and one is picked at random. For
				// example, 3 candidates give an index from 0 to 2, because the int Random.Range
				// excludes its maximum.
				foreach (DDungeon dun in dunList) {
					if (dun.State == 4) {
						newDunList.Add(dun);
					}
				}
				string dunId = string.Empty;
				// With no candidate, dunId stays empty and the request is still sent.
				if (newDunList.Count != 0) {
					int idx = UnityEngine.Random.Range(0, newDunList.Count);
					dunId = newDunList[idx].Id_I;
				}
				
				HttpRequest req2 = HttpRequest.createInstance(typeof(MCityWaitHero));
				req2.HandleMessage = handleAssistHeroMessage;
				MCityWaitHero message2 = req2.RequestData as MCityWaitHero;
				message2.OpType = MCityWaitHeroConstants.GET_ASSIST_HERO;
				message2.CityId = homeCtrl.data.Id_I;
				message2.DungeonId = dunId;
				FennoDex.Network.Http.HttpTransport.Instance.post(req2);
				UIManager.waiting.show();
				break;
			case GuideType.GT_ACTIVITY:
				// Finds the child named by curActivityIdx under the first child of
				// activityLocation, and takes that child's first child as the building.
				activityBuildingTrans = homeCtrl.activityLocation.GetChild(0).FindChild(curActivityIdx.ToString()).GetChild(0);
				isMoveCamera = true;
				Transform targetTransform = homeCtrl.cameraTrans;
				// The target is converted into the camera parent's local space so it can be
				// compared with localPosition.x.
				cameraTargetPos = targetTransform.parent.InverseTransformPoint(activityBuildingTrans.position);
				// The speed covers the x distance in cameraMoveTime, e.g. 4 units over 0.5 s gives
				// 8 units per second. It is negative when the target lies to the left.
				cameraSpeed = (cameraTargetPos.x - targetTransform.localPosition.x) / cameraMoveTime;
				break;
			case GuideType.GT_DAILY_TASK_FINISH:
				GameEvent ge = LuaUtil.createGameEvent("Game.PopUI");
				ge.Param.Add("uiName", "UITask");
				ge.Param.Add("bundleName", "Global");
				EventManager.Instance.pushEvent(ge, FennoDexApplication.Instance.gameObject);
				break;
			case GuideType.GT_DAILY_TASK:
				GameEvent ge2 = LuaUtil.createGameEvent("Game.PopUI");
				ge2.Param.Add("uiName", "UITask");
				ge2.Param.Add("bundleName", "Global");
				EventManager.Instance.pushEvent(ge2, FennoDexApplication.Instance.gameObject);
				break;
			default:
				break;
		}
	}
	
	protected void FixedUpdate() {
		// Both branches restart the timer and call updateGuideContent, so the content is
		// re-evaluated after activityShowTime, then after activityHideTime, and so on.
		if (!isShowActivity) {
			activityTimer += Time.fixedDeltaTime;
			if (activityTimer >= activityShowTime) {
				activityTimer = 0f;
				isShowActivity = true;
				updateGuideContent();
			}
		}
		else {
			activityTimer += Time.deltaTime;
			if (activityTimer >= activityHideTime) {
				activityTimer = 0f;
				isShowActivity = false;
				updateGuideContent();
			}
		}
	}
	
	//回调方法
	
	private void LateUpdate() {
		if (isMoveCamera) {
			Transform targetTransform = homeCtrl.cameraTrans;
			// Uses unscaled time, so the move still advances when Time.timeScale is changed or
			// zero.
			targetTransform.Translate(cameraSpeed*Time.unscaledDeltaTime, 0f, 0f);
			timer += Time.unscaledDeltaTime;
			if (timer >= cameraMoveTime) {
				//处罚建筑物回调
				activityBuildingTrans.gameObject.SendMessage("onClick");
				// After the building receives onClick, x is snapped to the target so any overshoot
				// from the last frame step is removed.
				targetTransform.localPosition = new Vector3(cameraTargetPos.x, targetTransform.localPosition.y, targetTransform.localPosition.z);
				isMoveCamera = false;
				timer = 0f;
			}
		}
	}
	
	private void handleSummonHeroMessage(IRequest req) {
		MCityWaitHero message = MessageUtil.getResponseData(req) as MCityWaitHero;
		if (message.ResCity != null) {
			K0Util.instance.updatePlayerData(message.ResCity);
		}
		// A building in the reply means the hero was placed at slot Pos. The hero walks there, its
		// title shows Pos+1 (Pos 0 shows "1"), and that building is marked as waiting before its
		// data is set.
		if (message.ResBuilding != null) {
			if (message.ResHero != null) {
				waitHeroCtrl.setData(message.ResHero);
			}
			waitHeroCtrl.title.SetActive(true);
			waitHeroCtrl.text.text = (message.Pos+1).ToString();
			waitHeroCtrl.goHome(message.Pos, true, true);
			
			if (message.ResHero != null) {
				K0Util.instance.updatePlayerData("HeroList", message.ResHero);
			}
			K0Util.instance.updatePlayerData("BuildingList", message.ResBuilding);
			BuildingController bCtrl = homeCtrl.buildingTable[message.Pos];
			bCtrl.wait = true;//指派状态中
			bCtrl.setData(message.ResBuilding);
			AudioManager.instance.playSound("recSuc-1", waitHeroCtrl.avatorCtrl.gameObject);
			
			// A statistics event records the gained hero's id and quality.
			if (message.ResHero != null) {
			IHero hero = FennoDexApplication.getSpecItem<IHero>(message.ResHero.RefId);
			Dictionary<string, object> extensions = new Dictionary<string, object>();
	        extensions.Add("heroId", hero.Id);
	        extensions.Add("hero_quality", hero.Quality.ToString());
	        GameDataStatistics.onEvent(GameDataStatistics.EVENTID_GAIN_HERO, extensions);
			}
		}
		else {
			// Without a building the hero goes to the bag list, using BuildingList's count minus
			// one as the index, e.g. 5 buildings give 4.
			List<DBuilding> bList = FennoDexApplication.Instance.Variables["BuildingList"] as List<DBuilding>;
			waitHeroCtrl.title.SetActive(false);
			waitHeroCtrl.goBagList(bList.Count-1, true, true);
			
			if (message.ResHero != null) {
				K0Util.instance.updatePlayerData("HeroBagList", message.ResHero);
			}
		}
		
		if (message.ResBag != null) {
			K0Util.instance.updatePlayerData(message.ResBag);
		}
        if(message.HeroChipList!=null){
            K0Util.instance.updatePlayerDataList("HeroChipList", message.HeroChipList);
        }
		K0Util.instance.checkMessageExtension(message);
		
		// The guide is re-evaluated from the updated data before the waiting indicator is hidden.
		updateGuideContent();
		UIManager.waiting.hide();
	}
	
	private void handleAssistHeroMessage(IRequest req) {
		MCityWaitHero message = MessageUtil.getResponseData(req) as MCityWaitHero;
		if (message.ResCity != null) {
			K0Util.instance.updatePlayerData(message.ResCity);
		}
		if (message.ResDungeon != null) {
			K0Util.instance.updatePlayerData("DungeonList", message.ResDungeon);
			// underTable is indexed by the dungeon's Layer, and the hero's title shows that same
			// layer number.
			DungeonController dCtrl = homeCtrl.underTable[message.ResDungeon.Layer];
			dCtrl.setData(message.ResDungeon);
		}
		
		if (message.ResHero != null) {
			waitHeroCtrl.setData(message.ResHero);
			waitHeroCtrl.title.SetActive(true);
			if (message.ResDungeon != null) {
				waitHeroCtrl.text.text = message.ResDungeon.Layer.ToString();
				// The hero's data gets the dungeon id before the GO_DUNGEON state is pushed.
				waitHeroCtrl.data.DungeonId = message.ResDungeon.Id_I;
			}
			
			waitHeroCtrl.pushState("GO_DUNGEON");
		}
		K0Util.instance.checkMessageExtension(message);
		
		updateGuideContent();
		UIManager.waiting.hide();
	}
}
