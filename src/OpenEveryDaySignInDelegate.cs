/*
 * Requests the daily sign-in state from the server and shows the sign-in reward popup with it.
 * onClick posts an MEveryDaySignInOperation with OpType MAX_DAY and shows the waiting indicator.
 * handleHttpMessage copies MaxDay, SignInDay and SignInMonth from the response, runs
 * checkMessageExtension and hides the indicator. It then pops "UISignInReward" from the Home
 * bundle onto the current scene's root.
 */
using System.Collections.Generic;
using FennoDex.Event;
using FennoDex.Util;
using com.model.thrift.game;
using com.model.bean.game.spec;
using FennoDex.Application;
using FennoDex.Network.Http;
using FennoDex.Network.Http.Request;
using FennoDex.UI;
using com.message.thrift.city;

public class OpenEveryDaySignInDelegate : FennoDex.Delegate.UIDelegate
{
    public void onClick(UnityEngine.GameObject obj)
    {
        HttpRequest request = HttpRequest.createInstance(typeof(MEveryDaySignInOperation));
        request.HandleMessage = new RequestCallback(handleHttpMessage);
        MEveryDaySignInOperation req = request.RequestData as MEveryDaySignInOperation;
        req.OpType = MEveryDaySignInOperationConstants.MAX_DAY;
        HttpTransport.Instance.post(request);
        FennoDex.UI.UIManager.waiting.show();
    }

    void handleHttpMessage(IRequest req)
    {
        MEveryDaySignInOperation resp = MessageUtil.getResponseData(req) as MEveryDaySignInOperation;
        // The three values go to the popup as ints under "maxDay", "signInDay" and "signInMonth".
        int maxDay = resp.MaxDay;
        int signInDay = resp.SignInDay;
        int signInMonth = resp.SignInMonth;
        K0Util.instance.checkMessageExtension(resp);
        FennoDex.UI.UIManager.waiting.hide();

        string scene = FennoDexApplication.Instance.Variables["current_scene"] as string;
        // The root is found by appending "Root" to the scene name, so scene "Home" resolves the
        // "HomeRoot" variable.
        UnityEngine.GameObject root = FennoDexApplication.Instance.Variables[scene + "Root"] as UnityEngine.GameObject;

        GameEvent ev = LuaUtil.createGameEvent("Game.PopUI");
        ev.Param.Add("uiName", "UISignInReward");
        ev.Param.Add("bundleName", "Home");
        Dictionary<string, object> param = new Dictionary<string, object>();
        param.Add("maxDay", maxDay);
        param.Add("signInDay", signInDay);
        param.Add("signInMonth", signInMonth);
        ev.Param.Add("param", param);
        EventManager.Instance.pushEvent(ev, root);
    }
}
