/*
 * Loads a friend's city and switches to the Home scene to show it. onClick stores the friend id in
 * the application variables and posts an MCityOperation GET_INFO request. handleMessage saves the
 * friend's profile, city, kingdom, food city and building, dungeon and hero lists under keys with
 * an F- prefix. It then puts the main UI into friend mode and switches scene.
 */
using UnityEngine;
using FennoDex.Network.Http.Request;
using FennoDex.Network.Http;
using FennoDex.Application;
using LitJson;
using FennoDex.UI;
using FennoDex.Action;
using FennoDex;
using FennoDex.Util;
using FennoDex.Event;
using com.message.thrift.city;
using com.model.bean.game.spec;
using com.model.thrift.game;
using FennoDex.Delegate;


public class VisitFriendDelegate : UIDelegate
{
	private string friendId;

	public UIFriendInfoController friendInfoCtrl;
	public void onClick (GameObject obj)
	{
		
		friendId = friendInfoCtrl.friendData.Id_I;
		
		LuaUtil.setValueWithStringKeyToDictionary (FennoDexApplication.Instance.Variables, "friendId", friendId);
		HttpRequest req = HttpRequest.createInstance (typeof(MCityOperation));
		req.HandleMessage = new RequestCallback(handleMessage);
		
		MCityOperation mc = req.RequestData as MCityOperation;
		mc.OpType = MCityOperationConstants.GET_INFO;
		mc.Id = friendId;
				
		HttpTransport.Instance.post (req);
		
		UIManager.waiting.show();


	}
	
	
	private void handleMessage (IRequest req)
	{
		object obj = MessageUtil.getResponseData (req);
		
		MCityOperation mplayer = obj as MCityOperation;
		// With no city in the reply the method hides the waiting overlay and returns early.
		if (mplayer.ResCity == null) {
			UIManager.waiting.hide ();
			return;
		}
		// This code leaves the player's own DPlayerProfile and DCity under their usual keys and
		// stores the friend's data under separate F- keys.
		FennoDexApplication.Instance.Variables ["isFriendHome"] = true;
		UIManager.Instance.popFriendUI ();
		DPlayerProfile dPlayerProfile = FennoDexApplication.Instance.Variables ["DPlayerProfile"] as DPlayerProfile;
		DCity dCity = FennoDexApplication.Instance.Variables ["DCity"] as DCity;
		FennoDexApplication.Instance.Variables ["F-DPlayerProfile"] = mplayer.ResPlayerProfile;
		FennoDexApplication.Instance.Variables ["F-DCity"] = mplayer.ResCity;

		
		K0Util.instance.updatePlayerDataList ("F-BuildingList",mplayer.ResBuildingList);
		K0Util.instance.updatePlayerDataList ("F-DungeonList",mplayer.ResDungeonList);
		K0Util.instance.updatePlayerDataList ("F-HeroList",mplayer.ResHeroList);
		FennoDexApplication.Instance.Variables ["F-DKingdom"] = mplayer.ResKingdom;
		FennoDexApplication.Instance.Variables ["F-FoodCity"] = mplayer.FoodCity;
		if (mplayer.HaveBoxDungeonLayer != null) {
			LuaUtil.setValueWithStringKeyToDictionary (FennoDexApplication.Instance.Variables, "haveBoxDungeonLayer", mplayer.HaveBoxDungeonLayer);//保存宝箱层数
		}
		int i = 0;
		// Counts the friend's dungeons whose State is 4.
		foreach (DDungeon dungeion in mplayer.ResDungeonList) {
			if (dungeion.State == 4) {
				i ++;
			}
		}
		
		// While the player's DungeonTaskNum is below 5, a layer from 1 to that count is picked at
		// random, because the int overload of Random.Range excludes its maximum. With 3 such
		// dungeons the layer is 1, 2 or 3, and with none it is 1.
		if (dPlayerProfile.DungeonTaskNum < 5) {
			float a = UnityEngine.Random.Range (1, i+1);
			LuaUtil.setValueWithStringKeyToDictionary (FennoDexApplication.Instance.Variables, "DungeonTaskLayer", (int)a);
		}
		if (friendInfoCtrl.rootCtrl != null) {
			friendInfoCtrl.rootCtrl.baoxiang.SetActive (false);
		}
		
		UIMainController.Instance.isFriend = true;
		UIMainController.Instance.leftBottom.SetActive (false);
		UIMainController.Instance.back.SetActive (true);
		UIMainController.Instance.playerProfileData = mplayer.ResPlayerProfile;
		UIMainController.Instance.updateRes ();
		
		GameObject homeRoot = FennoDexApplication.Instance.Variables ["HomeRoot"] as GameObject;
		
		// The home action processor is paused and popUI(1, false) runs before the scene switch.
		// The waiting overlay is hidden only after the Game.SwitchScene event has been executed.
		ActionProcessor actionProcessor = homeRoot.GetComponent<ActionProcessor> ();
		actionProcessor.pause ();
		UIManager.Instance.popUI (1, false);
		GameEvent evt = LuaUtil.createGameEvent ("Game.SwitchScene");
		evt.Param.Add ("sceneName", "Home");
		EventManager.Instance.pushEventAndExcute (evt, FennoDexApplication.Instance.gameObject);		
		UIManager.waiting.hide ();
		
		
		
	}
}
