/*
 * Runs the guild hub scene. Start hides the main UI and builds the guild scene UI. It then reads
 * guild, member and config data from the application's shared Variables store, computes the daily
 * task window, and draws the red-flag markers and the guardian model. Update turns clicks on
 * tagged scene objects into actions and refreshes the battle and task countdown labels every
 * frame. Most actions post an HTTP request and show a waiting indicator; the response handler
 * writes results back into Variables, hides the indicator, and then pops a UI or switches scene.
 */
using System.Collections.Generic;
using UnityEngine;
using LitJson;
using FennoDex.UI;
using FennoDex.Util;
using FennoDex.Application;
using FennoDex.Event;
using FennoDex.Network.Http;
using FennoDex.Network.Http.Request;
using com.model.thrift.game;
using com.model.bean.game.spec;
using com.message.thrift.city;

public class GuildSceneController:SceneController
{
	
	public FennoDex.Scene.SceneCamera cameraInst;
	public UIGuildController guildUI {get;set;}
	public Object avatorPrefab1;
	public Transform[] avatorTrans1;
	
	public tk2dSprite[] redFlag;
	
	public GameObject guardianPrefab;
	
	public Transform guardianAnchor;
	
	public DGuild guild{get;set;}
	
	public DGuildMember guildMember{get;set;}
	
	/// <summary>
	/// Ref id of the guardian that setGuardian last built, compared on each call so the model is
	/// rebuilt only when the guild's guardian changes.
	/// </summary>
	private string curGuardianRefId;
	
	private GameObject uiGuildSceneObj;
	
	public GameObject battleIconG;
	
	public GameObject openG;
	
	public TextMesh downCount;
	
	public TextMesh week;
	
	public TextMesh open;
	
	public TextMesh taskCountDownL;
	
	public GameObject taskOpen;
	
	public GameObject taskCountDown;
	
	/// <summary>
	/// Label prefix for the task countdown, built once in Start with a trailing space so the
	/// remaining-time text can be appended directly.
	/// </summary>
	private string finishTask;
	
	private JsonData str;
	
	private IGuild guildInfo;
	
	/// <summary>
	/// Start and end of today's task window, in the same millisecond clock as getGlobalTime, which
	/// both Update and refreshRedFlag compare against.
	/// </summary>
	private long taskStartTime;
	
	private long taskEndTime;
	
	/// <summary>
	/// Evolution stage of the built guardian; a change here also forces a rebuild, because the
	/// model's scale depends on the stage.
	/// </summary>
	private int curGuardianEvoStage;
	
	private DGuildBattle guildBattle;
	
	public Animator animator;
	
	private void Start()
	{
		AudioManager.instance.playMusic( "backGroundMusic" ,1.0f);
		
		guildCameraInit();
		
		UIMainController.Instance.gameObject.SetActive(false);
		
		uiGuildSceneObj = UINode.create("GuildScene","UIGuildScene",UIManager.Instance.uiMainAttach);
		
		LuaUtil.initGameObject(uiGuildSceneObj,UIManager.Instance.uiMainAttach,"UIWorld");
		
		guildUI = uiGuildSceneObj.GetComponent<UIGuildController>();
		
		// DGuild is read only if present, but setGuardian at the end of Start reads it again
		// without this check.
		if(FennoDexApplication.Instance.Variables.ContainsKey("DGuild"))
		{
			guild = FennoDexApplication.Instance.Variables["DGuild"] as DGuild;
		}
		guildMember = FennoDexApplication.Instance.Variables["DGuildMember"] as DGuildMember;
		str = FennoDexApplication.Instance.Config["string"] as JsonData;
		
		guildInfo = FennoDexApplication.getSpecItem<IGuild>("1");
		
		taskStartTime = FennoDexApplication.Instance.getSpecTime(guildInfo.TaskTimeStart);
		
		// TaskTime is in hours and is converted to milliseconds, so a TaskTime of 3 gives an end
		// 10,800,000 ms after the start.
		taskEndTime = taskStartTime + (long)(guildInfo.TaskTime *60 *60 *1000);
		
		finishTask = JsonUtil.getString("ui.guild.task.timelimit") +" ";
		
		guildBattleOpen();
		
		refreshRedFlag();
		
		setGuardian();
	}
	
