/*
 * Drives the guild battle scene. On Start it sets up the camera, plays music, hides the main UI
 * and creates the UIGuildCombat overlay. It then fills each resource point from the cached strong
 * point list, places the points under the overlay's building markers and requests a guild battle
 * update. Each frame, a click on an object tagged resPoint is forwarded to its
 * GuildResPointController. pointData is public so that reply handlers can redraw points with fresh
 * data, and blur redirects the scene camera into a render texture.
 */
using System;
using UnityEngine;
using System.Collections.Generic;
using com.model.bean.game.spec;
using FennoDex.Util;
using FennoDex.Event;
using FennoDex.UI;
using com.model.thrift.game;
using FennoDex.Scene;
using FennoDex.Application;
using FennoDex.Delegate;

public class GuildBattleSceneController : SceneController
{
    public GuildBattleCameraController cameraInst;
    public Camera sceneCamera;

    private Camera uicamera;
    public UIGuildBattleController mainUI { get; set; }

    private GameObject uiGuildBattleSceneObj;

    public GuildResPointController[] respointCtrl;

    void Start()
    {
        guildCameraInit();
        Vector2 targetScreen = cameraInst.tkCamera.TargetResolution;
        float p = cameraInst.tkCamera.CameraSettings.orthographicPixelsPerMeter;
        AudioManager.instance.playMusic("backGroundMusic", 1);
        UIMainController.Instance.gameObject.SetActive(false);
        //添加ui
        this.uiGuildBattleSceneObj = UINode.create("GuildCombat", "UIGuildCombat", UIManager.Instance.uiMainAttach);
        LuaUtil.initGameObject(uiGuildBattleSceneObj, UIManager.Instance.uiMainAttach, "UIGuildCombat");
        this.mainUI = uiGuildBattleSceneObj.GetComponent<UIGuildBattleController>();
        this.uicamera = UIManager.Instance.MainUICamera;
        // The list must already be stored under guildBattlePointList before the scene starts,
        // because pointData indexes it directly.
        List<DGuildBattleStrongPoint> guildBattleStrongPointList = FennoDexApplication.Instance.Variables["guildBattlePointList"] as List<DGuildBattleStrongPoint>;
        pointData(guildBattleStrongPointList);
        // This must run after mainUI and uicamera are assigned above, since it reads both.
        sceneBuildingPostToUIPos();

        //刷新时间
        GameEvent evt1 = LuaUtil.createGameEvent("Game.UpdateGuildBattle");
        LuaUtil.setGameEventParam(evt1, "delay", "0");
        EventManager.Instance.pushEvent(evt1, this.gameObject);
    }

    void guildCameraInit()
    {
        cameraInst.initBK();
    }

    protected void OnDestroy()
    {
        // The overlay hangs under the UI attach node, not under this scene object, so it is
        // destroyed explicitly when the scene goes away.
        base.OnDestroy();
        if (uiGuildBattleSceneObj != null)
            GameObject.Destroy(uiGuildBattleSceneObj);
    }

    /// <summary>
    /// Point j takes list entry j, so the list needs at least as many entries as respointCtrl, and
    /// extra entries are ignored. With 4 controllers and 3 entries, index 3 throws.
    /// </summary>
    public void pointData(List<DGuildBattleStrongPoint> guildBattleStrongPointList)
    {

        for (int j = 0; j < respointCtrl.Length; j++)
        {
            respointCtrl[j].setData(guildBattleStrongPointList[j]);
        }
    }

    /// <summary>
    /// Each UI building marker's world position goes through the UI camera to screen coordinates,
    /// then back through the scene camera to world space. The point keeps its own z so its depth is
    /// unchanged. Marker j places point j.
    /// </summary>
    private void sceneBuildingPostToUIPos()
    {
        for (int j = 0; j < respointCtrl.Length; j++)
        {
            Vector3 pos = uicamera.WorldToScreenPoint(mainUI.buildingTrans[j].position);
            Vector3 position = sceneCamera.ScreenToWorldPoint(pos);
            position = new Vector3(position.x, position.y, respointCtrl[j].transform.position.z);
            respointCtrl[j].transform.position = position;
        }
    }

    void Update()
    {
        GameObject hittingObject;
        // checkClick reports the object hit through the scene's Unity camera, and only objects
        // tagged resPoint react.
        if (checkClick(cameraInst.unityCamera, out hittingObject))
        {
            String tag = hittingObject.tag;
            if (tag.Equals("resPoint"))
            {
                hittingObject.GetComponent<GuildResPointController>().onClick();
            }
        }
    }

    /// <summary>
    /// Blur works by rendering the scene camera into rt; clearBlur sets the target back to null so
    /// the camera renders to the screen again.
    /// </summary>
    public override void blurScreen(RenderTexture rt)
    {
        cameraInst.GetComponent<Camera>().targetTexture = rt;
    }

    public override void clearBlur()
    {
        cameraInst.GetComponent<Camera>().targetTexture = null;
    }
}
