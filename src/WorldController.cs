/*
 * Builds and drives the world map scene for the current dungeon layer. Start creates the world UI,
 * resolves the current dungeon and its layer, loads the matching background, then builds level
 * items, sets up the camera and places the king, in that order because the camera and king read
 * curLayerLevelNum and curUnlockedLevelIdx. Update forwards clicks on level items and walks the
 * king toward kingNextPos, with Vector3.zero meaning no walk pending. resetLevel and
 * switchDifficulty rebuild the same shared state later.
 */
using UnityEngine;
using System.Collections;
using FennoDex.UI;
using System.Collections.Generic;
using com.model.thrift.game;
using FennoDex.Application;
using FennoDex.Util;
using FennoDex.Event;
using FennoDex.Resource;
using com.model.bean.game.spec;

public class WorldController : SceneController
{
	public WorldCameraController cameraInst;

	public GameObject bkCameraObject;

	public GameObject levelItemPrefab;

	public Transform levelAnchor;

	public GameObject kingPrefab;

	public Transform kingAnchor;

	public GameObject shadowPrefab;

	/// <summary>
	/// Added to a level anchor's position to place the king beside it.
	/// </summary>
	public Vector3 kingPosOffset = new Vector3(-250, 10, 0);

	/// <summary>
	/// Level data for the current layer, keyed first by difficulty and then by the level's Idx.
	/// </summary>
	private Dictionary<int, Dictionary<int, DLevel>> levelList;

	private int curLayerLevelNum;

	private int curUnlockedLevelIdx;

	/// <summary>
	/// Level id taken from the NextUnlockedLevel variable, which drives the king's walk-in.
	/// </summary>
	private string nextUnlockedLevel;

	private Transform kingTrans;
	private UIKingdomController kingCtrl;

	private GameObject worldUI;
	
	private DDungeon dungeonData;

	private IDungeon dungeonInfo;

	public int curLayer { get; set; }

	public int curDifficulty { get; set; }

	public float kingMoveSpeed = 150f;

	public UIWorldController uiWorldController { get; set; }

	private Vector3 kingNextPos = Vector3.zero;

	/// <summary>
	/// Set false from outside to keep the camera from jumping to the unlocked level once;
	/// initCamera turns it back on.
	/// </summary>
	public static bool needMoveCamera = true;
	
	// Use this for initialization
	private void Start () 
	{	
		UIMainController.Instance.gameObject.SetActive(false);
		
		worldUI = UINode.create("World", "UIWorld", UIManager.Instance.uiMainAttach);
		LuaUtil.initGameObject(worldUI, UIManager.Instance.uiMainAttach, "UIWorld");

		uiWorldController = worldUI.GetComponent<UIWorldController>();
		uiWorldController.worldCtrl = this;

		IList dungeonList = FennoDexApplication.Instance.Variables["DungeonList"] as IList;
		string curDungeonId = (string)FennoDexApplication.Instance.Variables["CurDungeonId"];
		// The current dungeon is found by its Id_I in the shared DungeonList; its spec supplies
		// the layer and the background name.
		dungeonData = LuaUtil.getValueWithIdFromList(dungeonList, "Id_I", curDungeonId) as DDungeon;
		dungeonInfo = FennoDexApplication.getSpecItem<IDungeon>(dungeonData.RefId);
		curLayer = dungeonInfo.Layer;
		
		string bkPath = "WorldBK-" + dungeonInfo.Attribute;
		Object obj = ResourceManager.Instance.loadFromBundle(bkPath, bkPath + ".prefab");

		GameObject curBkInst = Instantiate(obj) as GameObject;
		LuaUtil.initGameObject(curBkInst, transform, "background");
		ScrollBackgroundController[] bkCtrls = curBkInst.GetComponentsInChildren<ScrollBackgroundController>();
		foreach(ScrollBackgroundController bkCtrl in bkCtrls)
		{
			// Each scrolling background layer follows the scene camera.
			bkCtrl.camera = cameraObject;
			bkCtrl.cameraTrans = cameraTrans;
		}

		AudioManager.instance.playMusic("backGroundMusic", 1.0f);

		initCurLayerLevelList();
		uiWorldController.levelNum = curLayerLevelNum;

		initCamera();
		initKing();
	}