	/// <summary>
	/// Re-reads the member from Variables instead of using the guildMember field, so calling this
	/// after a handler updates the store shows current flags. A marker is shown when getFlag
	/// returns 0 for its index.
	/// </summary>
	public void refreshRedFlag()
	{
		DGuildMember member = FennoDexApplication.Instance.Variables["DGuildMember"] as DGuildMember;
		
		redFlag[0].gameObject.SetActive(LuaUtil.getFlag(1,member.RedFlag)==0);
		
		redFlag[1].gameObject.SetActive(LuaUtil.getFlag(2,member.RedFlag)==0);
		
		// The third marker also lights when a guardian evolution is available, even if both of its
		// flags are set.
		redFlag[2].gameObject.SetActive(LuaUtil.getFlag(4,member.RedFlag)==0 || LuaUtil.getFlag(6,member.RedFlag)==0 || K0Util.canEvoGuardian());
		
		// The task marker needs the time strictly inside the task window, matching the bounds
		// Update uses, and the member must not have taken the task yet.
		redFlag[3].gameObject.SetActive(FennoDexApplication.Instance.getGlobalTime() > taskStartTime && FennoDexApplication.Instance.getGlobalTime() < taskEndTime && member.HaveGetTask == 0);
	}
	
	/// <summary>
	/// Shows the live battle icon and countdown only when the guild has a battle id and the global
	/// time lies within StartTime to EndTime, both inclusive. Otherwise a stored DGuildBattle is
	/// treated as stale and removed from Variables, and the field is cleared so Update stops
	/// drawing its countdown.
	/// </summary>
	public void judgeGuildBattleOpen()
	{
		DGuild guild = FennoDexApplication.Instance.Variables["DGuild"] as DGuild;
		
		if(FennoDexApplication.Instance.Variables.ContainsKey("DGuildBattle")) //活动时间
		{
			guildBattle = FennoDexApplication.Instance.Variables["DGuildBattle"] as DGuildBattle;
			
			long globalTime = FennoDexApplication.Instance.getGlobalTime();
			
			if(!string.IsNullOrEmpty(guild.GuildBattleId_K)  && globalTime >= guildBattle.StartTime && globalTime <= guildBattle.EndTime)
			{
				animator.Play("gonghuizhan-jianAnimation");
				battleIconG.SetActive(true);
				downCount.transform.parent.gameObject.SetActive(true);
				openG.SetActive(false);
			}
			else
			{
				animator.Play("gonghuizhanAnimation");
				battleIconG.SetActive(false);
				downCount.transform.parent.gameObject.SetActive(false);
				
				FennoDexApplication.Instance.Variables.Remove("DGuildBattle");
				guildBattle = null;
				
				openG.SetActive(true);
			}
			
			
		}
		else
		{
			animator.Play("gonghuizhanAnimation");
			battleIconG.SetActive(false);
			downCount.transform.parent.gameObject.SetActive(false);
			openG.SetActive(true);
		}
	}
	
	private void guildCameraInit()
	{
		cameraInst.init();
		
		
	}
	
	/// <summary>
	/// The guild UI was parented under the shared UI root rather than this scene object, so it is
	/// destroyed explicitly here.
	/// </summary>
	protected void OnDestroy()
	{
		
		base.OnDestroy();
		
		if(guildUI != null){
			
			GameObject.Destroy(guildUI.gameObject);
		}
		
	}
	
