/*
 * Abstract base for battle scenes. EnterBattle packs the battle settings into a parameter
 * dictionary and switches to a scene chosen by enemy type. Start reads those keys back and runs
 * initBattle, which sets up the cameras and battle UI, fills the team and enemy lists through
 * subclass hooks, and builds the combined role list, the hero move area, the bubble colour
 * sequence and the background. startBattle speeds up time, picks targets and attaches the passive
 * skill. LateUpdate then runs the limit timer and depth-sorts roles each frame, and finishBattle
 * restores normal speed and sends the result event. Pausing is counted in pauseCounter so nested
 * pauses stack.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using FennoDex.Action;
using FennoDex.Application;
using com.model.thrift.game;
using FennoDex.Event;
using FennoDex.Util;
using FennoDex.Controller;
using FennoDex.Resource;
using FennoDex.Scene;
using com.model.bean.game.spec;
using FennoDex.UI;

public abstract class BattleController : SceneController 
{

	public BattleEnemyType battleEnemyType;
	public GameObject bkCameraObject;
    public Animator cameraAnim;
	protected ActionProcessor processor;
	public GameObject roleRoot;
	public GameObject enemyRoot;
	public Transform[] teamAnchors;
	public GameObject blackMask;

	public GameObject bubblePrefab;
	public Transform bubbleAnchor;
	protected LinkedList<int> bubbleList;
	public GameObject skillLight;
    public Transform actionsAnchor;

	public BattleType battleType{get;private set;}

	/// <summary>
	/// Number of outstanding pause(true) calls; the battle counts as paused while this is above
	/// zero.
	/// </summary>
	private int pauseCounter = 0;

	public List<BattleHeroController> teamList { get; protected set; }
	public List<RoleController> enemyList { get; protected set; }
	public Dictionary<int, List<BattleHeroController>> teamTable { get; protected set; }
	public Dictionary<int, List<BattleHeroController>> enemyTable { get; protected set; }

	public UIBattleController battleUIScript { get; protected set; }

	public RoleController curTeamTarget { get; protected set; }
	public BattleHeroController curEnemyTarget { get; protected set; }

	public Rect heroMoveRect { get; protected set; } 

	public long battleStartTime { get; protected set; }
	public long battleEndTime { get; protected set; }

    /// <summary>
    /// Default only; Start replaces it with the BattleBubbleOdds scene parameter.
    /// </summary>
    protected float bubbleOdds = 0.3f;

	public bool isStarted { get; protected set; }

	public bool isPause {
		get {
			return pauseCounter > 0;
		}
	}

	public bool canPause { get; set; }

	public bool isAuto { get; set; }

	private string bkName;

	public Transform bkAnchor;

	private float battleLimitTime;

	/// <summary>
	/// Game speed used while the battle runs unpaused; Start reloads it from the constant-57 spec
	/// item for every battle.
	/// </summary>
	public static float battleTimeScale = 1.6f;

    protected BattleCameraController cameraInst;

    public static void EnterBattle(
        BattleEnemyType beType,
        BattleType battleType,
        List<DHero> team,
        object enemy,
        string bkName,
        float bubbleOdds,
        bool isAuto,
        float limitTime,
        Dictionary<string, object> extraParam
        ) { 
        // These key names must match the ones Start reads back, and an extraParam key that repeats
        // one of them makes Dictionary.Add throw.
        Dictionary<string, object> sceneParam = new Dictionary<string, object>();
        sceneParam.Add("BattleEnemyType", beType);
        sceneParam.Add("BattleType", battleType);
        sceneParam.Add("BattleTeam", team);
        sceneParam.Add("BattleEnemy", enemy);
        sceneParam.Add("BattleBK", bkName);
        sceneParam.Add("BattleBubbleOdds", bubbleOdds);
        sceneParam.Add("BattleIsAuto", isAuto);
        sceneParam.Add("BattleLimitTime", limitTime);
        if(extraParam != null)
        {
            foreach(string key in extraParam.Keys)
            {
                sceneParam.Add(key, extraParam[key]);
            }
        }

		// BET_NEWBIE opens the "Battle-Newb" scene; BET_NONE matches no branch and switches
		// nothing.
		if (beType == BattleEnemyType.BET_PVP) {
			FennoDexApplication.switchScene ("Battle-PVP", sceneParam);
		} else if(beType == BattleEnemyType.BET_MONSTER) {
			FennoDexApplication.switchScene ("Battle-Monster", sceneParam);
        } else if (beType == BattleEnemyType.BET_KING) {
            FennoDexApplication.switchScene ("Battle-King", sceneParam);
        } else if (beType == BattleEnemyType.BET_GUARDIAN) {
            FennoDexApplication.switchScene ("Battle-Guardian", sceneParam);
        } else if (beType == BattleEnemyType.BET_NEWBIE) {
            FennoDexApplication.switchScene("Battle-Newb", sceneParam);
        } else if (beType == BattleEnemyType.BET_KING_SEASON) {
            FennoDexApplication.switchScene ("Battle-KingSeason", sceneParam);
        }
    }



	protected void Start () {

		IConstant tempItem = FennoDexApplication.getSpecItem<IConstant> ("constant-57");
		BattleController.battleTimeScale = tempItem.Value;

		// Without scene parameters these fields keep their default values.
		if (sceneParam != null) {
			this.battleType = (BattleType)(int)this.sceneParam ["BattleType"];
			this.bkName = (string)this.sceneParam ["BattleBK"];
			this.bubbleOdds = (float)this.sceneParam ["BattleBubbleOdds"];
			this.isAuto = (bool)this.sceneParam ["BattleIsAuto"];
			this.battleLimitTime = (float)sceneParam ["BattleLimitTime"];
            this.battleEnemyType = (BattleEnemyType)(int) sceneParam["BattleEnemyType"];
		}
		this.initBattle ();
	}

	/// <summary>
	/// Counts heroes of one job whose curBattle value at index 2 is positive and who are not in the
	/// DIE state; jobType must be a key of teamTable. finishBattle uses the same test for
	/// survivors.
	/// </summary>
	public int getHeroLiveNum(int jobType) {
		int result = 0;
		foreach (BattleHeroController ctrl in this.teamTable[jobType]) {
			if(ctrl.curBattle[2] > 0 && ctrl.getCurStateName() != "DIE") {
				result++;
			}
		}
		return result;
	}
	
	protected virtual void initBattle() {
		if (UIMainController.Instance != null) {
			UIMainController.Instance.gameObject.SetActive(false);
		}
		this.processor = this.gameObject.GetComponent<ActionProcessor> ();


        this.cameraInst =this.cameraObject.GetComponent<BattleCameraController>();
        this.cameraInst.init();
        this.bkCameraObject.GetComponent<BattleCameraController>().initBK();
        
		
		Transform uiAttach = UIManager.Instance.uiMainAttach;
		
		GameObject uiBattlePrefab = UINode.create ("Battle", "UIBattle", uiAttach);
		LuaUtil.initGameObject (uiBattlePrefab, uiAttach, "BattleUI");
		this.battleUIScript = uiBattlePrefab.GetComponent<UIBattleController> ();
		
		
		// The subclass hooks fill teamList, enemyList and the job tables, which allRoleList and
		// generateBubbleList below read, so they must run first.
		this.setupTeamList();
		this.setupEnemyList();

		this.battleUIScript.init (this.sceneParam);

		// allRoleList holds every hero and enemy for depth sorting in LateUpdate; when it is empty
		// LateUpdate returns early.
		this.allRoleList = new List<RoleController> ();
		foreach (BattleHeroController ctrl in this.teamList) {
			this.allRoleList.Add (ctrl);
		}
		foreach (RoleController ctrl in this.enemyList) {
			this.allRoleList.Add (ctrl);
		}

		// screenMin is the upper-left corner at viewport (0.1, 0.5) and screenMax the lower-right
		// at (0.9, 0.2), so the Rect starts at screenMax.y with height screenMin.y minus
		// screenMax.y.
		Vector3 screenMin = this.cameraObject.GetComponent<Camera> ().ViewportToWorldPoint (new Vector3 (0.1f, 0.5f, 0f));
		Vector3 screenMax = this.cameraObject.GetComponent<Camera> ().ViewportToWorldPoint (new Vector3 (0.9f, 0.2f, 0f));

		this.heroMoveRect = new Rect (screenMin.x, screenMax.y, screenMax.x - screenMin.x, screenMin.y - screenMax.y);

		// Editor-only outline of heroMoveRect, drawn for 100 seconds.
		if (Application.isEditor) {
			Debug.DrawLine (new Vector3 (screenMin.x, screenMax.y, 0), new Vector3 (screenMax.x, screenMax.y, 0), Color.green, 100f);
			Debug.DrawLine (new Vector3 (screenMin.x, screenMax.y, 0), new Vector3 (screenMin.x, screenMin.y, 0), Color.green, 100f);
			Debug.DrawLine (new Vector3 (screenMin.x, screenMin.y, 0), new Vector3 (screenMax.x, screenMin.y, 0), Color.green, 100f);
			Debug.DrawLine (new Vector3 (screenMax.x, screenMax.y, 0), new Vector3 (screenMax.x, screenMin.y, 0), Color.green, 100f);
		}

		this.bubbleList = this.generateBubbleList (this.teamList);

		// Shows the starting limit as minutes and seconds, e.g. 125 gives 2 and 5; a zero limit
		// shows nothing and LateUpdate then never counts down.
		if (this.battleLimitTime != 0) {
			int min = (int) ( this.battleLimitTime / 60);
			int sec = (int) (this.battleLimitTime % 60);
			this.battleUIScript.updateLimitTiming(min, sec);
		}

		// The background bundle and its prefab share bkName, e.g. bundle X with asset X.prefab.
		Object bkPrefab = ResourceManager.Instance.loadFromBundle (this.bkName, this.bkName + ".prefab");
		GameObject bkObj = Instantiate (bkPrefab) as GameObject;
		LuaUtil.initGameObject (bkObj, this.bkAnchor, this.bkName);

		AudioManager.instance.playMusic ("backGroundMusic", 0.5f);
	}

	protected virtual void setupTeamList() {}
	protected virtual void setupEnemyList() {}
	public virtual void startBattle() {

		Time.timeScale = BattleController.battleTimeScale;
		this.isStarted = true;
		this.battleStartTime = FennoDexApplication.Instance.getGlobalTime ();

		// Targets are chosen before the passive skill attaches, because target code 1 in
		// attachPassiveSkill reads curEnemyTarget.
		this.updateTeamTarget ();
		this.updateEnemyTarget ();

		this.attachPassiveSkill ();
	}

	protected virtual void finishBattle(bool isSuccess) {
		// The isStarted check turns any second call, such as the limit timer running out after
		// another finish, into a no-op.
		if (this.isStarted == false) {
			return;
		}
		Time.timeScale = 1;
		this.isStarted = false;
		this.battleEndTime = FennoDexApplication.Instance.getGlobalTime ();

		if (isSuccess) {
			GameEvent sucEvent = LuaUtil.createGameEvent ("Game.CombatSuccessed");
			sucEvent.Param.Add ("delay", 3);
			EventManager.Instance.pushEventAndExcute (sucEvent, gameObject);
		} else {
			GameEvent failEvent = LuaUtil.createGameEvent ("Game.CombatFailed");
			failEvent.Param.Add ("delay", 3);
			EventManager.Instance.pushEventAndExcute (failEvent, gameObject);
		}

		// Only living heroes, by the getHeroLiveNum test, have their states cleared and switch to
		// Victory on success or NORMAL on failure.
		foreach (BattleHeroController ctrl in this.teamList) {
			if(ctrl.curBattle[2] > 0 && ctrl.getCurStateName() != "DIE") {
				ctrl.clearState ();
				if (isSuccess) {
					ctrl.pushState ("Victory");
				} else {
					ctrl.pushState ("NORMAL");
				}
			}
		}
	}

	protected virtual void updateTeamTarget() {}
	protected virtual void updateEnemyTarget() {}
	protected virtual void teamBeHit(RoleController who, RoleController hiter) {}
	protected virtual void enemyBeHit(RoleController who, RoleController hiter) {
		// Sets the monster HP bar to curTeamTarget's current over maximum value at index 2, e.g.
		// 300 of 1200 gives 0.25.
		this.battleUIScript.monsterHp.value = this.curTeamTarget.curBattle [2] / this.curTeamTarget.battleProperty [2];
	}

	public virtual void heroAttack(BattleHeroController attacker) {}
	
	protected void attachPassiveSkill() {
		// Nothing happens without teamSkill in the application Variables; when it is present,
		// teamSkillLv must be present too.
		if (FennoDexApplication.Instance.Variables.ContainsKey ("teamSkill")) {
			string skillSpecKey = (string)FennoDexApplication.Instance.Variables ["teamSkill"];
			int skillLevel = (int)FennoDexApplication.Instance.Variables ["teamSkillLv"];
			ISkill skillSpec = FennoDexApplication.getSpecItem<ISkill> (skillSpecKey);
			// Target codes: 1 is the current enemy target, 3 to 5 the heroes of jobs 1 to 3, 6 the
			// whole team, and 7 one random hero, since Random.Range excludes its upper bound; any
			// other code selects no one.
			int target = skillSpec.Target;
			List<RoleController> targets = new List<RoleController> ();
			if (target == 1) {
				targets.Add (curEnemyTarget);
			} else if(target == 3) {
				foreach (BattleHeroController ctrl in teamTable[1]) {
					targets.Add (ctrl);
				}
			} else if(target == 4) {
				foreach (BattleHeroController ctrl in teamTable[2]) {
					targets.Add (ctrl);
				}
			} else if(target == 5) {
				foreach (BattleHeroController ctrl in teamTable[3]) {
					targets.Add (ctrl);
				}
			} else if(target == 6) {
				foreach (BattleHeroController ctrl in teamList) {
					targets.Add (ctrl);
				}
			} else if(target == 7) {
				targets.Add(teamList[Random.Range(0, teamList.Count)]);
			}
			foreach (RoleController port in targets) {
				foreach (string buffSpecKey in skillSpec.BuffList)
				{
					// Buff entries spelled "null" are skipped.
					if (!buffSpecKey.Equals("null"))
					{
						// The food bonus comes from the passiveSkill_food entry of the BattleFood
						// table, which must be a string-to-string dictionary, and stays 0 when
						// either is absent.
						float foodBuff = 0f;
						if (this.sceneParam.ContainsKey("BattleFood"))
						{
							Dictionary<string, string> foodTable = this.sceneParam["BattleFood"] as Dictionary<string, string>;
							if (foodTable.ContainsKey("passiveSkill_food"))
							{
								string passiveSkill_foodName = foodTable["passiveSkill_food"].ToString();
								IFood foodInfo = FennoDexApplication.getSpecItem<IFood>(passiveSkill_foodName);
								foodBuff = (float)foodInfo.TeamBuff;
							}
						}
						IBuff buffSpec = FennoDexApplication.getSpecItem<IBuff> (buffSpecKey);
						// Each target is passed as both receiver and source of the buff.
						port.attachBuff (buffSpec, skillLevel, port, true, 1, foodBuff);
					}
				}
			}
		}
	}
	
	/// <summary>
	/// Builds 100 bubble colours, 1 to 3 for jobs 1 to 3. Base weights are each job's share of the
	/// team in percent, rounded up: a team of 2, 2 and 1 heroes gives 40, 40 and 20, and one of 1,
	/// 1 and 1 gives 34, 34 and 32. Only jobs with a positive weight take part.
	/// </summary>
	protected LinkedList<int> generateBubbleList(System.Collections.IList heroList) {
		LinkedList<int> result = new LinkedList<int>();
		Dictionary<int, int> scaleDict = new Dictionary<int, int>();
		int count = heroList.Count;
		int redRatio = 0;
		int blueRatio = 0;
		int greenRatio = 0;
		// With an empty list every weight stays 0, the else branch below runs, and each roll falls
		// through to 3.
		if(count > 0) {
			redRatio = Mathf.CeilToInt((float)this.teamTable[1].Count*100/(float)count);
			blueRatio = Mathf.CeilToInt((float)this.teamTable[2].Count*100/(float)count);
			// Job 3 gets the remainder, but only when it has heroes.
			greenRatio = (100 - redRatio - blueRatio) * (this.teamTable[3].Count > 0 ? 1 : 0);
		}
		if(redRatio > 0) {
			scaleDict.Add(1, redRatio);
		}
		if(blueRatio > 0) {
			scaleDict.Add(2, blueRatio);
		}
		if(greenRatio > 0) {
			scaleDict.Add(3, greenRatio);
		}
		int lastType = 0;
		int[] scaleArr = new int[3];
		foreach(int key in scaleDict.Keys) {
			scaleArr[key-1] = scaleDict[key];
		}
		// With a single job, all 100 entries are that job. Otherwise a roll from 1 to 100 picks by
		// cumulative weight, and any roll above the first two weights gives 3.
		for(int i = 0; i < 100; i++) {
			if(scaleDict.Count == 1) {						// 如果英雄全是一个职业，则泡泡全是对应颜色
				foreach(int key in scaleDict.Keys) {
					result.AddLast(key);
				}
			} else {										// 如果有多种类型的英雄，则重置3个几率的百分比
				int randValue = Random.Range(1,101);
				int currentType = 0;
				if(0 < randValue && randValue <= scaleArr[0]) {
					currentType = 1;
				} else if(scaleArr[0] < randValue && randValue <= (scaleArr[0] + scaleArr[1])) {
					currentType = 2;
				} else {
					currentType = 3;
				}
				// The first pick is treated as a repeat of itself.
				if(lastType == 0) {
					lastType = currentType;
				}
				// A repeat lowers the picked job's weight by 10 and raises each other present job
				// by 10/(n-1) in integer division: 10 for two jobs, 5 for three. This makes
				// streaks less likely; a change of job restores all base weights.
				foreach(int key in scaleDict.Keys) {
					if(lastType == currentType) {
						if(key == currentType) {
							scaleArr[key-1] = scaleArr[key-1] - 10;
						} else {
							scaleArr[key-1] = scaleArr[key-1] + 10/(scaleDict.Count - 1);
						}
					} else {
						scaleArr[key-1] = scaleDict[key];
					}
				}
				lastType = currentType;
				result.AddLast(currentType);
			}
		}
		
		return result;
	}
	
	/// <summary>
	/// Pool of hidden bubbles: destroyDropObject appends to it and emitBubble reuses from the
	/// front.
	/// </summary>
	private LinkedList<BubbleController> bubbleCache;
	protected BubbleController emitBubble(int bubbleType){
		BubbleController result = null;
		if (this.bubbleCache == null) {
			this.bubbleCache = new LinkedList<BubbleController>();
		}
		if(this.bubbleCache.Count == 0) {
			GameObject bubbleObj = Instantiate(this.bubblePrefab) as GameObject;
			LuaUtil.initGameObject(bubbleObj, this.bubbleAnchor, null);
			result = bubbleObj.GetComponent<BubbleController>();
		} else {
			result = bubbleCache.First.Value;
			result.gameObject.SetActive(true);
			this.bubbleCache.RemoveFirst();
		}
		
		// The arc starts at curTeamTarget's world position, so a team target must be set before
		// emitting.
		Vector3 roleWordPos = this.curTeamTarget.transform.position;
		result.initParabola(("qipao" + bubbleType.ToString()), this.bubbleAnchor.gameObject, roleWordPos);
		result.colorType = bubbleType;
		result.battleCtrl = this;
		
		return result;
	}

	public virtual void insertBubble(int type, int num) {
	}

	/// <summary>
	/// Resets any drop; bubbles are hidden and pooled for emitBubble, while chests are only hidden.
	/// </summary>
	public void destroyDropObject(DropObjectController ctrl) {
		ctrl.reset ();
		if (ctrl is BubbleController) {
			ctrl.gameObject.SetActive (false);
			this.bubbleCache.AddLast (ctrl as BubbleController);
		}
        if (ctrl is BattleChestController)
        {
            ctrl.gameObject.SetActive(false);
        }
	}

	public virtual bool fireSkill(HeroController heroCtrl ) {	
		return true;
	}

	/// <summary>
	/// In auto mode, fires a friendly hero's ready skill by sending OnClick to its skill item, as a
	/// tap would, and reports whether it did.
	/// </summary>
	public virtual bool autoFireSkill(BattleHeroController heroCtrl) {
		if (this.isAuto == false) {
			return false;
		}
		
		if(heroCtrl.isEnemy == false && heroCtrl.skillItemCtrl != null && heroCtrl.skillItemCtrl.canFireSkill()) {
			heroCtrl.skillItemCtrl.gameObject.SendMessage("OnClick");
			return true;
		}
		return false;
	}

	/// <summary>
	/// Two pause(true) calls need two pause(false) calls to resume, and extra resumes are clamped
	/// at 0. Resuming restores battleTimeScale and calls backGround on every hero and enemy.
	/// </summary>
	public void pause(bool pauseOrNot) {
		if (pauseOrNot) {
			this.pauseCounter ++;
		} else {
			this.pauseCounter --;
			if(this.pauseCounter < 0) {
				this.pauseCounter = 0;
			}
		}
        if (this.isPause) {
            Time.timeScale = 0f;
            this.blackMask.gameObject.SetActive(true);
        }
        else
        {
            Time.timeScale = battleTimeScale;
            this.blackMask.gameObject.SetActive(false);
            foreach (RoleController role in this.teamList){
                role.backGround();
            }
            foreach (RoleController role in this.enemyList)
            {
                role.backGround();
            }
        }
	}
	

	private List<RoleController> allRoleList;
	protected void LateUpdate() {
        // NewbFSM runs every frame, before the started check.
        NewbFSM.instance.run();
		if (this.isStarted == false || this.allRoleList.Count == 0) {
			return ;
		}
		// The limit counts down by unscaledDeltaTime, so it runs in real time whatever
		// battleTimeScale is, and also while pause has set timeScale to 0.
		if (battleLimitTime > 0) {
			int min = (int) ( this.battleLimitTime / 60);   
			int sec = (int) (this.battleLimitTime % 60);
			this.battleUIScript.updateLimitTiming(min, sec);
			this.battleLimitTime = this.battleLimitTime - Time.unscaledDeltaTime;
			if (this.battleLimitTime <= 0) {
				this.finishBattle (false);
			}
		}
		//做一个排序算法(冒泡)
		for (int i = 0; i < allRoleList.Count-1; i++) {
			for (int j = 0; j < allRoleList.Count-i-1; j++) {
				// Swapping whenever the earlier role is lower leaves allRoleList ordered from
				// highest to lowest y.
				if (allRoleList [j].transform.position.y < allRoleList [j + 1].transform.position.y) {
					RoleController tempCtrl = allRoleList [j + 1];
					allRoleList [j + 1] = allRoleList [j];
					allRoleList [j] = tempCtrl;
				}
			}       
		}
		
		// The highest role gets z -20, the next -40, and so on, and foreground roles get an extra
		// -600; with three roles the lowest sits at -60, or -660 if it is in the foreground.
		int i1 = 1;
		foreach (RoleController role in allRoleList) {
			Vector2 oldPos =  role.transform.position;
			if(role.isForeGround == true) {
                role.transform.position = new Vector3(oldPos.x, oldPos.y, -600 - i1 * 20);
			} else {
				role.transform.position = new Vector3(oldPos.x, oldPos.y, -i1 * 20);
			}
			i1++;
		}
	}

    /// <summary>
    /// Looks up the Animator on this object on first use when none is assigned.
    /// </summary>
    public void shockScreen(string animName = "CameraShake")
    {
        if(cameraAnim == null)
        {
            cameraAnim = GetComponent<Animator>();
        }
        cameraAnim.Play(animName);
    }

	/// <summary>
	/// Both the battle and background cameras render into rt; clearBlur sets both back to the
	/// screen.
	/// </summary>
	public override void blurScreen(RenderTexture rt)
    {
        cameraObject.GetComponent<Camera>().targetTexture = rt;
        bkCameraObject.GetComponent<Camera>().targetTexture = rt;
    }
    public override void clearBlur()
    {
        cameraObject.GetComponent<Camera>().targetTexture = null;
        bkCameraObject.GetComponent<Camera>().targetTexture = null;
    }

    protected void OnDestroy()
    {
        // Restores normal speed so later scenes do not inherit the battle or pause scale, and
        // destroys the battle UI created under UIManager's attach point.
        Time.timeScale = 1f;
        if (battleUIScript != null)
        {
            DestroyImmediate(battleUIScript.gameObject);
        }
        base.OnDestroy();
    }
}   

/// <summary>
/// Values after BET_MONSTER count up, so BET_NEWBIE is 2 through BET_KING_SEASON at 6; EnterBattle
/// maps each to a scene.
/// </summary>
public enum BattleEnemyType{
	BET_NONE = 0,
	BET_MONSTER = 1,
    BET_NEWBIE,     //< 新手战斗
	BET_KING,       //< 系统怪物争霸
    BET_PVP,		//< 玩家PVP
    BET_GUARDIAN,   //<神兽战斗
    BET_KING_SEASON,//< 赛季战斗
}