	public void initCurLayerLevelList()
	{
		curUnlockedLevelIdx = 0;
		// ChallenageState is offset by one to give the 1-based difficulty used as a key in
		// levelList.
		curDifficulty = dungeonData.ChallenageState + 1;
		levelList = new Dictionary<int,Dictionary<int,DLevel>>();
		levelList.Add(1, new Dictionary<int, DLevel>());
		levelList.Add(2, new Dictionary<int, DLevel>());
		levelList.Add(3, new Dictionary<int, DLevel>());
		levelList.Add(4, new Dictionary<int, DLevel>());

		// First pass puts a placeholder DLevel, holding only the RefId, for every spec level in
		// this layer, so levels the server has not sent still get an item.
		foreach(string key in FennoDexApplication.getSpecKeys<ILevel>())
		{
			ILevel lvSpec = FennoDexApplication.getSpecItem<ILevel>(key);
			if(lvSpec.Layer == curLayer)
			{
				DLevel emptyLvData = new DLevel();
				emptyLvData.RefId = lvSpec.Id;
				levelList[lvSpec.Difficulty].Add(lvSpec.Idx, emptyLvData);
			}
		}

		// Second pass replaces placeholders with server data and tracks the highest Idx seen at
		// the current difficulty; for example entries at Idx 1, 2 and 3 give curUnlockedLevelIdx
		// 3.
		List<DLevel> lvDataList = FennoDexApplication.Instance.Variables["WorldLevelList"] as List<DLevel>;
		foreach(DLevel lvData in lvDataList)
		{
			ILevel lvSpec = FennoDexApplication.getSpecItem<ILevel>(lvData.RefId);
			if(lvSpec.Layer == curLayer)
			{
				levelList[lvSpec.Difficulty][lvSpec.Idx] = lvData;
				if(lvSpec.Difficulty == curDifficulty && lvSpec.Idx > curUnlockedLevelIdx)
				{
					curUnlockedLevelIdx = lvSpec.Idx;
				}
			}
		}
		// Level count is taken from difficulty 1.
		curLayerLevelNum = levelList[1].Count;
		
		foreach(int idx in levelList[curDifficulty].Keys)
		{
			DLevel lvData = levelList[curDifficulty][idx];
			// Each level sits under the levelAnchor child named by its Idx; an existing item there
			// is reused, otherwise one is created, so repeated calls do not stack items.
			Transform lvItemAnchor = levelAnchor.FindChild(idx.ToString());
			WorldLevelItemController lvCtrl = null;
			if(lvItemAnchor.childCount > 0)
			{
				lvCtrl = lvItemAnchor.GetChild(0).GetComponent<WorldLevelItemController>();
			}
			else 
			{
				GameObject lvObj = Instantiate(levelItemPrefab) as GameObject;
				LuaUtil.initGameObject(lvObj, lvItemAnchor, lvData.RefId);
				lvCtrl = lvObj.GetComponent<WorldLevelItemController>();
			}
			lvCtrl.initLevelItem(lvData, cameraTrans);
		}
	}