	private void Update()
	{
		
		GameObject obj;
		
		// checkClick reports the clicked object; its tag selects the action, and tags not listed
		// are ignored.
		if(checkClick(cameraInst.unityCamera,out obj))
		{
			
			string msg =  obj.tag;
			
			if(msg.Equals("signIn"))
			{
				openSignIn();
			}
			else if(msg.Equals("manager"))
			{
				
				getInfo();
				
			}
			else if(msg.Equals("guild"))
			{
				openGuildShop();
			}
			else if(msg.Equals("guardian"))
			{
				openGuardian();
			}
			else if(msg.Equals("guildBattle"))
			{
				enterGuildBattle();
			}
			else if(msg.Equals("task"))
			{
				openTask();
			}
			
			
		}
		
		
		// guildBattle is set only by judgeGuildBattleOpen, so the countdown runs only after that
		// method has found a live battle.
		if(battleIconG.activeSelf && guildBattle!=null)
		{
			long time =  guildBattle.EndTime - FennoDexApplication.Instance.getGlobalTime();
			
			// Once the battle end has passed, the clock is pinned at zero instead of showing
			// negative parts, and the task countdown below still runs.
			if(time<0)
			{
				downCount.text = "00:00:00";
				time = 0;
			}
			
			// Splits milliseconds into hours, minutes and seconds. For example, 3,723,000 gives 1,
			// then 123,000/60,000 = 2, then 3,000/1,000 = 3, which prints "01:02:03". Hours are
			// not wrapped, so more than 99 hours prints three digits.
			string timeString = string.Format("{0:00}:{1:00}:{2:00}",time/1000/60/60,time%(1000*60*60)/(60*1000),time%(1000*60*60)%(60*1000)/1000);
			
			downCount.text = timeString;
		}
		
		
		long curTime = FennoDexApplication.Instance.getGlobalTime();
		if(curTime>taskStartTime && curTime < taskEndTime)
		{
			taskCountDown.SetActive(true);
            taskOpen.SetActive(false);
            taskCountDownL.text = finishTask+LuaUtil.getTimeString(taskEndTime);
			
			
		}
		else
		{
			taskCountDown.SetActive(false);
            taskOpen.SetActive(true);
		}
		
	}
	
	
	/// <summary>
	/// Asks the server for full guild info; guildHandleHttpMessage stores the result and opens the
	/// manager panel.
	/// </summary>
	private void getInfo()
	{
		
		HttpRequest request = HttpRequest.createInstance(typeof(MGuildOperation));
		
		request.HandleMessage = guildHandleHttpMessage;
		
		MGuildOperation _params = request.RequestData as MGuildOperation;
		
		_params.OpType = MGuildOperationConstants.GET_INFO;
		
		HttpTransport.Instance.post(request);
		
		UIManager.waiting.show();
	}
	
	
	
	/**
	 * 打开公会商店
	 * */
	private void openGuildShop()
	{
		GameEvent evt = LuaUtil.createGameEvent("Game.PopUI");
		
		evt.Param.Add("uiName","UIShop-2");
		evt.Param.Add("bundleName",@"Global");
		
		evt.Param.Add("param","Guild");
		
		EventManager.Instance.pushEvent(evt,FennoDexApplication.Instance.gameObject);
		
	}
	
	/**
	 * 打开签到板
	 */
	private void openSignIn()
	{
		GameEvent evt = LuaUtil.createGameEvent("Game.PopUI");
		evt.Param.Add("uiName","UIGuildQiandaoban-1");
		evt.Param.Add("bundleName",@"GuildScene");
		EventManager.Instance.pushEvent(evt,FennoDexApplication.Instance.gameObject);
	}
	
