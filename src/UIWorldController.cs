/*
 * Runs the world map HUD. Start shows the title for the current difficulty, the chapter labels and
 * the power bar, and pushes a profile update event. switchDifficulty reads the toggles and
 * forwards the result to worldCtrl. handleMessage groups friends' level records in the current
 * layer by level id. setFriendProgress then places one marker for each grouped level that matches
 * the current difficulty.
 */
using UnityEngine;
using com.model.bean.game.spec;
using com.model.thrift.game;
using FennoDex.Util;
using System.Collections.Generic;
using FennoDex.Application;
using FennoDex.Network.Http.Request;
using com.message.thrift.city;
using FennoDex.Event;
using LitJson;

public class UIWorldController : UIController 
{
	public GameObject[] difficulityTitles;
	
	public UILabel whichChapter;
	public UILabel chapterTitle;
	
	public UIToggle[] toggles;
	
	public UILabel maxPower;
	public UILabel curPower;
	public UILabel daojishi;
	public UISlider powerBar;

	public GameObject friendProgressPrefab;
	public Transform friendProgressParent;
	
	private Dictionary<string, List<DFriend>> friendProgressList = new Dictionary<string, List<DFriend>>();
	public UILabel levelNumText;


	public DPlayerProfile playerData { get; set; }
	public IPlayer playerInfo { get; set; }
	public int levelNum { get; set; }
	public WorldController worldCtrl{ get; set; }
	
	void Start () {
		for (int i = 0; i < difficulityTitles.Length; ++i)
		{
			// curDifficulty is 1-based, so title i is shown for difficulty i + 1.
			if (i + 1 == worldCtrl.curDifficulty)
			{
				difficulityTitles[i].SetActive(true);
			}
			else
			{
				difficulityTitles[i].SetActive(false);
			}
		}
		int layer = worldCtrl.curLayer;
		JsonData str = FennoDexApplication.Instance.Config["string"] as JsonData;
		// The label's own text serves as the key, formatted with the layer number.
		whichChapter.text = JsonUtil.getString(whichChapter.text, layer);
		chapterTitle.text = JsonUtil.getString("ui.chapter.name.chapter-"+layer.ToString());

		string levelNumTextStr = levelNumText.text;
		levelNumText.text = JsonUtil.getString("ui.dungeon.totalnum", levelNum);
		GameEvent ge = LuaUtil.createGameEvent("Game.UpdateProfile");
		LuaUtil.setGameEventParam(ge, "delay", "0");
		EventManager.Instance.pushEvent (ge, this.gameObject);

		setPower();
		getFriendList();
	}

	public void setPower(){
		playerData = FennoDexApplication.Instance.Variables["DPlayerProfile"] as DPlayerProfile;
		playerInfo = FennoDexApplication.getSpecItem<IPlayer>(playerData.Level_K.ToString());
		maxPower.text = playerInfo.Power.ToString();
		curPower.text = playerData.CurPower.ToString();
		// Both values are cast to float before dividing, which avoids integer division. For
		// example, 30 of 60 gives 0.5.
		powerBar.value = (float)playerData.CurPower / (float)playerInfo.Power;
	}

	public void switchDifficulty()
	{
		if (worldCtrl == null)
		{
			return;
		}
		int difficulty = 0;
		// difficulty becomes index + 1 of the last checked toggle, or 0 if none is checked.
		for (int i = 0; i < toggles.Length; ++i)
		{
			UIToggle toggle = toggles[i];
			if (toggle.value)
			{
				difficulty = i+1;
			}
		}
		
		worldCtrl.switchDifficulty(difficulty);
	}

	private void getFriendList(){
	}

	private void handleMessage(IRequest req){
		MSocialOperation msg = MessageUtil.getResponseData(req) as MSocialOperation;
		
		if(msg.FriendList != null){
			foreach(DFriend dFriend in msg.FriendList){
				// LevelRecord entries 1 to 3 are read, so the list needs at least four items.
				// Entry 0 is never used.
				for(int i = 1;i <= 3;i++){
					if(dFriend.LevelRecord != null){
						string levelId = dFriend.LevelRecord[i];
						if(!levelId.Equals(string.Empty) && !levelId.Equals("null")){
							ILevel level = FennoDexApplication.getSpecItem<ILevel>(levelId);
							if(level.Layer == worldCtrl.curLayer){
								// Friends are grouped per level id. A friend whose records hit
								// several levels in this layer is added under each of them.
								if(!friendProgressList.ContainsKey(levelId)){
									friendProgressList.Add(levelId,new List<DFriend>());
								}
								friendProgressList[levelId].Add(dFriend);
							}
						}
					}
				}
			}
			setFriendProgress();
		}
	}

	private void setFriendProgress(){
		for(int i = 0;i < friendProgressParent.childCount;i++){
			// Destroy is deferred to the end of the frame, so childCount stays fixed while this
			// index loop runs.
			Destroy(friendProgressParent.GetChild(i).gameObject);
		}
		foreach(string key in friendProgressList.Keys){
			ILevel level = FennoDexApplication.getSpecItem<ILevel>(key);
			if(level.Difficulty == worldCtrl.curDifficulty){
				List<DFriend> list = friendProgressList[key];
				// Each marker is anchored to the levelAnchor child named after the level's Idx and
				// is given the scene camera.
				Transform t = worldCtrl.levelAnchor.FindChild(level.Idx.ToString());
				GameObject obj = Instantiate(friendProgressPrefab) as GameObject;
				LuaUtil.initGameObject(obj,friendProgressParent,level.Id);
				UIFriendProgressController uc = obj.GetComponent<UIFriendProgressController>();
				uc.friendList = list;
				uc.levelTrans = t;
				uc.sceneCamera = worldCtrl.cameraInst.unityCamera;
				uc.InitItem(null);
			}
		}
	}
}
