/*
 * Base for UI panels that appear inside a created background node and report completion through a
 * callback. show stores the callback, creates the background and, if it exists, initialises the
 * panel against it. hide sends a close-UI event to NewbFSM, destroys either that background or the
 * panel itself, and then calls its own callback.
 */
using UnityEngine;
using FennoDex.Controller;
using FennoDex.UI;
using FennoDex.Network;
using FennoDex.Util;

public class UIController : NormalController {
	public delegate void callBack(string param = null);
	public string backgroundName;
	protected GameObject bk;
	/// <summary>
	/// Set by show and consumed in the next LateUpdate, so the finish callback runs once, after
	/// that frame's updates.
	/// </summary>
	private bool isShow;
	private TweenScale tween;
	
	private callBack finishCallBack;
	
	public virtual void init(object param) {
		
	}
	
	public object transData{get;set;}
	public callBack uiEvent{get;set;}
	
	protected void initBackground() {
		
	}
	
	protected void LateUpdate() {
		if (isShow) {
			isShow = false;
			CallBack();
		}	
	}
	
	protected void destroySelf() {
		NewbFSM.NewbEvent newbEvent = new NewbFSM.NewbEvent();
		newbEvent.type = NewbFSM.NewbEventType.NET_CLOSE_UI;
		newbEvent.param.Add(this.gameObject);
		NewbFSM.instance.processEvent(newbEvent);
		
		gameObject.transform.parent = null;
		DestroyImmediate(this.gameObject);
		
	}
	
	protected void destroyParent() {
		NewbFSM.NewbEvent newbEvent = new NewbFSM.NewbEvent();
		newbEvent.type = NewbFSM.NewbEventType.NET_CLOSE_UI;
		newbEvent.param.Add(this.gameObject);
		NewbFSM.instance.processEvent(newbEvent);
		
		bk.transform.parent = null;
		DestroyImmediate(bk);
	}
	
	protected void CallBack() {
		if (finishCallBack != null)
			finishCallBack();
	}
	
	public void show(callBack cb = null) {
		finishCallBack = cb;
		// Falls back to the backgroundName string parameter when the field is unset.
		if (backgroundName == null) {
			backgroundName = stringParam.getValue("backgroundName");
		}
		bk = UINode.create ("Global", backgroundName, UIManager.Instance.uiAttach);
		if (bk != null) {
			LuaUtil.initGameObject(gameObject, bk.transform, gameObject.name);
		}	
		isShow = true;
	}
	
	public void hide(callBack cb){
		if (bk != null) {
			destroyParent();
			cb();
		}else {
			destroySelf();
			cb();
		}
	}
	
}
