/*
 * A scene-switch loading mask that registers with the UI manager, starts inactive, and shows a
 * random tip text and tip picture each time it is enabled. show and hide toggle the object and add
 * or remove one reference on the newbie mask. onShowFinish and onHideFinish run when the
 * animations end and set the state field. onHideFinish also deactivates the object and releases
 * one newbie mask reference.
 */
using System;
using LitJson;
using FennoDex.Controller;
using FennoDex.UI;
using FennoDex.Application;
using com.model.bean.game.spec;
using FennoDex.Util;

public class SwitchSceneMaskController : FrameController 
{
    public enum MaskStateType
    {
        MST_SHOWING = 0,        /// 正在显示
        MST_SHOW = 1,           /// 已经显示
        MST_CLOSING = 2,        /// 正在关闭
        MST_CLOSED = 3,         /// 已经关闭
    }

    public UnityEngine.Transform        m1;

    private MaskStateType state = MaskStateType.MST_CLOSED;

    public UnityEngine.Texture[] tipTextureArray;

    public UITexture tipTexture;

    public UILabel tipText;

    private JsonData strData;

    private float timer = 0f;

    /// <summary>
    /// 被响应事件
    /// </summary>
    protected UnityEngine.GameObject obj = null;

    public MaskStateType getState()
    {
        return state;
    }

    void Awake()
    {
        if (obj == null)
        {
            obj = this.gameObject;
            FennoDex.UI.UIManager.switchSceneMask = this;
        }
    }

    private TweenPosition[] tps;

    void OnEnable()
    {
        // The string config is cached on the first enable after the application and its string
        // table exist; until then no tip text or picture is set.
        if (strData == null 
            && FennoDexApplication.Instance != null
            && FennoDexApplication.Instance.Config.ContainsKey("string"))
        {
            strData = FennoDexApplication.Instance.Config["string"] as JsonData;
        }

        if (strData != null)
        {
            IConstant constant = FennoDexApplication.getSpecItem<IConstant>("constant-12");
            int num = 1;
            if (constant != null)
            {
                num = (int)constant.Value;
            }
            // The integer Random.Range excludes its upper bound, so a constant-12 value of 5 gives
            // suffixes 1 to 4; with no constant, num stays 1 and Range(1,1) returns 1.
            tipText.text = "Tip:" + JsonUtil.getString("ui.loading.pictips" + UnityEngine.Random.Range(1,num).ToString());
            // Any index from 0 to Length-1 may be picked, and the texture widget is resized to
            // that picture's pixel size.
            int i = UnityEngine.Random.Range(0, tipTextureArray.Length);
            tipTexture.mainTexture = tipTextureArray[i];
            tipTexture.SetDimensions(tipTextureArray[i].width, tipTextureArray[i].height);
        }
    }

    void Start()
    {
        UnityEngine.Vector3[] scsp = NGUITools.GetSides(FennoDex.UI.UINode.uiCamera);
        obj.SetActive(false);

        tps = m1.GetComponents<TweenPosition>();
    }

    /// <summary>
    /// 显示Mask
    /// </summary>
    public void show()
    {
        // Each show adds one reference to the newbie mask, and each hide or onHideFinish removes
        // one, so the calls must stay balanced.
        FennoDex.UI.UIManager.newbMask.show();
        obj.SetActive(true);
    }

    /// <summary>
    /// 隐藏Mask
    /// </summary>
    public void hide()
    {
        FennoDex.UI.UIManager.newbMask.hide();
        obj.SetActive(false);
    }

    /// <summary>
    /// 显示动画播放结束调用
    /// </summary>
    public void onShowFinish()
    {
        state = MaskStateType.MST_SHOW;
    }

    /// <summary>
    /// 隐藏动画播放结束调用
    /// </summary>
    public void onHideFinish()
    {
        state = MaskStateType.MST_CLOSED;
        obj.SetActive(false);
        FennoDex.UI.UIManager.newbMask.hide();
    }
}
