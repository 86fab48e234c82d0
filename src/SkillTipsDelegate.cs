/*
 * Shows the hero info tips while the skill is pressed and hides them on release.
 */
using UnityEngine;
using FennoDex.Delegate;
using FennoDex.UI;
using FennoDex.Event;
using FennoDex.Util;
using FennoDex.Application;
using com.model.thrift.game;

public class SkillTipsDelegate : UIDelegate {
	
	public UISkillController ctrl;
	
	public void onPress(GameObject obj,bool isPressed){
		if(isPressed){
			ctrl.heroInfoCtrl.uiTips.SetActive(true);
		}else{
			ctrl.heroInfoCtrl.uiTips.SetActive(false);
		}
	}
}
