/*
 * Fetches the announcement list from the server and shows the billboard popup with it, hiding the
 * waiting indicator once the reply is handled.
 */
using UnityEngine;
using FennoDex.Delegate;
using FennoDex.Application;
using com.model.thrift.game;
using System.Collections.Generic;
using com.message.thrift.city;
using FennoDex.Util;
using FennoDex.Network.Http.Request;
using FennoDex.Network.Http;
using FennoDex.UI;
using FennoDex.Event;
using com.model.thrift.@global;
using com.model.bean.game.spec;

public class OpenAnnouncementDelegate : UIDelegate {
	public void onClick(GameObject obj) {
		HttpRequest hrq=HttpRequest.createInstance(typeof(com.message.thrift.login.MAnnouncementList));
		hrq.HandleMessage = handleHttpMessage;
		HttpTransport.Instance.post(hrq);
		UIManager.waiting.show();
	}
	
	private void handleHttpMessage(IRequest req) {
		com.message.thrift.login.MAnnouncementList resData=MessageUtil.getResponseData(req) as com.message.thrift.login.MAnnouncementList;
		List<DAnnouncement> localData = resData.AnnouncementList;
		Dictionary<string,object>.ValueCollection staticData = FennoDexApplication.getAllSpecItem<IAnnouncement>();
		// The billboard opens when the spec holds any announcement or the server list is
		// non-empty. Only the server list is passed as its param, even when it is empty. With
		// neither source present, an empty-notice error is shown instead.
		if ((staticData != null && staticData.Count > 0) || localData.Count > 0) {
			GameEvent event_ = LuaUtil.createGameEvent("Game.PopUI");
			event_.Param.Add("uiName", "UIBillBoard");
			event_.Param.Add("bundleName", "Home");
			event_.Param.Add("param", localData);
			EventManager.Instance.pushEvent(event_, FennoDexApplication.Instance.gameObject);
		} else {
			UIManager.Instance.popErrorDlg("ui.mail.noticeempty");
		}
		UIManager.waiting.hide();
	}
}
