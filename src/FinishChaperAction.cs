/*
 * Runs when a chapter ends and may ask the server to open a new dungeon. On first use it derives
 * the highest chapter number from the world level list and caches it as "maxChapter" in the shared
 * variables. If an "underMark" dungeon controller exists and its layer is below that maximum, it
 * posts an open-new-dungeon request for the home city and shows the waiting indicator. The
 * response handler writes back whichever of dungeon, city and profile came back, then hides the
 * indicator.
 */
using FennoDex.Action;
using System.Collections.Generic;
using FennoDex.Event;
using FennoDex.UI;
using FennoDex.Resource;
using UnityEngine;
using FennoDex.Util;
using com.model.thrift.game;
using com.model.bean.game.spec;
using FennoDex.Application;
using FennoDex.Network.Http.Request;
using com.message.thrift.city;
using FennoDex.Network.Http;
using com.model.thrift.global;

public class FinishChaperAction: FrameAction {
	private BattleController battleCtrl;
	private bool isSuccessed;
	private int maxChapter = 0;

	public FinishChaperAction() {}

	public override void execute(IEvent e)
	{
		base.execute(e);
		// The cast needs the event to carry a boxed bool under "isSuccessed".
		isSuccessed = (bool)e.Param["isSuccessed"];
		// The maximum is computed only once; later runs read the cached value.
		if (!FennoDexApplication.Instance.Variables.ContainsKey("maxChapter")) {
			List<DLevel> lst = FennoDexApplication.Instance.Variables ["WorldLevelList"] as List<DLevel>;
			foreach (DLevel level in lst) {
				// The chapter is the second dash-separated part of each RefId, so a RefId such as
				// "w-7-2" yields 7; a RefId with no dash fails the index.
				string[] temp = level.RefId.Split (new char[] {'-'});
				int chapter = int.Parse (temp [1]);
				if (chapter >= maxChapter) {
					maxChapter = chapter;
				}
			}
			FennoDexApplication.Instance.Variables.Add ("maxChapter", maxChapter);
		}

		if(FennoDexApplication.Instance.Variables.ContainsKey("underMark")){
			DungeonController dungeonCtrl = FennoDexApplication.Instance.Variables ["underMark"] as DungeonController;
			// Stops opening dungeons once the layer reaches the highest chapter: with maxChapter
			// 5, a controller at layer 4 sends a request and one at layer 5 does not.
			if (dungeonCtrl.layer < (int)FennoDexApplication.Instance.Variables ["maxChapter"]) {
				HttpRequest req = HttpRequest.createInstance(typeof(MDungeonOperation));
				req.HandleMessage = this.handleHttpMessage;
				MDungeonOperation message = req.RequestData as MDungeonOperation;
				message.OpType = MDungeonOperationConstants.OPEN_NEW_DUMGEON;
				message.CityId = HomeController.getCity().Id_I;
				// The new dungeon's position is the city's current dungeon count, so a city with 3
				// dungeons asks for position 3.
				message.Pos = HomeController.getCity ().DungeonList.Count;
				HttpTransport.Instance.post(req);
				// The indicator stays up until handleHttpMessage hides it.
				UIManager.waiting.show ();
			}else{
			}
		}else{
		}

	}

	/// <summary>
	/// Each part of the reply is applied only when present, so a partial response leaves the other
	/// cached data alone.
	/// </summary>
	private void handleHttpMessage(IRequest req) {
		MDungeonOperation res = MessageUtil.getResponseData(req) as MDungeonOperation;
		if (res.ResDungeon != null) {
			K0Util.instance.updatePlayerData ("DungeonList", res.ResDungeon);
		}
		if (res.ResCity != null) {
			K0Util.instance.updatePlayerData (res.ResCity);
		}
		if( res.ResPlayerProfile != null){
			K0Util.instance.updatePlayerData (res.ResPlayerProfile);
		}
		K0Util.instance.checkMessageExtension(res);
		UIManager.waiting.hide ();
	}
}
