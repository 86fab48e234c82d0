/*
 * Camera for the guild battle scene. The scene controller calls initBK, which fetches the tk2d and
 * Unity cameras on this object, reads stored prefs and sets orthographic pixels per meter to 1.
 * Start caches the transform and the camera found at UIRoot/Camera.
 */
using UnityEngine;
using FennoDex.Scene;

public class GuildBattleCameraController : SceneCamera
{
    private Camera uiCamera;
    public bool isOneItem { get; set; }
    private string isRetina = "false";

    public Transform myTrans { get; set; }
    public Vector3 sceneSize { get; set; }
    public Vector3 origPos { get; set; }

    public void initBK()
    {
        this.tkCamera = gameObject.GetComponent<tk2dCamera>();
        this.unityCamera = gameObject.GetComponent<Camera>();
        this.isRetina = PlayerPrefs.GetString("IsRetina");
        string system = PlayerPrefs.GetString("System");
        this.tkCamera.CameraSettings.orthographicPixelsPerMeter = 1;
    }

    private void Start()
    {
        myTrans = transform;
        uiCamera = GameObject.Find("UIRoot/Camera").GetComponent<Camera>();
    }
}
