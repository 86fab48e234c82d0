/*
 * Drives the screen for a player without a guild. init shows the guild-creation diamond cost from
 * guild spec "1", requests a random set of guilds with RAND_GUILD and shows the waiting indicator.
 * When the reply arrives, one item is built for each returned guild and keyed by guild name in
 * itemTable. The grid is then repositioned and the indicator hidden.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

using FennoDex.Application;
using FennoDex.Event;
using FennoDex.UI;
using FennoDex.Util;
using com.message.thrift.city;
using com.model.bean.game;
using com.model.bean.game.spec;
using com.model.thrift.game;
using FennoDex.Network.Http;
using FennoDex.Network.Http.Request;

public class UIGuildNotCreatedController : UIController
{
		public GameObject itemPrefab;
		public Transform gridTrans;
		public UILabel diamond;
		public UIToggle[] toggle;
		public Dictionary<string, UIGuildItemController> itemTable = new Dictionary<string, UIGuildItemController> ();
    
		public override void init (System.Object param)
		{
				IGuild item=FennoDexApplication.getSpecItem<IGuild> ("1");
				diamond.text = item.Diamond.ToString(); 

				HttpRequest req = HttpRequest.createInstance (typeof(MGuildOperation));
				req.HandleMessage = handleMessage;

				MGuildOperation data = req.RequestData as MGuildOperation;
				data.OpType = MGuildOperationConstants.RAND_GUILD;
        
				HttpTransport.Instance.post (req);        
				UIManager.waiting.show ();
		}

		private void handleMessage (IRequest req)
		{
				MGuildOperation res = MessageUtil.getResponseData (req) as MGuildOperation;
				// Items are built only while itemTable is empty, so a later reply keeps the first
				// list instead of adding a second set of rows.
				if (itemTable.Count == 0) {
						if (res.GuildList != null) {
								foreach (DGuild guild in res.GuildList) {
										GameObject itemObj = Instantiate (itemPrefab) as GameObject;
										LuaUtil.initGameObject (itemObj, gridTrans);
										UIGuildItemController item = itemObj.GetComponent<UIGuildItemController> ();
										// Dictionary.Add throws on a repeated Name_K, which would
										// end the handler before the grid is repositioned.
										itemTable.Add (guild.Name_K, item);
										item.setData (guild);
								}
								gridTrans.GetComponent<UIGrid> ().Reposition ();
						}    
				}
				// Runs whether or not items were built, so a null GuildList or a repeated reply
				// still clears the indicator.
				UIManager.waiting.hide ();
		}
}
