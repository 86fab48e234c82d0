/*
 * Shows the sky-level map scene, builds a table of sky levels keyed by spec index, and fills
 * scrolling page items with level thumbnails. Start registers the scene root under "SkyRoot", sets
 * up both cameras, builds the level table, sizes the camera scene from the level count, and then
 * creates the sky UI. SkylandLayoutController uses "SkyRoot" to find the controller and calls
 * updateThumbs for each scrolled item. updateSkyLevelList replaces one table entry, and
 * updateSkyLevel then refreshes every page under levelAnchor. Update runs the NewbFSM state
 * machine each frame and sends clicks on objects tagged "level" to their LevelItemController.
 */
using UnityEngine;

using System;
using System.Collections.Generic;

using FennoDex.Application;
using FennoDex.Event;
using FennoDex.Action;
using FennoDex.Delegate;
using FennoDex.Util;
using FennoDex.UI;
using FennoDex.Network.Http;
using FennoDex.Network.Http.Request;

using LitJson;

using com.model.bean.game.spec;
using com.model.thrift.game;
using com.model.bean;
using com.message.thrift.city;

public class SkylandController : SceneController {

    public WorldCameraController cameraInst;
    public GameObject bkCameraObject;
    public GameObject skyLevelItemPrefab;
    public Transform levelAnchor;
    public float levelDistance = 378.0f;
    
    private int skyLevelNum;

    private Dictionary<int, DSkyland> skyLevelList;

    private GameObject skyUI;
    private UISkyController skyUICtrl;

    void Start()
    {
        // Stored so that SkylandLayoutController, which holds no reference to this object, can
        // find it later.
        FennoDexApplication.Instance.Variables.setValueWithStringKeyToDictionary("SkyRoot", gameObject);

        UIMainController.Instance.init();

        cameraInst.init();
        bkCameraObject.GetComponent<WorldCameraController>().initBK();
        // Must run before sceneSize is computed below, because it sets skyLevelNum.
        setSkyLevelList();
 
        var metricsPerScreen = cameraInst.tkCamera.TargetResolution;

        var pixelsPerUnit = cameraInst.tkCamera.CameraSettings.orthographicPixelsPerMeter;

        var retina = PlayerPrefs.GetString("IsRetina");


        // Half the target resolution in world units. For example, 640x1136 at 100 pixels per meter
        // gives (3.2, 5.68), which places the camera at the centre of the first screen.
        var x = metricsPerScreen.x / pixelsPerUnit / 2;
        var y = metricsPerScreen.y / pixelsPerUnit / 2;

        cameraTrans.localPosition = new Vector3(x, y);

        // The scene width grows with the number of levels. For example, 20 levels at the default
        // 378 give 7560.
        cameraInst.sceneSize = new Vector3(levelDistance * skyLevelNum, 1136, 0);

        cameraInst.origPos = cameraTrans.localPosition;

        skyUI = UINode.create("Sky", "UISky", UIManager.Instance.uiMainAttach);
        skyUI.initGameObject(UIManager.Instance.uiMainAttach, "UISky");

        skyUICtrl = skyUI.GetComponent<UISkyController>();
        skyUICtrl.init(null);

        UIMainController.Instance.gameObject.SetActive(false);
       
    }

    /// <summary>
    /// The item's name must parse as an integer page index, or int.Parse throws. Each page holds
    /// four child slots named "1" to "4".
    /// </summary>
    public void updateThumbs(Transform item) {
        
        int idx = int.Parse(item.name);
      
        for (int i = 1; i <= 4; i++)
        {
            // For example, page "2" holds levels 9 to 12. Slots that fall outside 1..skyLevelNum
            // stay untouched.
            int levelNum = idx * 4 + i;

            if (levelNum < 1 || levelNum > skyLevelNum)
                continue;

            Transform levelAnchor = item.FindChild(i.ToString());

            // The prefab is created only when a slot is empty, so reused pages keep their item and
            // just get new data.
            if (levelAnchor.childCount == 0)
            {
                GameObject levelItem = Instantiate(skyLevelItemPrefab) as GameObject;
                levelItem.initGameObject(levelAnchor);
            }

            SkyLevelItemController skyLevelItemCtrl = levelAnchor.GetChild(0).GetComponent<SkyLevelItemController>();
            // The level number must be a key in skyLevelList, which is keyed by the spec Idx.
            skyLevelItemCtrl.initLevelItem(skyLevelList[levelNum], cameraTrans);
        }
    }

