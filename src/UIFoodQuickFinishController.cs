/*
 * Shows the diamond cost of finishing a stove's cooking early, using a stove controller left in
 * shared Variables under "stoveCtrl"; the entry is removed only after it is read with State 2.
 * init separately takes the stove number and food controller from a dictionary.
 */
using System.Collections.Generic;
using FennoDex.UI;
using FennoDex.Util;
using com.model.thrift.game;
using com.model.bean.game.spec;
using FennoDex.Application;
using UnityEngine;

public class UIFoodQuickFinishController : UIController {
	public int stoveNum{get;set;}
	public UILabel diamondNum;
	public UIFoodController foodCtrl{ get; set;}

	void Start () {
		if (FennoDexApplication.Instance.Variables.ContainsKey ("stoveCtrl")) {
			UIStoveController stoveCtrl = FennoDexApplication.Instance.Variables ["stoveCtrl"] as UIStoveController;
			if (stoveCtrl.foodStoveData.State == 2) {
				long diff_time = stoveCtrl.foodStoveData.MakeEndTime - FennoDexApplication.Instance.getGlobalTime();
				if(diff_time <= 0){
					diff_time = 0;
				}

				IConstant speed_constant = FennoDexApplication.getSpecItem<IConstant> ("constant-61");
				float jiasuData = speed_constant.Value * 1000;
				// Remaining time is clamped at zero, and the cost is its ceiling over the
				// constant's value times 1000; for example, 125000 left with a value of 60 gives
				// 2.08, shown as 3.
				int cost = Mathf.CeilToInt(diff_time / jiasuData);
				diamondNum.text = cost.ToString ();
				FennoDexApplication.Instance.Variables.Remove ("stoveCtrl");
			}
		}
	}

	public override void init(object param){
		Dictionary<string,object> dict = param as Dictionary<string,object>;
		this.stoveNum = (int)dict ["stoveName"];
		foodCtrl = dict ["foodCtrl"] as UIFoodController;
	}

	void Update () {
	}


}
