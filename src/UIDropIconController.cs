/*
 * A drop icon panel that sets up its background on Start. setInfo keeps the given prop record in
 * propData and clears the name label, leaving propIcon unchanged.
 */
using UnityEngine;
using FennoDex.Cache;
using FennoDex.Util;
using FennoDex.Log;
using FennoDex.Resource;
using FennoDex.Application;
using FennoDex.Model.Service;
using com.model.bean.game.spec;
using System.Collections.Generic;
using com.model.thrift.game;


public class UIDropIconController : UIController {

	public UISprite propIcon;
	public UILabel propName;
	public DProp propData{get;set;}

	private void Start()
	{
		initBackground();
	}

	public void setInfo(DProp propData, IProp dropSpec)
	{
		this.propData = propData;
		var type = dropSpec.Type;

		var props = FennoDexApplication.Instance.Variables ["PropList"] as List<DProp>;
		var config = FennoDexApplication.Instance.Config["string"] as LitJson.JsonData;

		propName.text = string.Empty;
	}
}
