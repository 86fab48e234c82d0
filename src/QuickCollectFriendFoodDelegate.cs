/*
 * Asks the server to collect friend food for the player and shows the waiting indicator until the
 * reply arrives. It then merges the returned heroes and food city into player data and tells the
 * player whether any food was gained.
 */
using com.message.thrift.city;
using com.model.thrift.game;
using FennoDex.Delegate;
using FennoDex.Network.Http;
using FennoDex.Network.Http.Request;
using FennoDex.UI;
using FennoDex.Util;
using UnityEngine;

public class QuickCollectFriendFoodDelegate : UIDelegate
{
    public void onClick(GameObject obj)
    {
        HttpRequest request = HttpRequest.createInstance(typeof(MFoodCityOperation));
        request.HandleMessage = handleHttpMessage1;
        MFoodCityOperation message = request.RequestData as MFoodCityOperation;
        message.OpType = MFoodCityOperationConstants.SELF_GET_FRIENDFOOD;
        HttpTransport.Instance.post(request);
        UIManager.waiting.show();
    }

    private void handleHttpMessage1(IRequest req)
    {
        MFoodCityOperation msg = MessageUtil.getResponseData(req) as MFoodCityOperation;
        if (msg.ResHeroList != null && msg.ResHeroList.Count > 0)
        {
            foreach (DHero hero in msg.ResHeroList)
            {
                if (hero != null)
                {
                    // A hero with no HomeId is moved out of HeroList into HeroBagList, while one
                    // with a HomeId is updated in place in HeroList; null entries are skipped.
                    if (string.IsNullOrEmpty(hero.HomeId))
                    {
                        K0Util.instance.removePlayerData("HeroList", hero);
                        K0Util.instance.updatePlayerData("HeroBagList", hero);
                    }
                    else
                    {
                        K0Util.instance.updatePlayerData("HeroList", hero);
                    }
                }
            }
        }

        K0Util.instance.updatePlayerData(msg.ResFoodCity);
        K0Util.instance.checkMessageExtension(msg);
        UIManager.waiting.hide();

        // The message depends only on ResFoodNum: above zero means food was gained, and zero or
        // less shows the nothing-to-collect message.
        if (msg.ResFoodNum > 0)
        {
            UIManager.Instance.popErrorDlg("ui.food.friendfood.getfriendfood");
        }
        else
        {
            UIManager.Instance.popErrorDlg("ui.food.friendfood.nofriendfood");
        }
    }
}
