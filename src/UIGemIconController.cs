/*
 * Fills a gem icon cell's count, name and sprite from an owned gem and its spec passed to setInfo;
 * Start only sets up the background.
 */
using System;
using System.Collections.Generic;
using FennoDex.UI;
using FennoDex.Util;
using com.model.thrift.game;
using com.model.bean.game.spec;
using FennoDex.Application;
using LitJson;

public class UIGemIconController: UIController{

	public UISprite GemIcon;
	public UILabel gemName;
	public UILabel num;
	public DGem gemData{get;set;}

	void Start () {
		initBackground();
	}
	
	/// <summary>
	/// Keeps the owned gem in gemData; the count comes from it, while the name and icon come from
	/// the spec.
	/// </summary>
	public void setInfo(DGem gemData, IGem gemSpec){
		this.gemData = gemData;
		int type = gemSpec.Type;
		
		List<DGem> gemList = FennoDexApplication.Instance.Variables["GemList"] as List<DGem>;

		JsonData jsStr = FennoDexApplication.Instance.Config ["string"] as JsonData;

		num.text = gemData.GemNum.ToString();
		gemName.text = JsonUtil.getString("ui.gem.name."+gemSpec.Id);
		GemIcon.spriteName = gemSpec.Icon;
	}

}
