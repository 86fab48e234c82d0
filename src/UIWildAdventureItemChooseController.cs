/*
 * Fills one entry of the wild adventure choice list. setTu stores the parent controller and sets
 * two sprites and two labels from the area index.
 */
using UnityEngine;
using LitJson;
using FennoDex.Application;
using FennoDex.UI;
using com.model.bean.game.spec;
using FennoDex.Util;

public class UIWildAdventureItemChooseController : UIController {

	public UIWildAdventureChooseController wildAdventureCtrl{ get; set;}
	public UISprite tubiao;
	public UISprite tu;
	
	public UILabel label1;
	public UILabel label2;
	
	public IBlackDiamondShop blackDiamondInfo {get; private set;}
	
	void Start () {
	
	}
	
	void Update () {
		
	}
	
	public void setTu(UIWildAdventureChooseController rootCtrl,int a)
	{
		wildAdventureCtrl = rootCtrl;
		// Names are built from the index, so a = 3 gives "tx3", "ui-icon-buff-3" and the keys
		// ui.explore.area3.name and ui.explore.area3.description.
		tu.spriteName = "tx" + a.ToString();
		tubiao.spriteName = "ui-icon-buff-" + a.ToString();
		
		JsonData str = FennoDexApplication.Instance.Config ["string"] as JsonData;
		
		label1.text = JsonUtil.getString("ui.explore.area"+a+".name");
		label2.text = JsonUtil.getString("ui.explore.area"+a+".description");
	}

}