	private void initCamera()
	{
		cameraInst.init();
		bkCameraObject.GetComponent<WorldCameraController>().initBK();

		tk2dCamera tkCamera = cameraInst.tkCamera;
		Vector2 screenResolution = tkCamera.TargetResolution;
		// Scale is fitted to a 640-pixel height: a 1136x640 target gives 1 pixel per meter, half
		// extents 568 and 320, and the camera starts at (568, 320).
		float pixelsPerMeter = screenResolution.y / 640;
		tkCamera.CameraSettings.orthographicPixelsPerMeter = pixelsPerMeter;

		float halfWidth = screenResolution.x / pixelsPerMeter / 2;
		float halfHeight = screenResolution.y / pixelsPerMeter / 2;
		cameraTrans.localPosition = new Vector3(halfWidth, halfHeight, 0);

		// Scene width runs to the last level's anchor plus 200, clamped to at least 1140; if that
		// anchor is absent getPosByLevelIdx gives -200, so the width becomes 1140.
		float width = Mathf.Clamp(getPosByLevelIdx(curLayerLevelNum) + 200, 1140, 100000);
		cameraInst.sceneSize = new Vector3(width, 1136, 0);
		cameraInst.origPos = cameraTrans.localPosition;

		if(needMoveCamera)
		{
			// Keeps the target at least two levels from either end: with 10 levels, unlocked level
			// 9 centers on level 8 and unlocked level 0 on level 2.
			int maxPosLevelIdx = Mathf.Clamp(curUnlockedLevelIdx, 2, curLayerLevelNum -2);
			cameraTrans.position = new Vector3(getPosByLevelIdx(maxPosLevelIdx), cameraTrans.position.y, cameraTrans.position.z);
		}

		needMoveCamera = true;
	}

	private void initKing()
	{
		DKingdom kingData = FennoDexApplication.Instance.Variables["DKingdom"] as DKingdom;
		GameObject kingObj = Instantiate(kingPrefab) as GameObject;
		LuaUtil.initGameObject(kingObj, kingAnchor, null);

		GameObject kingShadow = Instantiate(shadowPrefab) as GameObject;
		LuaUtil.initGameObject(kingShadow, kingObj.transform, null);
		kingShadow.transform.localScale = Vector3.one * 2;

		kingTrans = kingObj.transform;
		kingCtrl = kingObj.GetComponent<UIKingdomController>();
		kingCtrl.setData(kingData);
		kingCtrl.refCameraTrans = cameraTrans;

		kingCtrl.turnRight();
		kingCtrl.setBaseAnimation("idle", 1.0f);

		Vector3 pos = kingTrans.position;
		pos.x = getPosByLevelIdx(curUnlockedLevelIdx);
		kingTrans.position = pos + kingPosOffset;
		kingTrans.localScale = new Vector3(0.85f, 0.85f, 1);

		// The variable is removed on read, so the walk-in plays only once; the king starts at the
		// previous level and walks to the new one if it is in this layer.
		if(FennoDexApplication.Instance.Variables.ContainsKey("NextUnlockedLevel"))
		{
			nextUnlockedLevel = (string)FennoDexApplication.Instance.Variables["NextUnlockedLevel"];
			FennoDexApplication.Instance.Variables.Remove("NextUnlockedLevel");
			ILevel levelInfo = FennoDexApplication.getSpecItem<ILevel>(nextUnlockedLevel);

			pos = kingTrans.position;
			pos.x = getPosByLevelIdx(levelInfo.Idx - 1) + kingPosOffset.x;
			kingTrans.position = pos;

			if(levelInfo.Layer == curLayer)
			{
                pos.x = getPosByLevelIdx(levelInfo.Idx) + kingPosOffset.x;
                kingNextPos = pos;
			}
			else 
			{
				// When the new level is on another layer the king is removed, and later resets
				// skip him because kingTrans then compares equal to null.
				Destroy(kingTrans.gameObject);
			}
		}
	}

	/// <summary>
	/// Returns the x of the level anchor named by idx.
	/// </summary>
	private float getPosByLevelIdx(int idx)
	{
		Transform lvItemAnchor = levelAnchor.FindChild(idx.ToString());
		if(lvItemAnchor != null)
		{
			return lvItemAnchor.position.x;
		}

		//不是level，而是装饰物
		return -200;
	}