	/**
	 * 守护兽
	 */ 
	private void openGuardian()
	{
		// A null, empty or literal "null" ref id counts as having no guardian, which opens the
		// first-guardian panel instead of refreshing from the server.
		if(guild.CurGuardianRefId!=null && !guild.CurGuardianRefId.Equals(string.Empty) && !guild.CurGuardianRefId.Equals("null"))
		{
			HttpRequest request = HttpRequest.createInstance(typeof(MGuardianOperation));
			
			request.HandleMessage = handleGuardianMessage;
			
			MGuardianOperation _params = request.RequestData as MGuardianOperation;
			
			_params.OpType = MGuardianOperationConstants.REFRESH_GUARDIAN;
			
			HttpTransport.Instance.post(request);
			
			UIManager.waiting.show();
		}else{
			GameEvent evt = LuaUtil.createGameEvent("Game.PopUI");
		
			evt.Param.Add("uiName","UIGuildShouhushou-frist");
			evt.Param.Add("bundleName",@"GuildScene");
	
			EventManager.Instance.pushEvent(evt,FennoDexApplication.Instance.gameObject);
		}
	}
	
	private void enterGuildBattle()
	{
		HttpRequest request = HttpRequest.createInstance(typeof(MGuildBattleOperation));
		
		request.HandleMessage = guildBattleHandleHttpMessage;
		
		MGuildBattleOperation _params = request.RequestData as MGuildBattleOperation;
		
		_params.OpType = MGuildBattleOperationConstants.OPEN_BATTLE;
		
		HttpTransport.Instance.post(request);
		
		UIManager.waiting.show();
	}
	
	
	private void openTask()
	{
		HttpRequest request = HttpRequest.createInstance(typeof(MGuildOperation));
		
		request.HandleMessage = guildTaskHandleHttpMessage;
		
		MGuildOperation _params = request.RequestData as MGuildOperation;
		
		_params.OpType = MGuildOperationConstants.OPEN_TASK_UI;
		
		HttpTransport.Instance.post(request);
		
		UIManager.waiting.show();
	}
	
	/// <summary>
	/// Overwrites the guild, guardian, rank, member and applicant entries in Variables before the
	/// panel opens, so the panel reads fresh data.
	/// </summary>
	private void guildHandleHttpMessage(IRequest req)
	{
		
		MGuildOperation Params = MessageUtil.getResponseData(req) as MGuildOperation;
		
		LuaUtil.setValueWithStringKeyToDictionary(FennoDexApplication.Instance.Variables,"DGuild",Params.Guild);
		
		LuaUtil.setValueWithStringKeyToDictionary(FennoDexApplication.Instance.Variables,"DGuardian",Params.ResGuardian);
		
		
		LuaUtil.setValueWithStringKeyToDictionary(FennoDexApplication.Instance.Variables,"GuildRank",Params.GuildList);
		LuaUtil.setValueWithStringKeyToDictionary(FennoDexApplication.Instance.Variables,"GuildMemberList",Params.MemberList);
		LuaUtil.setValueWithStringKeyToDictionary(FennoDexApplication.Instance.Variables,"GuildApplyList",Params.ApplicantList);
		
		GameEvent evt = LuaUtil.createGameEvent("Game.PopUI");
		evt.Param.Add("uiName","UIGuildGuanliyuan-1");
		evt.Param.Add("bundleName",@"GuildScene");
		evt.Param.Add("param",Params.Guild);
		EventManager.Instance.pushEvent(evt,FennoDexApplication.Instance.gameObject);
		UIManager.waiting.hide();
	}
	
