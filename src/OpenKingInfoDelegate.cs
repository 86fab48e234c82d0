/*
 * Fetches the kingdom list from the server when clicked, then opens the king detail panel once the
 * reply arrives. onClick posts an MKingdomOperation of type SORT and shows the waiting indicator.
 * handleHttpMessage then stores the returned kingdom and bag data through K0Util, sorts the
 * kingdom list with comPare, publishes it under the "top100" variable and hides the indicator.
 * Which panel opens depends on UIMainController.Instance.isFriend, and the pop-up event goes to
 * the current scene's root object.
 */
using UnityEngine;
using com.model.bean.game.spec;
using com.model.thrift.game;
using com.message.thrift.city;
using FennoDex.Application;
using FennoDex.Util;
using FennoDex.Network;
using FennoDex.Event;
using FennoDex.UI;
using FennoDex.Network.Http;
using FennoDex.Network.Http.Request;
using FennoDex.Delegate;

public class OpenKingInfoDelegate : UIDelegate
{

    public void onClick(GameObject obj)
    {
        // The request data object is created together with the request, so it is filled in after
        // the handler is attached and before the request is posted.
        HttpRequest req =  HttpRequest.createInstance(typeof(MKingdomOperation));
        req.HandleMessage = handleHttpMessage;
        MKingdomOperation message = req.RequestData as MKingdomOperation;
        message.OpType =  MKingdomOperationConstants.SORT;
        HttpTransport.Instance.post(req);
        // The indicator stays up until handleHttpMessage hides it.
        UIManager.waiting.show();
    }

    private void handleHttpMessage(IRequest req)
    {
        MKingdomOperation message = MessageUtil.getResponseData(req) as MKingdomOperation;
        if (message.ResKingdom != null)
        {
            K0Util.instance.updatePlayerData(message.ResKingdom);
        }
        if (message.ResKingdomList != null)
        {
            
             //按照王国排名排序
            message.ResKingdomList.Sort(comPare);               
            LuaUtil.setValueWithStringKeyToDictionary(FennoDexApplication.Instance.Variables, "top100", message.ResKingdomList);                       
        }
    
        K0Util.instance.updatePlayerData(message.ResBag);
        K0Util.instance.checkMessageExtension(message);
        UIManager.waiting.hide();
     
        

        string current = FennoDexApplication.Instance.Variables["current_scene"] as string;
        // The root is found by appending "Root" to the scene name: a "current_scene" of "Home"
        // gives the key "HomeRoot".
        GameObject currentRoot = FennoDexApplication.Instance.Variables[current + "Root"] as GameObject;

        GameEvent evt = LuaUtil.createGameEvent("Game.PopUI");
      
        // The own-kingdom view opens UIKingDetail-1 from the Global bundle, and the friend view
        // opens UIKingDetail-2 from the Home bundle.
        if (!UIMainController.Instance.isFriend)
        {
            evt.Param.Add("uiName", "UIKingDetail-1");
            evt.Param.Add("bundleName", "Global");
        }
        else if (UIMainController.Instance.isFriend)
        {
            evt.Param.Add("uiName", "UIKingDetail-2");
            evt.Param.Add("bundleName", "Home");
        }
        EventManager.Instance.pushEvent(evt, currentRoot);
    }

    /// <summary>
    /// Sorts in ascending order of DungeonRanking: for rankings 3 and 1 it returns 1, so the
    /// kingdom ranked 1 comes first; equal rankings return 0.
    /// </summary>
    private int comPare(DKingdom left, DKingdom right)
    {
        if (left.DungeonRanking > right.DungeonRanking)
        {
            return 1;
        }
        if (left.DungeonRanking < right.DungeonRanking)
        {
            return -1;
        }
        return  0;
    }
}
