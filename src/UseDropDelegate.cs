/*
 * Uses a bag item by asking the server to apply its effect to the player profile, then refreshes
 * the main UI resources from the returned profile. Only the item with RefId "prop-8" maps to an
 * operation, GIVE_POWER. Any other item, or an empty slot, returns before anything is posted.
 */
using UnityEngine;
using FennoDex.Network.Http;
using FennoDex.Application;
using FennoDex.UI;
using FennoDex.Util;
using com.model.thrift.game;
using FennoDex.Event;
using com.message.thrift.city;
using LitJson;
using com.fennodex.framework.message.common;
using FennoDex.Network.Http.Request;

public class UseDropDelegate : FennoDex.Delegate.UIDelegate
{

    public GameObject uiRoot;
    public void onClick(GameObject obj)
    {
        UIBackItemController itemCtrl = uiRoot.GetComponent<UIBackItemController>();
        if (itemCtrl.ItemData == null)
        {
            return;
        }
		DPlayerProfile profile=FennoDexApplication.Instance.Variables["DPlayerProfile"] as DPlayerProfile;
        //向服务器发送请求
        HttpRequest request = HttpRequest.createInstance(typeof(MPlayerProfileOperation));
        request.HandleMessage = handleHttpMessage;
		MPlayerProfileOperation rdata=request.RequestData as MPlayerProfileOperation;

        DProp prop = itemCtrl.ItemData as DProp;
        // Other props are ignored here, so the waiting indicator is shown only when a request is
        // actually posted.
        if (prop.RefId == "prop-8")
        {
            rdata.OpType = MPlayerProfileOperationConstants.GIVE_POWER;
        }else{
            return;
        }
		rdata.PlayerId = profile.Id_I;
        
        
        HttpTransport.Instance.post(request);
        UIManager.waiting.show();
    }

    /// <summary>
    /// 处理消息
    /// </summary>
    /// <param name="req"></param>
    private void handleHttpMessage(IRequest req)
    {

        MPlayerProfileOperation responseData = MessageUtil.getResponseData(req) as MPlayerProfileOperation;

        // The returned profile is merged into the cache and also handed to the main controller
        // before updateRes redraws the resource labels.
        K0Util.instance.updatePlayerData(responseData.PlayerProfile);

        UIMainController mainCtrl = UIMainController.Instance;

        mainCtrl.playerProfileData = responseData.PlayerProfile;
        mainCtrl.updateRes();

        //再去刷新
        
        K0Util.instance.checkMessageExtension(responseData);
        UIManager.waiting.hide();
        
    }
}