	private void guildBattleHandleHttpMessage(IRequest req)
	{
		
		MGuildBattleOperation Params = MessageUtil.getResponseData(req) as MGuildBattleOperation;
		
		//重新排序
		Params.ResGuildBattleStrongPointList.Sort(comPare);
		
		//update player data
		K0Util.instance.updatePlayerData(Params.ResGuildMember);
		
		
		LuaUtil.setValueWithStringKeyToDictionary(FennoDexApplication.Instance.Variables,"DGuildBattle",Params.GuildBattle);
		LuaUtil.setValueWithStringKeyToDictionary(FennoDexApplication.Instance.Variables,"guildBattlePointList",Params.ResGuildBattleStrongPointList);
		LuaUtil.setValueWithStringKeyToDictionary(FennoDexApplication.Instance.Variables,"DGuild",Params.ResGuild);
		LuaUtil.setValueWithStringKeyToDictionary(FennoDexApplication.Instance.Variables,"EnemyGuild",Params.ResEnemyGuild);
		
		// GuardianList is replaced only when the response carries one; otherwise the earlier list
		// stays in Variables.
		if(Params.GuardianList != null)
		{
			
			LuaUtil.setValueWithStringKeyToDictionary(FennoDexApplication.Instance.Variables,"GuardianList",Params.GuardianList);
			
		}
		
		// The switch to the GuildCombat scene is pushed only after every value it needs has been
		// stored.
		GameEvent evt = LuaUtil.createGameEvent("Game.SwitchScene");
		
		evt.Param.Add("sceneName","GuildCombat");
		
		EventManager.Instance.pushEvent(evt,FennoDexApplication.Instance.gameObject);
		UIManager.waiting.hide();
	}
	
	
	private void guildTaskHandleHttpMessage(IRequest req)
	{
		MGuildOperation Params = MessageUtil.getResponseData(req) as MGuildOperation;
		
		K0Util.instance.updatePlayerData(Params.Guild);
			
		K0Util.instance.checkMessageExtension(Params);
		
		UIManager.waiting.hide();
		
		UIManager.Instance.pushUI("Global","UITask-time");
	}
	
	
	
