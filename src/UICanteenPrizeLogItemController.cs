/*
 * Turns the canteen log entries into one localized text block on logContent and resizes its
 * BoxCollider to the printed text.
 */
using UnityEngine;
using System.Collections.Generic;
using FennoDex.Util;
using FennoDex.Application;

public class UICanteenPrizeLogItemController : UIController {
	public UILabel logContent;

	public void setData(List<string> logList, UICanteenController rootCtrl){
		LitJson.JsonData stringConfig = FennoDexApplication.Instance.Config["string"] as LitJson.JsonData;
		var totalLogStr = string.Empty;
		for(var i=0;i<logList.Count;i++){
			// Splitting on '!', '$' and '#' together gives one flat token list. Tokens 3, 6 and 9
			// become args[0..2], blank when absent, so "a!b$c#d!e$f#g" gives d, g and blank.
			var logArr = logList[i].Split(new char[]{'!','$','#'});
			object[] args = new object[3];
			for(var j=0;j<args.Length;j++){
				args[j] = string.Empty;
				if(j*3+3 < logArr.Length){
					args[j] = logArr[j*3+3];
				}
			}
			object pos = args[2];
			// A missing position defaults to "1", so that example reads key ui.welfare.name.g.1.
			if(pos == string.Empty){
				pos = "1";
			}
			object type = args[1];
			args[1] = JsonUtil.getString("ui.canteen.prize.name."+type);
			totalLogStr += JsonUtil.getString("ui.welfare.name."+type+"."+pos,args);
		}
		logContent.text = totalLogStr;
		BoxCollider boxCollider = this.logContent.GetComponent<BoxCollider>();
		boxCollider.size = this.logContent.printedSize;

		// Centering at minus half the printed height makes the box span from the label's origin
		// down to the bottom of the text.
		boxCollider.center = new Vector3(boxCollider.center.x, -this.logContent.printedSize.y/2, boxCollider.center.z);
	}
}
