/*
 * Builds the wild adventure HUD in Start. It writes a log of rewards per cleared layer, sets the
 * title and "layer/total" text from the current level id, and caches the hero list. A level id is
 * split on '-', with the area at index 1 and the layer at index 2. getItemName turns an item id of
 * the form "nameXcount" into a localized name followed by its count.
 */
using UnityEngine;
using LitJson;
using FennoDex.Application;
using com.model.bean.game.spec;
using FennoDex.Util;
using com.model.thrift.game;
using System.Collections.Generic;



public class UIWildAdventureController : MonoBehaviour {
	
	public UILabel title;     //标题
	public UILabel level;     //几级几层
	
	public UIButton happenedMeetBtn; //遇见奇遇按钮 
	
	public Transform awardAnchor; 	//事件结束时的奖励图标锚点
	public GameObject awardItemPrefab;		//事件结束时的奖励图标
	
	public GameObject leftBottom;
	public UILabel logLabel;
	
	public IFoodWildLevel lv{ get; set;}		//当前所在层数
	public List<DHero> heroList{ get; set;}
	
	private bool isRun = false;
	
	void Start () {
		
		JsonData str = FennoDexApplication.Instance.Config ["string"] as JsonData;
		DFoodCity dFoodCity = FennoDexApplication.Instance.Variables["DFoodCity"] as DFoodCity; 

		logLabel.text = string.Empty;
		if (dFoodCity.WildAwardList != null)
		{
			IFoodWildLevel l = FennoDexApplication.getSpecItem<IFoodWildLevel> (dFoodCity.WildLevel);
			
			// If the WildLevel spec isn't found, every log entry is shown. Otherwise only Layer -
			// 1 entries are shown; for example, layer 4 shows entries 0 to 2.
			int showLog = l == null ? dFoodCity.WildAwardList.Count : l.Layer - 1;
			string logAll = string.Empty;
			
			// Entries are written newest first, each labelled with its 1-based position.
			for (int i = showLog - 1; i >= 0; i--)
			{
				string oneLog = JsonUtil.getString("ui.explore.log",i+1) + " ";
				string details = dFoodCity.WildAwardList[i];
				// Each entry is a comma-separated list of item ids. The trailing comma is removed
				// below.
				string[] detailsArray = details.Split(',');
				foreach (string id in detailsArray)
				{
					oneLog = oneLog + getItemName(str,id) + ",";
				}
				oneLog = oneLog.Remove(oneLog.Length - 1);
				logAll = logAll + oneLog + "\n";
			}
			logLabel.text = logAll;
		}
		
		lv = LuaUtil.getNowFoodWildLevel ();
		// The id from LuaUtil is preferred, with dFoodCity.WildLevel as the fallback. Either id
		// needs at least three '-' parts; for an id whose parts are x, 2 and 3, the title key is
		// ui.explore.area2.title and the level text starts with "3/".
		if (!string.IsNullOrEmpty (lv.Id))
		{
			string[] ss = lv.Id.Split ('-');
			string where = ss[1];
			string which = ss[2];
			
			title.text = JsonUtil.getString ("ui.explore.area" + where + ".title");
			

			var enumerator = FennoDexApplication.getAllSpecItem<IFoodWildLevel> ();
			int lay = 0;
			// lay ends up as the Layer of the last LayerType 1 spec in enumeration order, not
			// necessarily the largest, and it is shown as the total.
			foreach (IFoodWildLevel fwl in enumerator )
			{
				if (fwl.LayerType == 1)
				{
					lay = fwl.Layer;
				}
					
			}
			
			level.text = which.ToString() + "/" + lay.ToString();
		}
		else
		{
			DPlayerProfile dpp = FennoDexApplication.Instance.Variables["DPlayerProfile"] as DPlayerProfile;
			if (!string.IsNullOrEmpty(dFoodCity.WildLevel))
			{
				string[] ss = dFoodCity.WildLevel.Split ('-');
				string where = ss[1];
				string which = ss[2];
				
				title.text = JsonUtil.getString ("ui.explore.area" + where + ".title");

				var enumerator = FennoDexApplication.getAllSpecItem<IFoodWildLevel> ();
				int lay = 0;
				foreach (IFoodWildLevel fwl in enumerator )
				{
					if (fwl.LayerType == 1)
					{
						lay = fwl.Layer;
					}
					
				}
				level.text = which.ToString() + "/" + lay.ToString();
			}
		}
		

		heroList = FennoDexApplication.Instance.Variables ["HeroList"] as List<DHero>;
		isRun = true;
		
	}
	
	public string getItemName(JsonData str, string itemId)
	{
		string showName = itemId;
		int num = 1;
		// An "X" separates the id from the count, and a missing "X" means a count of 1. For
		// example, "r1X50" shows the diamond name followed by "X50". int.Parse throws if the count
		// part isn't numeric.
		if (itemId.Contains ("X"))
		{
			string[] idAndNum = itemId.Split('X');
			showName = idAndNum[0];
			num = int.Parse(idAndNum[1]);
		}
		if (showName.Equals("r0"))
		{
			showName = JsonUtil.getString ("ui.res.name.gold") + "X" + num;
		}
		else if (showName.Equals("r1"))
		{
			showName = JsonUtil.getString ("ui.res.name.diamond") + "X" + num;
		}
		else if (showName.Equals("r2"))
		{
			showName = JsonUtil.getString ("ui.res.name.blackdiamond") + "X" + num;
		}
		else if (showName.StartsWith("prop"))
		{
			showName = JsonUtil.getString ("ui.prop.name." + showName) + "X" + num;
		}
		else if (showName.StartsWith("gem"))
		{
			showName = JsonUtil.getString ("ui.gem.name." + showName) + "X" + num;
		}
		else if (showName.StartsWith("medica"))
		{
			showName = JsonUtil.getString ("ui.medica.name." + showName) + "X" + num;
		}
		else if (showName.StartsWith("food"))
		{
			showName = JsonUtil.getString ("ui.food.name." + showName) + "X" + num;
		}
		else if (showName.StartsWith("f-food"))
		{
			showName = JsonUtil.getString ("ui.food.name." + showName) + "X" + num;
		}
		else if (showName.StartsWith("c-hero"))
		{	
			string heroId = showName.Substring(2);
			showName = JsonUtil.getString ("ui.gem.name." + heroId) + JsonUtil.getString ("ui.item.name.chip") + "X" + num;
		}
		else if (showName.StartsWith("hero"))
		{
			showName = JsonUtil.getString ("ui.hero.name." + showName) + "X" + num;
		}
		// An unrecognised prefix returns the id part unchanged, without the count.
		return showName;
	}
}
