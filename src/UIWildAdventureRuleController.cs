/*
 * On init, fills the rule label by joining the localized rule strings, one per line.
 */
using UnityEngine;
using FennoDex.Application;
using LitJson;
using FennoDex.Util;

public class UIWildAdventureRuleController : UIController {
	
	//规则
	public UILabel content;
	
	void Start () {
	}
	
	public override void init (object param) {
		JsonData data = FennoDexApplication.Instance.Config["string"] as JsonData;
		
		string con = string.Empty;
		// i runs from 1 to 6, so six rule keys are read, each followed by a newline.
		for (int i = 1; i < 7; i++)
		{
			con = con + JsonUtil.getString("ui.explore.rule" + i) + "\n";
		}
		
		content.text = con ;
	}
}
