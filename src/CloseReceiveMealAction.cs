/*
 * Closes the receive-meal panel when its timer fires and asks the server for an ADD_BAG_NUM bag
 * operation. handleInvoke lets the base class finish first, hides the panel if one is assigned,
 * then posts the request. handleHttpMessage merges whichever of bag, food list, prop list and
 * profile come back into player data, and refreshes resources when the profile is present.
 */
using UnityEngine;
using FennoDex.Event;
using FennoDex.Action;
using FennoDex.UI;
using FennoDex.Util;
using com.model.thrift.game;
using System.Collections.Generic;
using com.message.thrift.city;
using FennoDex.Network.Http.Request;
using FennoDex.Network.Http;
using com.model.thrift;

public class CloseReceiveMealAction : TimingAction
{
    public GameObject receiveMeal;

    private List<DFood> nowFoodList = new List<DFood>();
    private List<DProp> nowPropList = new List<DProp>();

    public override void execute(IEvent e)
    {
        base.execute(e);   
    }
	
	//调父类完成操作，子类实现逻辑
	protected override void handleInvoke(){
		base.handleInvoke();
           
        if (receiveMeal != null)
        {
            receiveMeal.gameObject.SetActive(false);
        }

        // The request carries only the operation type; no city or item id is set.
        HttpRequest request = HttpRequest.createInstance(typeof(MBagOperation));
        request.HandleMessage = handleHttpMessage;
        MBagOperation reqData = request.RequestData as MBagOperation;
        reqData.OpType = MBagOperationConstants.ADD_BAG_NUM;
        HttpTransport.Instance.post(request);
	}
	

    

    private void handleHttpMessage(IRequest req)
    {
        MBagOperation response = MessageUtil.getResponseData(req) as MBagOperation;
        if (response.ResBag != null)
        {
            K0Util.instance.updatePlayerData(response.ResBag);
        }
        if (response.ResFoodList != null)
        {
            K0Util.instance.updatePlayerDataList("FoodList", response.ResFoodList);
        }
        if (response.ResPropList != null)
        {
            K0Util.instance.updatePlayerDataList("PropList", response.ResPropList); 
         }
        // The profile is checked last, so updateRes runs after the bag, food and prop data are
        // already merged.
        if (response.PlayerProfile != null)
        {
            K0Util.instance.updatePlayerData(response.PlayerProfile);
            UIMainController.Instance.updateRes();
        }
    }
}
