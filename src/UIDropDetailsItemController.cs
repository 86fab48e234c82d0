/*
 * Fills one drop-source row from the level spec named by levelName: its localized name, the number
 * of bosses, the Ap cost, and an element icon named "ui-icon-buff-" plus Elemnent.
 */
using UnityEngine;
using FennoDex.Util;
using FennoDex.Application;
using FennoDex.Model.Service;
using com.model.bean.game.spec;
using LevelService = FennoDex.Model.Service.LevelService;

public class UIDropDetailsItemController : UIController
{
	public UILabel levelContent;
	public UILabel monsterNum;
	public UILabel powerCost;
	public UISprite levelAttribute;

	public void setDropInfo(string levelName)
	{
		var levelSpec = FennoDexApplication.getSpecItem<ILevel>(levelName);
		
		var config = FennoDexApplication.Instance.Config["string"] as LitJson.JsonData;

		levelContent.text = JsonUtil.getString("ui.level.name." + levelSpec.Id);
		monsterNum.text =  levelSpec.BossList.Length.ToString();
		powerCost.text = levelSpec.Ap.ToString();
		levelAttribute.spriteName = "ui-icon-buff-" + levelSpec.Elemnent;
	}
}
