/*
 * Writes the drop tip for an item opened from a dungeon. init translates the item name key. If a
 * DDungeon is stored under battleDunData, init takes a drop figure from the dungeon spec's Num1 to
 * Num4 arrays, formats it into description[0] and sets tip. OnDestroy removes battleDunData, so a
 * later popup without a dungeon won't reuse it.
 */
using System.Collections.Generic;
using UnityEngine;
using com.model.thrift.game;
using FennoDex.Application;
using FennoDex.Resource;
using FennoDex.Util;
using LitJson;
using com.model.bean.game.spec;


public class UIBottomDropController: UIController
{
	public UILabel tip;
	public UILabel[] description;
	
	void Start ()
	{
		initBackground();
	}
	
	public override void init (object param)
	{
		// param must be a dictionary with a string under itemName, otherwise the lookup or the
		// cast throws.
		Dictionary<string,object> param1 = param as Dictionary<string,object>;
		string itemName = (string)param1 ["itemName"];
		JsonData infoLib = FennoDexApplication.Instance.Config["string"] as JsonData;
		itemName = JsonUtil.getString(itemName);
		object dunObj = null;
		string dataStr = string.Empty;
		DDungeon dunData = null;
		if (FennoDexApplication.Instance.Variables.TryGetValue ("battleDunData", out dunObj)) {
			dunData = dunObj as DDungeon;
			DCity cityData = HomeController.getCity (false);
			JsonData infoLib1 = FennoDexApplication.Instance.Config ["string"] as JsonData;
            IDungeon spec = FennoDexApplication.getSpecItem<IDungeon>(dunData.RefId);
			string moshi = "ui.dungeon.droptip1";
            // If the dungeon has no spec, init returns before any label is written.
            if (spec == null)
            {
                return;
            }
			// Each pass overwrites the label, so only the last index counts. A ChallenageState of
			// 2 shows Num2[2], 4 or more shows Num4[2], and 0 writes nothing here.
			for (int i = 0; i < dunData.ChallenageState; i++) {
				if (i == 0) {
					dataStr = spec.Num1 [2].ToString ();
				} else if (i == 1) {
					dataStr = spec.Num2 [2].ToString ();
				} else if (i == 2) {
					dataStr = spec.Num3 [2].ToString ();
				} else {
					dataStr = spec.Num4 [2].ToString ();
				}
				description [0].text = JsonUtil.getString (moshi, itemName, dataStr);
			}
			// A city ChallenageState of 0 overrides the loop's result with Num1[2].
			if (cityData.ChallenageState == 0){
				dataStr = spec.Num1[2].ToString ();
				description [0].text = JsonUtil.getString (moshi, itemName, dataStr);
			}
			tip.text = JsonUtil.getString ("ui.dungeon.droptip2");
		}
	}
	
	void OnDestroy()
	{
		FennoDexApplication.Instance.Variables.Remove("battleDunData");
	}
}
