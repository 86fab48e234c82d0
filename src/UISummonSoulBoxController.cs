/*
 * Opens the summon view by spawning one box in open mode and starting its open clip. The clip's
 * end event is where SoulBoxController sends the soul box request.
 */
using System;
using UnityEngine;
using com.model.thrift.game;
using com.model.bean.game.spec;
using FennoDex.UI;
using FennoDex.Controller;
using FennoDex.Event;
using FennoDex.Util;
using FennoDex.Application;

public class UISummonSoulBoxController : UIController
{
	public UnityEngine.Object boxItem;
	public Transform boxtrans;
	private string heroRefId;

	// Use this for initialization
	void Start ()
	{
		initBackground();
	}
	public override void init (object param)
	{
		this.heroRefId = (string)FennoDexApplication.Instance.Variables["selectSoulhero"];
		createBox();
	}
	//创建宝箱动画
	private void createBox()
	{
		GameObject t = Instantiate(boxItem) as GameObject;
		LuaUtil.initGameObject(t, boxtrans, null);
		SoulBoxController sbc = t.GetComponent<SoulBoxController>();
		// The type must be set before selectBox, so that the open branch runs and the animation
		// callback is attached.
		sbc.setBoxType(2);
		sbc.selectBox();
	}
}
