/*
 * Handles a click on a hero-summon item. Items named "1" to "3" ask the server to adjust the state
 * of the matching timed recruit, and the reply decides whether the extraction screen opens; any
 * other item opens it at once. Both paths store an "isTime" flag in the shared Variables, then
 * raise a Game.PopUI event on the HomeRoot object with the item controller as the screen's
 * parameter.
 */
using System;
using com.message.thrift.city;
using com.model.thrift.game;
using FennoDex.Application;
using FennoDex.Delegate;
using FennoDex.Event;
using FennoDex.Network.Http;
using FennoDex.Network.Http.Request;
using FennoDex.UI;
using FennoDex.Util;
using UnityEngine;

public class PubHeroSummonInDelegate : UIDelegate
{
    public UIPubHeroSummonItemController root;

    public void onClick(GameObject obj)
    {
        HttpRequest request = HttpRequest.createInstance(typeof(MTimeRecruitOperation));
        request.HandleMessage = handleMessage;
        MTimeRecruitOperation message = request.RequestData as MTimeRecruitOperation;
        // All branches share this ADJUST_STATE request, but only the three named branches post it;
        // for example, an item named "2" sends TimeRecruitName "activity-2" with AcType 1.
        message.OpType = MTimeRecruitOperationConstants.ADJUST_STATE;

        if (root.name.Equals("1"))
        {
            message.TimeRecruitName = "activity-1";
            message.AcType = 1;
            HttpTransport.Instance.post(request);
        }
        else if (root.name.Equals("2"))
        {
            message.TimeRecruitName = "activity-2";
            message.AcType = 1;
            HttpTransport.Instance.post(request);
        }
        else if (root.name.Equals("3"))
        {
            message.TimeRecruitName = "activity-3";
            message.AcType = 1;
            HttpTransport.Instance.post(request);
        }
        else
        {
            // No server call on this path: isTime is set to false and the screen opens straight
            // away.
            LuaUtil.setValueWithStringKeyToDictionary(FennoDexApplication.Instance.Variables, "isTime", false);
            
            GameObject parent = FennoDexApplication.Instance.Variables["HomeRoot"] as GameObject;
            GameEvent eventSwitch = LuaUtil.createGameEvent("Game.PopUI");
            eventSwitch.Param.Add("uiName", "UIPubHeroExtraction");
            eventSwitch.Param.Add("bundleName", "Home");
            eventSwitch.Param.Add("param", root);
            EventManager.Instance.pushEvent(eventSwitch, parent);
        }
    }

    private void handleMessage(IRequest req)
    {
        MTimeRecruitOperation response = MessageUtil.getResponseData(req) as MTimeRecruitOperation;
        // Only a returned state of 1 opens the screen, with isTime set to true; any other state
        // opens nothing, though message extensions are still checked below.
        if (response.TimeRecruit.State == 1)
        {
            LuaUtil.setValueWithStringKeyToDictionary(FennoDexApplication.Instance.Variables, "isTime", true);
            
            GameObject parent = FennoDexApplication.Instance.Variables["HomeRoot"] as GameObject;
            GameEvent eventSwitch = LuaUtil.createGameEvent("Game.PopUI");
            eventSwitch.Param.Add("uiName", "UIPubHeroExtraction");
            eventSwitch.Param.Add("bundleName", "Home");
            eventSwitch.Param.Add("param", root);
            EventManager.Instance.pushEvent(eventSwitch, parent);
        }
        
        K0Util.instance.checkMessageExtension(response);
    }
}
