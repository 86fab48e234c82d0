/*
 * Shows the loading screen while scene resources load, then runs a stored callback once loading is
 * done. The three static helpers store the callback, set the shared loading flag, show the loading
 * UI at 0 and start a scene prefab from a bundle. When this action executes, it clears the flag,
 * runs the callback once, and hides the loading UI unless the callback started another load.
 */
using System;
using FennoDex.Action;
using FennoDex.Application;
using FennoDex.Event;
using FennoDex.Network.Http.Request;
using FennoDex.Resource;
using FennoDex.UI;
using FennoDex.Util;
using LitJson;
using UnityEngine;
using com.message.thrift.city;

public class LoadingDoneStartSwitchAction : NormalAction
{

    /// <summary>
    /// One static slot shared by all three helpers, so a second call before loading finishes
    /// replaces the first callback.
    /// </summary>
    private static Action loadingCallBack;
	
    public LoadingDoneStartSwitchAction()
    {
		
    }
	
    public override void execute(IEvent e)
    {
        base.execute(e);
		JsonData str = FennoDexApplication.Instance.Config["string"] as JsonData;
		UIManager.loading.ShowTips(JsonUtil.getString("loading.loaddone"));
        // The flag is cleared before the callback so that a callback which starts another load can
        // set it back to true.
        ResourceLoadAction.isLoading = false;
        if (loadingCallBack != null){
            Action callBack = loadingCallBack;
            // Clearing the slot before invoking keeps the callback from running twice, and lets it
            // store a new callback.
            loadingCallBack = null;
            callBack();
        }
        // Checked after the callback, so a load chained from the callback keeps the loading screen
        // visible.
        if (!ResourceLoadAction.isLoading){
            UIManager.loading.hide();
        }
        finish();
    }
	//普通登录加载
    public static void showPreLoading(Action callBack)
    {
        // Ordinary login loading: same steps as the other helpers, using the "PreLoading" prefab
        // from the "Launch" bundle.
        loadingCallBack = callBack;
        ResourceLoadAction.isLoading = true;
        UIManager.loading.show();
        UIManager.loading.setValue(0.0F);
        UnityEngine.Object prefab = ResourceManager.Instance.loadFromBundle("Launch", "PreLoading");
        GameObject obj = UnityEngine.Object.Instantiate(prefab) as GameObject;
        GameEvent evt = LuaUtil.createGameEvent("Game.StartScene");
        // The Game.StartScene event is pushed to the new instance; when loading completes, this
        // action's execute runs the stored callback.
        EventManager.Instance.pushEvent(evt, obj);
    }
	
	//普通读取界面
    public static void showLoading(Action callBack)
    {
        // Ordinary loading screen; differs from showPreLoading only in using the "Loading" prefab.
        loadingCallBack = callBack;
        ResourceLoadAction.isLoading = true;
        UIManager.loading.show();
        UIManager.loading.setValue(0.0F);
        UnityEngine.Object prefab = ResourceManager.Instance.loadFromBundle("Launch", "Loading");
        GameObject obj = UnityEngine.Object.Instantiate(prefab) as GameObject;
        GameEvent evt = LuaUtil.createGameEvent("Game.StartScene");
        EventManager.Instance.pushEvent(evt, obj);
    }

	//加载额外的资源
	public static void showExtendLoading(Action callBack){
		// Loads extra resources with the "ExtendLoading" prefab from the "Home" bundle; otherwise
		// the same as the other helpers.
		loadingCallBack = callBack;
		ResourceLoadAction.isLoading = true;
		UIManager.loading.show();
		UIManager.loading.setValue(0.0F);
		UnityEngine.Object prefab = ResourceManager.Instance.loadFromBundle("Home", "ExtendLoading");
		GameObject obj = UnityEngine.Object.Instantiate(prefab) as GameObject;
		GameEvent evt = LuaUtil.createGameEvent("Game.StartScene");
		EventManager.Instance.pushEvent(evt, obj);
	}
}
