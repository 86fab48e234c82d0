/*
 * Fetches the hotel's hero preview list from the server when clicked and then opens the summon
 * preview panel with it. The click records the uiRoot name and posts a PREVIEW_HEROLIST hotel
 * request while showing the waiting indicator. The reply handler pushes a Game.PopUI event for
 * "UIPubHeroSummonPreview" from the Home bundle to HomeRoot. The event carries the preview list
 * and the recorded root name, and the waiting indicator is hidden afterwards.
 */
using com.message.thrift.city;
using com.model.thrift.game;
using FennoDex.Application;
using FennoDex.Delegate;
using FennoDex.Event;
using FennoDex.Network.Http;
using FennoDex.Network.Http.Request;
using FennoDex.UI;
using FennoDex.Util;
using System.Collections.Generic;
using UnityEngine;
public class HeroSummonPreviewDelegate : UIDelegate
{
    public GameObject uiRoot;
    /// <summary>
    /// Captured at click time so the reply handler can pass the opener's name to the preview panel.
    /// </summary>
    private string rootName;
    public void onClick(GameObject obj)
    {
        this.rootName = this.uiRoot.name;
        HttpRequest httpRequest = HttpRequest.createInstance(typeof(MHotelOperation));
        httpRequest.HandleMessage = new RequestCallback(this.handleMessage);
        MHotelOperation mHotelOperation = httpRequest.RequestData as MHotelOperation;
        mHotelOperation.OpType = MHotelOperationConstants.PREVIEW_HEROLIST;
        HttpTransport.Instance.post(httpRequest);
        // Hidden again in handleMessage once the reply arrives.
        UIManager.waiting.show();
    }
    private void handleMessage(IRequest req)
    {
        MHotelOperation mHotelOperation = MessageUtil.getResponseData(req) as MHotelOperation;
        GameObject variable = FennoDexApplication.Instance.Variables["HomeRoot"] as GameObject;
        GameEvent gameEvent = LuaUtil.createGameEvent("Game.PopUI");
        gameEvent.Param.Add("uiName", "UIPubHeroSummonPreview");
        gameEvent.Param.Add("bundleName", "Home");
        Dictionary<string, object> dictionary = new Dictionary<string, object>();
        dictionary.Add("previewList", mHotelOperation.PreviewHeroList);
        dictionary.Add("uiRootName", this.rootName);
        gameEvent.Param.Add("param", dictionary);
        EventManager.Instance.pushEvent(gameEvent, variable);
        UIManager.waiting.hide();
        // Checked after the panel event is pushed and the waiting indicator is hidden.
        K0Util.instance.checkMessageExtension(mHotelOperation);
    }
}
