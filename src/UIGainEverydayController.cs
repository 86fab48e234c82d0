/*
 * Builds the seven-day sign-in panel from the player's SevenDaySignInRecord, keyed by day 1 to 7.
 * For each day it sets the claim button and its two labels from the record. It then spawns one
 * item per award in that day's spec, placed under anchors named "1", "2" and so on inside the
 * day's child.
 */
using FennoDex.Application;
using com.model.thrift.game;
using System.Collections.Generic;
using FennoDex.UI;
using UnityEngine;
using FennoDex.Util;
using com.model.bean.game.spec;

public class UIGainEverydayController : UIController
{
	public GameObject gameItemPrefab;
	public Transform cameraTrans;
	void Start(){
		initBackground ();
	}

	public override void init (object param)
	{
		transData = param;
		DPlayerProfile player = FennoDexApplication.Instance.Variables ["DPlayerProfile"] as DPlayerProfile;
		Dictionary<int,int> SevenDaySignInRecord = player.SevenDaySignInRecord;
		for (int i = 1; i <= 7; i++) {
			Transform child = this.transform.FindChild (i.ToString ());
			Transform btnTransform = child.FindChild ("lingqu");
			UIButton button = btnTransform.GetComponent<UIButton> ();
			Transform label1 = btnTransform.FindChild ("Label1");
			Transform label2 = btnTransform.FindChild ("Label2");
			// A record value of 1 disables the button and shows Label2, and 0 enables it and shows
			// Label1. A missing day or a null record only disables the button and leaves the
			// labels as they were; any other value changes nothing.
			if (SevenDaySignInRecord != null) {
				if (SevenDaySignInRecord.ContainsKey (i)) {
					if(SevenDaySignInRecord[i] == 1){
						button.isEnabled = false;
						label1.gameObject.SetActive(false);
						label2.gameObject.SetActive(true);
					}if(SevenDaySignInRecord[i] == 0){
						button.isEnabled = true;
						label1.gameObject.SetActive(true);
						label2.gameObject.SetActive(false);
					}
				}else{
					button.isEnabled = false;
				}
			}else{
				button.isEnabled = false;
			}

			ISevenDaySignIn item = FennoDexApplication.getSpecItem<ISevenDaySignIn> (i.ToString ());
			// A day with two awards places items under anchors "1" and "2" of that day's child.
			for(int j = 1; j <= item.AwardList.Length; j++){
				string itemName = item.AwardList [j-1];
				GameObject obj = (GameObject.Instantiate(gameItemPrefab) as GameObject);  
				Transform toolbarAnchor = child.FindChild (j.ToString ());
				LuaUtil.initGameObject(obj,toolbarAnchor,itemName);
				UIGameItemController dfItemCtrl = obj.GetComponent<UIGameItemController>();
				Dictionary<string,object> param1 = new Dictionary<string, object> ();
				param1.Add ("itemName",itemName);
				dfItemCtrl.InitItem (param1);
			}
		}

	}


}