	void Update() {

		NewbFSM.instance.run ();

		GameObject obj;
		if (checkClick(cameraInst.unityCamera, out obj)) {
			string tag = obj.tag;
			
			if (tag.Equals("level")) {
				obj.GetComponent<LevelItemController>().onClick();
			}
		}
	}
    
    /// <summary>
    /// Reads "SkyLevelList" from the application variables, so that list must be set before Start
    /// runs.
    /// </summary>
    private void setSkyLevelList() {
        
        List<DSkyland> skylandList = FennoDexApplication.Instance.Variables["SkyLevelList"] as List<DSkyland>;

        //构建本地关卡列表
        skyLevelList = new Dictionary<int, DSkyland>();
        foreach (DSkyland skyland in skylandList) {
            ISkyland skylandInfo = FennoDexApplication.getSpecItem<ISkyland>(skyland.RefId);
            skyLevelList.setValueWithKeyToDictionary<int>(skylandInfo.Idx, skyland);
        }

        //将本地关卡列表补充完整
        Dictionary<string, object>.KeyCollection keys = FennoDexApplication.getSpecKeys<ISkyland>();
        // Every spec entry the server did not return gets a blank DSkyland that carries only its
        // RefId. skyLevelNum therefore counts every spec level, not only the ones that came from
        // the server.
        foreach (string skyLevel in keys) {
            ISkyland skylandInfo = FennoDexApplication.getSpecItem<ISkyland>(skyLevel);
            if (!skyLevelList.ContainsKey(skylandInfo.Idx)) {
                DSkyland skyData = new DSkyland();
                skyData.RefId = skyLevel;
                skyLevelList.Add(skylandInfo.Idx, skyData);
            }
        }
        skyLevelNum = skyLevelList.Count;
    }

    /// <summary>
    /// This only replaces the entry stored at the level's spec Idx. Call updateSkyLevel afterwards
    /// to redraw the thumbnails.
    /// </summary>
    public void updateSkyLevelList(DSkyland levelData) {
        ISkyland levelInfo = FennoDexApplication.getSpecItem<ISkyland>(levelData.RefId);
        skyLevelList.setValueWithKeyToDictionary<int>(levelInfo.Idx, levelData);
    }

    public void updateSkyLevel() {

        for (int i = 0; i < levelAnchor.childCount; i++) {
            updateThumbs(levelAnchor.GetChild(i));
        }
    }

    protected void OnDestroy() {
        if (skyUI != null) {
            // Removes the UI that Start created, before the base class cleans up.
            DestroyImmediate(skyUI);
        }
        base.OnDestroy();
    }

    public override void blurScreen(RenderTexture rt) {
        // Both the scene camera and the background camera render into the same texture, so the
        // blurred image holds both layers.
        cameraObject.GetComponent<Camera>().targetTexture = rt;
        bkCameraObject.GetComponent<Camera>().targetTexture = rt;
    }

    public override void clearBlur()
    {
        // Setting the target to null sends both cameras back to rendering on screen.
        cameraObject.GetComponent<Camera>().targetTexture = null;
        bkCameraObject.GetComponent<Camera>().targetTexture = null;
    }
}


public class SkylandLayoutController : ScrollBackgroundController
{
    private SkylandController skyCtrl;
    /// <summary>
    /// The controller is looked up through "SkyRoot" on the first call and cached after that. If it
    /// cannot be found, the item is left as it is.
    /// </summary>
    protected override void onUpdateItem(Transform item)
    {
        if (skyCtrl == null)
        {
            GameObject root = FennoDexApplication.Instance.Variables["SkyRoot"] as GameObject;
            skyCtrl = root.GetComponent<SkylandController>();
        }
        if (skyCtrl != null)
        {
            skyCtrl.updateThumbs(item);
        }
    }
}
