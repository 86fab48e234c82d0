/*
 * Controls the kingdom season scene. Start sets up the season camera background, hides the main
 * city UI, and creates and initialises the season UI under the main UI attach point. It then moves
 * the scene's cup under the UI's cup marker, starts the music, and pushes a
 * "Game.UpdateKingSeason" event with a delay of 5. OnDestroy removes the created UI before the
 * base cleanup, and Update advances NewbFSM each frame.
 */
using FennoDex.Application;

using FennoDex.Event;
using FennoDex.UI;
using FennoDex.Util;
using UnityEngine;
public class KingdomSeasonSceneController : SceneController
{

    public KingdomCameraController cameraInst;
    public Camera sceneCamera;
    private Camera uicamera;
    private GameObject KingSeasonUI;

    public UIKingdomSeasonSceneController mainUI { set; get; }
    public GameObject cupGob;
    public Transform cupTrans;
    // Use this for initialization
    void Start()
    {

        kingCameraInit();
        // uicamera and mainUI must both be set before scenePostToUIPos, which reads them.
        uicamera = UIManager.Instance.MainUICamera;
        UIMainController.Instance.gameObject.SetActive(false);
        KingSeasonUI = UINode.create("KingSeason","UIKingSeason", UIManager.Instance.uiMainAttach);
        LuaUtil.initGameObject(KingSeasonUI, UIManager.Instance.uiMainAttach, "UIKingdomSeason");
        mainUI = KingSeasonUI.GetComponent<UIKingdomSeasonSceneController>();

        mainUI.init();
        scenePostToUIPos();
        AudioManager.instance.playMusic("backGroundMusic");

        GameEvent ev = LuaUtil.createGameEvent("Game.UpdateKingSeason");
        LuaUtil.setGameEventParam(ev, "delay", "5");
        EventManager.Instance.pushEvent(ev, this.gameObject);
    }

    // Camera
    void kingCameraInit()
    {
        cameraInst.initSeasonBK();
    }

    protected void OnDestroy()
    {

        if (KingSeasonUI != null)
        {
            DestroyImmediate(KingSeasonUI);
        }
        base.OnDestroy();
    }

    void Update()
    {
        NewbFSM.instance.run();
    }



    void scenePostToUIPos()
    {
        // Projects the UI cup marker to screen space and then into the scene camera's world space;
        // y is divided by the tk camera's pixels-per-meter setting, and the cup keeps its own z.
        float pix = cameraInst.tkCamera.CameraSettings.orthographicPixelsPerMeter;
        Vector3 uiPos = uicamera.WorldToScreenPoint(mainUI.cupTrans.position);
        Vector3 newPos = sceneCamera.ScreenToWorldPoint(uiPos);
        newPos = new Vector3(newPos.x, newPos.y / pix, cupTrans.position.z);
        cupTrans.position = newPos;
    }


    public override void blurScreen(RenderTexture rt)
    {
        cameraObject.GetComponent<Camera>().targetTexture = rt;
    }

    public override void clearBlur()
    {
        cameraObject.GetComponent<Camera>().targetTexture = null;
    }
}