	/// <summary>
	/// Compares the integer after the first '-' in each RefId, so "p-3" sorts before "p-12", which
	/// a string comparison would reverse. Every RefId must contain a '-' followed by an integer;
	/// otherwise Split or int.Parse throws and the sort fails.
	/// </summary>
	private int comPare(DGuildBattleStrongPoint left,DGuildBattleStrongPoint right)
	{
		int lId = int.Parse(left.RefId.Split(new char[]{'-'})[1]);
		
		int rId = int.Parse(right.RefId.Split(new char[]{'-'})[1]);
		
		if(lId < rId)
		{
			return -1;
		}else if(lId > rId)
		{
			return 1;
		}
		
		return 0;
	}
	
	
	private void handleGuardianMessage(IRequest req)
	{
		MGuardianOperation Params = MessageUtil.getResponseData(req) as MGuardianOperation;
		
		// Each part of the response is applied only when present, so a partial reply leaves the
		// other stored data untouched.
		if(Params.ResGuild != null)
		{
			
			K0Util.instance.updatePlayerData(Params.ResGuild);
		}
		if(Params.ResGuardianList!=null)
		{
			K0Util.instance.updatePlayerDataList("GuardianList",Params.ResGuardianList);
		}
		
		K0Util.instance.checkMessageExtension(Params);
		
		GameEvent evt = LuaUtil.createGameEvent("Game.PopUI");
		
		evt.Param.Add("uiName","UIGuildShouhushou");
		
		evt.Param.Add("bundleName",@"GuildScene");
		
		
		EventManager.Instance.pushEvent(evt,FennoDexApplication.Instance.gameObject);
		
		
		UIManager.waiting.hide();
	}
	
	
	/// <summary>
	/// Creates one avatar per stored kingdom; avatorTrans1 needs at least as many anchors as there
	/// are list entries.
	/// </summary>
	private void randKing()
	{
		List<DKingdom> kingdomList = FennoDexApplication.Instance.Variables["GuildKingdomList"] as List<DKingdom>;
		for(int i=0; i<kingdomList.Count ; i++){
			createKing(kingdomList[i], i);
		}
		
	}
	
	
	private void createKing(DKingdom kingdom, int i){
		
		GameObject curKingdomObj = Object.Instantiate(avatorPrefab1) as GameObject;
		
		LuaUtil.initGameObject(curKingdomObj,avatorTrans1[i],null);
		
		KingdomController curKingdomCtrl=curKingdomObj.GetComponent<KingdomController>();
		curKingdomCtrl.refCameraTrans = cameraTrans;
		curKingdomCtrl.setData(kingdom);
		curKingdomCtrl.setBaseAnimation("idle",1);
		// Paces the avatar between x = -200 and x = 200 while keeping its current height and
		// depth.
		curKingdomCtrl.moveRepite(new Vector3(-200, curKingdomObj.transform.position.y, curKingdomObj.transform.position.z),
				new Vector3(200, curKingdomObj.transform.position.y, curKingdomObj.transform.position.z),200);
		curKingdomCtrl.turnRight();
		
	
	}
	
	
	/// <summary>
	/// Rebuilds the guardian model only when the guild's guardian ref id differs from the cached
	/// one, or the same guardian's evolution stage has changed. Repeat calls with unchanged data do
	/// nothing.
	/// </summary>
	public void setGuardian()
	{
		
		guild = FennoDexApplication.Instance.Variables["DGuild"] as DGuild;
		
		// Unlike openGuardian, this check does not treat the literal "null" as empty.
		if(guild.CurGuardianRefId!=null && !guild.CurGuardianRefId.Equals(string.Empty))
		{
			bool needCreate = false;
			IGuardianEvolution iGuardianEvolution = FennoDexApplication.getSpecItem<IGuardianEvolution>(guild.CurGuardianOrderEtc.ToString());
			// If no evolution spec exists for the guardian's order, the current model is left as
			// it is.
			if(iGuardianEvolution == null)
				return;
			int curEvoStage = iGuardianEvolution.EvolutionStage;
			if(guild.CurGuardianRefId.Equals(curGuardianRefId))
			{
				if(curGuardianEvoStage!=curEvoStage)
				{
					curGuardianEvoStage = curEvoStage;
					needCreate = true;
				}
			}
			else
			{
				curGuardianRefId = guild.CurGuardianRefId;
				needCreate = true;
			}
			
			if(needCreate)
			{
				//删除
				if(guardianAnchor.childCount!=0){
					
					// DestroyImmediate removes the old child at once, so the anchor holds only the
					// new guardian and GetChild(0) keeps pointing at it.
					Object.DestroyImmediate(guardianAnchor.GetChild(0).gameObject);
					
				}
				
				GameObject guardian = Object.Instantiate(guardianPrefab) as GameObject;
				
				LuaUtil.initGameObject(guardian,guardianAnchor,null);
				
				// Shrinks the model by 0.125 per stage above 1: stage 1 gives scale 1.0 and stage
				// 3 gives 0.75.
				guardian.transform.localScale = Vector3.one * (1 - (curEvoStage - 1) * 0.125f);
				
				UIGuardianController guardianController =  guardian.GetComponent<UIGuardianController>();
				
				guardianController.setData(guild.CurGuardianRefId,curEvoStage);
				
				guardianController.refCameraTrans = cameraTrans;
				
				guardianController.setBaseAnimation("idle",1);
			}
		}
	}
	
	private void guildBattleOpen()
	{
		// Turns the configured time into hours and minutes. For example, "200000" becomes
		// "20:0000" after the insert and "20:00" once the last two characters are dropped. The
		// string needs at least two characters.
		string startTime = guildInfo.StartGuildBattleTime.Insert(2,":");
		
		startTime = startTime.Substring(0,startTime.Length - 2);
		
		int[] openDate = guildInfo.OpenDay;
		
		string weeks = string.Empty;
		
		
		for (int i = 0; i < openDate.Length; i++) {
			
			// Each open day is looked up as a "ui.week.N" string and joined with trailing spaces.
			weeks+=JsonUtil.getString("ui.week."+openDate[i])+" ";
		}
		
		week.text = weeks;
		
		open.text  = JsonUtil.getString("ui.guildbattle.opentip",startTime);
	}
	
	
	
	
	/// <summary>
	/// Sends the scene camera's output into the given texture so it can be blurred; clearBlur
	/// restores rendering to the screen.
	/// </summary>
	public override void blurScreen (RenderTexture rt)
	{
		cameraObject.GetComponent<Camera>().targetTexture = rt;
	}
	
	public override void clearBlur ()
	{
		cameraObject.GetComponent<Camera>().targetTexture = null;
	}
	
}