	// Update is called once per frame
	private void Update()
	{
		// The guide state machine advances every frame before clicks are handled.
		NewbFSM.instance.run();
		
		GameObject hitObj;
		if(checkClick(cameraInst.unityCamera, out hitObj))
		{
			string tag = hitObj.tag;
			// Only objects tagged level react; the hit object must carry a
			// WorldLevelItemController.
			if(tag.Equals("level"))
			{
				hitObj.GetComponent<WorldLevelItemController>().onClick();
			}
		}

		if (kingNextPos == Vector3.zero)
		{
			return;
		}

        kingCtrl.setBaseAnimation("walk", 1.0f);
        // The king moves only in +x, at kingMoveSpeed per second: 150 at 60 frames per second is
        // 2.5 per frame. Once he reaches or passes the target he snaps to it and kingNextPos is
        // cleared.
        kingTrans.Translate(Time.deltaTime * kingMoveSpeed, 0, 0);
        if(kingTrans.position.x >= kingNextPos.x)
        {
            kingCtrl.setBaseAnimation("idle", 1.0f);
			kingTrans.position = kingNextPos;
			kingNextPos = Vector3.zero;
        }
	}

	public void resetLevel()
	{
		// Rebuilds items and camera from the current shared variables, then puts an idle king back
		// at the unlocked level.
		initCurLayerLevelList();
		initCamera();
		if(kingTrans == null)
			return;
		kingCtrl.setBaseAnimation("idle", 1.0f);
		Vector3 pos = kingTrans.position;
		pos.x = getPosByLevelIdx(curUnlockedLevelIdx);
		kingTrans.position =  pos + kingPosOffset;
	}

	public void switchDifficulty(int difficulty)
	{
		// Only difficulties 1 to 3 are accepted; asking for the current one does nothing.
		if(difficulty > 3 || difficulty < 1 || curDifficulty == difficulty)
			return;

		curDifficulty = difficulty;
		curUnlockedLevelIdx = 0;
		foreach(int idx in levelList[curDifficulty].Keys)
		{
			DLevel lvData = levelList[curDifficulty][idx];
			Transform lvItemAnchor = levelAnchor.FindChild(idx.ToString());
			WorldLevelItemController lvCtrl = null;

			// Reuses items made by initCurLayerLevelList, so this needs that call to have created
			// them.
			lvCtrl = lvItemAnchor.GetChild(0).GetComponent<WorldLevelItemController>();
			lvCtrl.initLevelItem(lvData, cameraTrans);
			// Here the unlocked index is the highest level whose LockState is 1, unlike
			// initCurLayerLevelList, which counts any server entry.
			if(lvData.LockState == 1 && idx > curUnlockedLevelIdx)
			{
				curUnlockedLevelIdx = idx;
			}
		}

		if(kingTrans == null)
			return;
		Vector3 pos = kingTrans.position;
		pos.x = getPosByLevelIdx(curUnlockedLevelIdx) + kingPosOffset.x;
		kingTrans.position = pos;
		// Switching cancels any walk in progress.
		kingNextPos = Vector3.zero;
		kingCtrl.setBaseAnimation("idle", 1.0f);
	}

	protected void OnDestroy()
	{
		if(worldUI != null)
		{
			// The world UI lives under the main UI attach point, not under this object, so it is
			// destroyed here explicitly.
			DestroyImmediate(worldUI);
		}

		base.OnDestroy();
	}

	public override void blurScreen(RenderTexture rt)
	{
		// Both the scene camera and background camera render into rt for the blur; clearBlur sets
		// them back to null so they draw to the screen again.
		cameraObject.GetComponent<Camera>().targetTexture = rt;
        bkCameraObject.GetComponent<Camera>().targetTexture = rt;
    }

    public override void clearBlur()
	{
		cameraObject.GetComponent<Camera>().targetTexture = null;
        bkCameraObject.GetComponent<Camera>().targetTexture = null;
    }

}
