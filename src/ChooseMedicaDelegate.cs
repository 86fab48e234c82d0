/*
 * Handles a click on a bag potion. When the root controller has no name, it posts a use request,
 * but only for potions whose spec Type is 7. When the root is named yaoshui1 or yaoshui2, it
 * stores the item under medica1 or medica2 in the shared variables and closes one screen. The use
 * reply updates the player, then either updates or removes the potion's MedicaList entry.
 */
using System;
using FennoDex.Application;
using FennoDex.Delegate;
using FennoDex.Event;
using FennoDex.Network.Http;
using FennoDex.Network.Http.Request;
using FennoDex.UI;
using FennoDex.Util;
using UnityEngine;
using com.message.thrift.city;
using com.model.bean.game.spec;
using com.model.thrift.game;
public class ChooseMedicaDelegate : UIDelegate
{
	public UIBackItemController uiRootCtrl;

    public void onClick(GameObject obj)
	{
        // With no item bound there is nothing to use or store.
        if (uiRootCtrl.ItemData == null)
        {
            return;
        }

        if (uiRootCtrl.name==null)
        {
            //发送使用药水消息
            DMedica dmedea = uiRootCtrl.ItemData as DMedica;
            IMedica idmedica= FennoDexApplication.getSpecItem<IMedica>(dmedea.RefId);
            // Any other spec Type returns without a request, so the waiting indicator is never
            // shown.
            if(idmedica.Type==7)
            {
                DBag bag = FennoDexApplication.Instance.Variables["DBag"] as DBag;

                HttpRequest req = HttpRequest.createInstance(typeof(MMedicaOperation)); // 创建请求，参数是请求类
                req.HandleMessage = new RequestCallback(handleHttpMessage); // 指定回调
                MMedicaOperation data = req.RequestData as MMedicaOperation; // 获取输出数据结构
                data.OpType = MMedicaOperationConstants.USE_MEDICA;// 设置操作类型
                data.MedicaId = dmedea.Id_I; // 药方id
                data.BagId = bag.Id_I; // 背包id
                HttpTransport.Instance.post(req);// 发送请求

                UIManager.waiting.show();
            }
            else
            {
                return;
            }

        }
        else
        if (uiRootCtrl.name.Equals("yaoshui1"))
        {
            LuaUtil.setValueWithStringKeyToDictionary(FennoDexApplication.Instance.Variables, "medica1", uiRootCtrl.ItemData);
            UIManager.Instance.popUI(1);
        }
        else
        if (uiRootCtrl.name.Equals("yaoshui2"))
        {
            LuaUtil.setValueWithStringKeyToDictionary(FennoDexApplication.Instance.Variables, "medica2", uiRootCtrl.ItemData);
            UIManager.Instance.popUI(1);
        }
	}

    private void handleHttpMessage(IRequest req)
    {
        MMedicaOperation message = MessageUtil.getResponseData(req) as MMedicaOperation;
        // 更新玩家数据
        K0Util.instance.updatePlayerData(message.ResPlayer);



        // A null ResMedica means the last potion of this entry was used up, so the used item is
        // passed to removePlayerData.
        if (message.ResMedica != null)
        {
            // Removal passes uiRootCtrl.ItemData, so the controller must still hold the used
            // potion when the reply arrives.
            K0Util.instance.updatePlayerData("MedicaList", message.ResMedica);
        }
        else
        {
            K0Util.instance.removePlayerData("MedicaList", uiRootCtrl.ItemData);
        }
        // Hides the indicator shown after the use request was posted.
        UIManager.waiting.hide();
        

        K0Util.instance.checkMessageExtension(message);
    }
}
