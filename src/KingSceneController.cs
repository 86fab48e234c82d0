/*
 * Sets up and tears down the king scene. On start it positions the scene camera and the backdrop
 * camera, hides the main UI, and initialises the king-scene UI, attaching it under the main UI
 * anchor. It then starts the carriage run animation and the background music. Each frame it
 * advances the shared NewbFSM, and its blur hooks point both cameras at a render texture and back.
 * On destroy it removes the king UI and the "isKing" flag from the application variables before
 * the base teardown runs.
 */
using FennoDex.Scene;
using FennoDex.UI;
using FennoDex.Util;
using UnityEngine;

public class KingSceneController : SceneController
{
    public KingdomCameraController cameraInst;

    public GameObject bkCameraObject;

    public GameObject carriage;

    public Transform anchor;

    public Animator animator;

    private GameObject KingUI;

    public KingSceneController()
    {
    }

    private void Start()
    {
        kingCameraInit();
        UIMainController.Instance.gameObject.SetActive(false);
        UIKingSceneController.Instance.init();
        KingUI = UIKingSceneController.Instance.gameObject;
        LuaUtil.initGameObject(KingUI, UIManager.Instance.uiMainAttach, "UIKing");
        animator.Play("run2");
        AudioManager.instance.playMusic("backGroundMusic", 1f);
    }

    private void kingCameraInit()
    {
        cameraInst.init();
        bkCameraObject.GetComponent<KingdomCameraController>().initBK();

        Vector2 targetResolution = cameraInst.tkCamera.TargetResolution;
        float orthographicPixelsPerMeter = cameraInst.tkCamera.CameraSettings.orthographicPixelsPerMeter;
        string @string = PlayerPrefs.GetString("IsRetina");
        // Centres the camera by half the target resolution in world units; for example, a 1136x640
        // target at 100 pixels per meter gives a position of (5.68, 3.2, 0).
        float x = targetResolution.x / orthographicPixelsPerMeter / 2f;
        float y = targetResolution.y / orthographicPixelsPerMeter / 2f;
        float z = 0f;
        cameraTrans.localPosition = new Vector3(x, y, z);
        cameraInst.sceneSize = new Vector3(37800f, 320f, 0f);
        // origPos is captured only after the position is set, so it records the centred start
        // position.
        cameraInst.origPos = cameraTrans.localPosition;
    }

    protected void OnDestroy()
    {
        if (KingUI != null)
        {
            Object.DestroyImmediate(KingUI);
        }
        object obj = null;
        bool flag = FennoDex.Application.FennoDexApplication.Instance.Variables.TryGetValue("isKing", out obj);
        // Clearing "isKing" here ends the flag that OpenUIKingFromKingSceneCombatPrepareDelegate
        // sets when the combat prepare UI is opened from this scene.
        if (flag)
        {
            FennoDex.Application.FennoDexApplication.Instance.Variables.Remove("isKing");
        }
        base.OnDestroy();
    }

    public void updateThumbs(Transform item)
    {
    }

    private void Update()
    {
        NewbFSM.instance.run();
    }

    public override void blurScreen(RenderTexture rt)
    {
        cameraObject.GetComponent<Camera>().targetTexture = rt;
        bkCameraObject.GetComponent<Camera>().targetTexture = rt;
    }

    public override void clearBlur()
    {
        // A null target texture returns both cameras to rendering on screen.
        cameraObject.GetComponent<Camera>().targetTexture = null;
        bkCameraObject.GetComponent<Camera>().targetTexture = null;
    }
}
