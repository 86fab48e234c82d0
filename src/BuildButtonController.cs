/*
 * Base for the pop-up buttons over a home building; the static curShowButtonBuilding and
 * willShowButtonBuilding decide which building shows them. show plays the open animation and
 * claims the slot, or queues this building if another holds it. hide starts the close animation.
 * Update waits for the animator to reach the empty state, then frees the slot and shows the queued
 * building.
 */
using UnityEngine;
using FennoDex.Controller;
using FennoDex.Application;

public abstract class BuildButtonController :FrameController, IInteractional {
	public GameObject yuanquan1;
	public string seclectButtonName { get; set; }
	public BaseBuildingController buildCtrl;
	private bool isClosing = false;	//是否正在关闭
	//animator组件，控制动画
	protected Animator buttonAnim;
	protected GameObject homeRoot;
	
	void Start () {
		buttonAnim = GetComponent<Animator>();
		homeRoot = FennoDexApplication.Instance.Variables ["HomeRoot"] as GameObject;
	}
	
	protected void Update () {
		
		if(buttonAnim==null)
		{
			return;
		}
		//当正在关闭并且动画切换到空动画，不是在切换状态的时候，表示彻底关闭
		if (isClosing) {
			// Waiting until the transition is over keeps the slot from being released while the
			// animator is still blending into the empty state.
			if (buttonAnim.GetCurrentAnimatorStateInfo (0).IsName ("Base Layer.empty") &&
			    !buttonAnim.IsInTransition (0)) {
				isClosing = false;
				//将当前可以显示按钮的建筑物置为空
				BaseBuildingController.curShowButtonBuilding = null;

				//等待显示时调用显示按钮（如果有的话）
				if (BaseBuildingController.willShowButtonBuilding != null) {
					BaseBuildingController.willShowButtonBuilding.showButton();
					BaseBuildingController.willShowButtonBuilding = null;
				}
			}
		}	
		
	}

	//动画显示按钮

	public void show() {
		if(buttonAnim==null)
		{
			return;
		}
		//已有选中的按钮正在展示
		if (BaseBuildingController.curShowButtonBuilding != null) {
			//存储等待展示的建筑并清空其他可能的等待序列
			BaseBuildingController.willShowButtonBuilding = buildCtrl;
		}
		//没有正在显示的按钮
		else {
			yuanquan1.SetActive(true);
			buttonAnim.SetBool("showButton",true);
			//将当前显示按钮置为自己
			BaseBuildingController.curShowButtonBuilding  = buildCtrl;
		}
	}
	//隐藏按钮，因为动画实际上没播完
	public void hide() {
		if(buttonAnim==null)
		{
			return;
		}
		isClosing = true;
		buttonAnim.SetBool("showButton",false);	
	}
	
	public void OnStart()
	{
		onStart ();
	}

	//IInteractional接口方法
	public abstract void onStart ();
}
