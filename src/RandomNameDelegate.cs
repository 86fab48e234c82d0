/*
 * Fetches a random player name from the server and writes it into the name input, showing the
 * waiting indicator while the request runs.
 */
using System;
using com.message.thrift.city;
using com.model.thrift.game;
using FennoDex.Application;
using FennoDex.Delegate;
using FennoDex.Network.Http;
using FennoDex.Network.Http.Request;
using FennoDex.UI;
using FennoDex.Util;
using LitJson;
using UnityEngine;

public class RandomNameDelegate : UIDelegate
{
    public UIInput playerName;
    private JsonData str;
    public void onClick(GameObject obj)
    {
        if (str == null)
        {
            str = FennoDexApplication.Instance.Config["string"] as JsonData;
        }

        HttpRequest request = HttpRequest.createInstance(typeof(MPlayerNamedOperation));
        request.HandleMessage = handleHttpMessage;
        MPlayerNamedOperation message = request.RequestData as MPlayerNamedOperation;
        DPlayerProfile profile = FennoDexApplication.Instance.Variables["DPlayerProfile"] as DPlayerProfile;
        message.OpType = MPlayerNamedOperationConstants.RANDOM_NAME;
        // The request carries the current player's id, taken from the stored profile.
        message.PlayerId = profile.Id_I;
        HttpTransport.Instance.post(request);
        UIManager.waiting.show();
    }

    private void handleHttpMessage(IRequest req)
    {
        MPlayerNamedOperation response = MessageUtil.getResponseData(req) as MPlayerNamedOperation;
        // The reply holds two parts separated by '-', and each part is looked up in its own string
        // table. For "3-7" the keys are ui.playername1.name.3 and ui.playername2.name.7, and the
        // two resulting strings are joined with no space.
        String[] randomName = response.ResName.Split('-');
        string name1 = JsonUtil.getString("ui.playername1.name." + randomName[0]);
        string name2 = JsonUtil.getString("ui.playername2.name." + randomName[1]);
		playerName.value = name1+name2;
		UIManager.waiting.hide();
    }
}
