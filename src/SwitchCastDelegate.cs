/*
 * Pages the adjust screen's hero list five heroes at a time. A click on an object named "you"
 * raises ctrl.counter, and a click on any other object lowers it. The counter is then clamped to
 * the valid page range. When it is in range, the anchor2 slots show that page's heroes, and gou
 * marks those already in tempArenaList.
 */
using FennoDex.Delegate;
using FennoDex.Util;
using FennoDex.Application;
using com.model.thrift.game;

using System;
using System.Collections.Generic;
using UnityEngine;

public class SwitchCastDelegate : UIDelegate {
	
	public GameObject uiRoot;
	private List<DHero> heroList;
	
	public void onClick(GameObject obj)
    {
		if(heroList == null) {
			heroList = FennoDexApplication.Instance.Variables["HeroList"] as List<DHero>;
		}

		UIPvpAdjustController ctrl = uiRoot.GetComponent<UIPvpAdjustController>();
		if(obj.name.Equals("you")) {
			ctrl.counter++;
		} else {
			ctrl.counter--;
		}
		
		// Clamping returns before the redraw, so a click past either end leaves the slots
		// unchanged.
		if(ctrl.counter < 0) {
			ctrl.counter = 0;
			return;
		}
		
		// The page count is Count / 5 rounded up: 12 heroes give 3 pages (counter 0 to 2), and 10
		// heroes give 2.
		int page = 0;
		if(heroList.Count % 5 == 0) {
			page = heroList.Count / 5;
		} else {
			page = heroList.Count / 5  + 1;
		}
		
		if(ctrl.counter > (page - 1)) {
			ctrl.counter = (page - 1);
			return;
		}
		DArena arena = FennoDexApplication.Instance.Variables["selfArena"] as DArena;
		for (int i = 0; i < ctrl.anchor2.childCount; i++)
        {
			bool isBate = false;
            Transform anchor = ctrl.anchor2.GetChild(i);
            UIPvpPrepareItemController itemCtrl = anchor.GetComponent<UIPvpPrepareItemController>();
			
			// Slot i shows hero counter * 5 + i. On page 2 of 12 heroes, slots 0 and 1 show heroes
			// 10 and 11, and slots 2 to 4 switch to kuang.
			if(i + ctrl.counter * 5 < heroList.Count) {

            	DHero hero = heroList[i + ctrl.counter * 5];
				itemCtrl.setData(hero, ctrl.view2Camera.transform);
				
				// 是否备战
				foreach(DHero tempHero in ctrl.tempArenaList) {
					if(hero.Id_I == tempHero.Id_I) {
						isBate = true;
						break;
					}
				}
				
				if(isBate) {
					itemCtrl.gou.SetActive(true);
				} else {
					itemCtrl.gou.SetActive(false);
				}

				itemCtrl.have.SetActive(true);
				itemCtrl.empty.SetActive(false);
				itemCtrl.kuang.SetActive(false);
			} else {
				itemCtrl.have.SetActive(false);
				itemCtrl.empty.SetActive(false);
				itemCtrl.gou.SetActive(false);
				itemCtrl.kuang.SetActive(true);
				
			}
			
        }
	}
}
