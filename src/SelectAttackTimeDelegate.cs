/*
 * Reveals the bottom panel of the underground info UI when the button is clicked.
 */
using UnityEngine;
using FennoDex.Util;
using FennoDex.Delegate;
using FennoDex.UI;
using FennoDex.Application;
using FennoDex.Log;
using com.model.thrift.game;

public class SelectAttackTimeDelegate : UIDelegate {
	
	public GameObject uiRoot = null;
	
	private UIUndergroundInfoController root;
	
	// Use this for initialization
	void Start () {
		// root stays null until Unity calls Start, so onClick relies on Start having run first.
		root = uiRoot.GetComponent<UIUndergroundInfoController>();
	}
	
	public void onClick(GameObject obj){
		root.uibottom.SetActive(true);
	}
}
