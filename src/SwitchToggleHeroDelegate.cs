/*
 * Selects a hero in the summon preview, using the number in the clicked object's name.
 */
using System;
using UnityEngine;
using FennoDex.Event;
using FennoDex.Delegate;
using FennoDex.Util;
using FennoDex.Application;
using com.model.bean.game.spec;
using com.model.thrift.game;

public class SwitchToggleHeroDelegate : UIDelegate {
	public UIPubHeroSummonPreviewController uiRoot;

	public void onClick(GameObject obj){
		string[] str = obj.name.Split('-');

		// The number after the first dash is one-based and becomes a zero-based index, so
		// "Toggle-3" selects child 2; a name without a dash or a number makes the parse throw.
		uiRoot.setAnchorChild(int.Parse(str[1])-1);
	}
}
