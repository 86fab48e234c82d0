/*
 * Shows a dungeon's drop type on its treasure sprite and opens the drop popup on click. Start
 * reads the dungeon spec's per-minute award list through the DungeonController on Root. It maps
 * the list's third entry to an icon and a localisation key, and keeps the key in itemName. onClick
 * later passes that key to the popup along with the dungeon data.
 */
using UnityEngine;
using System.Collections.Generic;
using FennoDex.Controller;
using FennoDex.Network.Http;
using FennoDex.Network.Http.Request;
using FennoDex.Application;
using FennoDex.Event;
using FennoDex.UI;
using com.message.thrift.battle;
using com.message.thrift.city;
using FennoDex.Resource;
using FennoDex.Util;
using TELROLIX.Native;
using com.model.bean.game.spec;
using com.model.thrift.game;

public class DungeonTreasureController : FrameController, IInteractional {
	
	public GameObject Root;//该山洞所在的场景根节点
	public tk2dSprite sprite;
	
	private string itemName;
	
	void Start () {
		DungeonController dunCtrl = Root.GetComponent<DungeonController>();
		// Without a controller or data, the sprite is left unchanged and itemName stays null.
		if (dunCtrl == null || dunCtrl.data == null) {
			return;
		}
		IDungeon dunItem = FennoDexApplication.getSpecItem<IDungeon>(dunCtrl.data.RefId);
		string[] awardIds = dunItem.PerMinuteAwardIdList;
		string awardId = awardIds[2];
		
		string icon = string.Empty;
		// Branch order matters because the tests are substring checks. An id with a colon is
		// classified by its prop type before anything else. The "c-" prefix is tried only after
		// "prop", "gem", "medica", "r0" and "r1" have all failed.
		if (awardId.Contains(":")) {
			// The part before the first colon is the prop id, e.g. "abc:3" gives "abc".
			string itemId = awardId.Split(':')[0];
			IProp prop = FennoDexApplication.getSpecItem<IProp>(itemId);
			if (prop.Type == 10) {//星钥石
				icon = "xingyaoshi";
				itemName = "ui.dungeon.drop4";
			}
			else if (prop.Type == 26) //食材
			{
				icon = "shicai";
				itemName = "ui.dungeon.drop6";
			}
			else if (awardId.Contains("gem")) {
				icon = "qianghuabaoshi";
				itemName = "ui.dungeon.drop2";
			}
			else {
				icon = "fangwucailiao";
				itemName = "ui.dungeon.drop3";
			}
			
		}
		else if (awardId.Contains("prop")) {
			IProp propItem = FennoDexApplication.getSpecItem<IProp>(awardId);
			icon = propItem.Icon;
			icon = "xingyaoshi";
			itemName = "ui.dungeon.drop4";
		}
		else if (awardId.Contains("gem")) {
			IGem gemItem = FennoDexApplication.getSpecItem<IGem>(awardId);
			icon = gemItem.Icon;
			icon = "qianghuabaoshi";
			itemName = "ui.dungeon.drop2";
		}
		else if (awardId.Contains("medica")) {
			IMedica medItem = FennoDexApplication.getSpecItem<IMedica>(awardId);
			icon = medItem.Icon;
			itemName = "ui.medica.name."+awardId;
		}
		else if (awardId.Contains("r0")) {
			icon = "ui-icon-small-1";
			itemName = "ui.dungeon.drop1";
		}
		else if (awardId.Contains("r1")) {
			icon = "ui-icon-small-2";
			itemName = "ui.dungeon.drop5";
		}
		else if (awardId.StartsWith("c-")) {
			IProp propItem = FennoDexApplication.getSpecItem<IProp>(awardId);
			icon = propItem.Icon;
			itemName = "ui.dungeon.drop";
			
		}
		
		
		// If no branch matched, icon is still empty when it is set here.
		sprite.SetSprite(icon);
	}
	
	public override void onClick() {
		DungeonController dunCtrl = Root.GetComponent<DungeonController>();
		if (dunCtrl.data == null) {
			return;
		}
		
		GameEvent ge = LuaUtil.createGameEvent("Game.PopUI");
		ge.Param.Add("uiName", "UIBottomDrop-1");
		ge.Param.Add("bundleName", "Home");
		Dictionary<string, object> param = new Dictionary<string, object>();
		param.Add("itemName", itemName);
		ge.Param.Add("param", param);
		// The dungeon data is stored in the shared Variables under "battleDunData" before the
		// PopUI event is pushed, so it is already set when the event goes out.
		LuaUtil.setValueWithStringKeyToDictionary(FennoDexApplication.Instance.Variables,"battleDunData" , Root.GetComponent<DungeonController>().data);
		EventManager.Instance.pushEvent(ge, FennoDexApplication.Instance.gameObject);
		
		if(dunCtrl.data!=null){
			PlayerPrefs.SetInt(dunCtrl.data.Id_I,2);
			PlayerPrefs.DeleteKey(dunCtrl.data.Id_I);
		}
	}
	
}
