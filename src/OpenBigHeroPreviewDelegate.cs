/*
 * Fetches a hero preview list from the server and shows it in a popup. onClick records the name of
 * uiRoot, posts an MHotelOperation with OpType PREVIEW_HEROLIST and shows the waiting indicator.
 * handleMessage puts the response's PreviewHeroList into a param dictionary under "previewList".
 * It then pushes a Game.PopUI event for "UIDabaojian-1" from the Global bundle onto the
 * application object.
 */
using System.Collections.Generic;
using com.message.thrift.city;
using com.model.thrift.game;
using FennoDex.Application;
using FennoDex.Event;
using FennoDex.Network.Http;
using FennoDex.Network.Http.Request;
using FennoDex.Util;

public class OpenBigHeroPreviewDelegate : FennoDex.Delegate.UIDelegate
{
    public UnityEngine.GameObject uiRoot;
    string rootName;
    public void onClick(UnityEngine.GameObject obj)
    {
        rootName = uiRoot.name;
        HttpRequest request = HttpRequest.createInstance(typeof(MHotelOperation));
        request.HandleMessage = new RequestCallback(handleMessage);
        MHotelOperation req = request.RequestData as MHotelOperation;
        req.OpType = MHotelOperationConstants.PREVIEW_HEROLIST;
        HttpTransport.Instance.post(request);
        FennoDex.UI.UIManager.waiting.show();
    }

    void handleMessage(IRequest req)
    {         
        MHotelOperation resp = MessageUtil.getResponseData(req) as MHotelOperation;
        GameEvent ev = LuaUtil.createGameEvent("Game.PopUI");
        ev.Param.Add("uiName", "UIDabaojian-1");
        ev.Param.Add("bundleName", "Global");
        Dictionary<string, object> param = new Dictionary<string, object>();
        param.Add("previewList", resp.PreviewHeroList);
        ev.Param.Add("param", param);
        // The waiting indicator is hidden and the response is checked before the popup event is
        // pushed.
        FennoDex.UI.UIManager.waiting.hide();
        K0Util.instance.checkMessageExtension(resp);
        EventManager.Instance.pushEvent(ev, FennoDexApplication.Instance.gameObject);
    }
}
