/*
 * Sends a task operation request for the task shown by the clicked icon, then applies the server
 * reply to the cached player data and the main UI. onClick reads the task, city, bag and current
 * player level from the application's shared variables. It picks the operation from the task
 * state, posts the request and shows the waiting indicator. handleHttpMessage merges award item
 * lists only for collected tasks and refreshes the profile and bag data. It triggers the level-up
 * display when the level rose above the saved one, refreshes the main UI and hides the waiting
 * indicator.
 */
using FennoDex.UI;
using FennoDex.Delegate;
using FennoDex.Network.Http;
using FennoDex.Application;
using com.message.thrift.global;
using com.model.thrift.game;
using FennoDex.Network.Http.Request;
using FennoDex.Util;

/// <summary>
/// 任务内领取奖励Delegate
/// </summary>
public class CompleteTask : UIDelegate
{

   public UnityEngine.GameObject uiRoot;
   private UITaskIconController taskIconCtrl;

   private UIMainController mainCtrl;
   
   /// <summary>
   /// 等级刷新成功时，故存储改变前的等级用于更新相关buff
   /// </summary>
   private int preLevel;

   public void onClick(UnityEngine.GameObject obj)
   {
       // The clicked icon's controller is cached so the response handler can read the same task
       // state and award list.
       taskIconCtrl = uiRoot.GetComponent<UITaskIconController>();
       UnityEngine.GameObject go = FennoDexApplication.Instance.Variables["HomeRoot"] as UnityEngine.GameObject;
       HomeController hCtrl = go.GetComponent<HomeController>();
       mainCtrl = hCtrl.mainUIObject.GetComponent<UIMainController>();
       DCity city = FennoDexApplication.Instance.Variables["DCity"] as DCity;

       DPlayerProfile playerData = FennoDexApplication.Instance.Variables["DPlayerProfile"] as DPlayerProfile;
       // Read before the request so the handler can compare it with the level in the returned
       // profile.
       preLevel = playerData.Level_K;
       
       DTask task = taskIconCtrl.taskData;

       HttpRequest req = HttpRequest.createInstance(typeof(MTaskOperation));
       req.HandleMessage = handleHttpMessage;
       MTaskOperation mes = req.RequestData as MTaskOperation;

       // 1.设置操作
       if (task.State == 1)
       {
           // State 1 maps to accept, 2 to update and 3 to collect; any other state leaves OpType
           // at its default and the request is still sent.
           mes.OpType = MTaskOperationConstants.ACCEPT;
       }
       else if (task.State == 2)
       {
           mes.OpType = MTaskOperationConstants.UPDATE;
       }
       else if (task.State == 3)
       {
           mes.OpType = MTaskOperationConstants.COLLECT;
       }
       mes.CityId = city.Id_I;
       mes.TaskId = task.Id_I;
       DBag bagData = FennoDexApplication.Instance.Variables["DBag"] as DBag;
       mes.BagId = bagData.Id_I;
       // The reply arrives in handleHttpMessage, which hides the waiting indicator shown next only
       // after all updates are done.
       HttpTransport.Instance.post(req);
       UIManager.waiting.show();
       
   }



   /// <summary>
   /// 响应
   /// </summary>
   /// <param name="req"></param>
   private void handleHttpMessage(IRequest req)
   {
       MTaskOperation mes = MessageUtil.getResponseData(req) as MTaskOperation;

       // 当为领取任务奖励后，更新玩家相关信息
       if (taskIconCtrl.taskData.State == 3 && mes.Award != null)
       {
           K0Util.instance.updatePlayerDataList("HeroBagList", mes.Award.BagHeroList);
           K0Util.instance.updatePlayerDataList("HeroChipList", mes.Award.HeroChipList);
           K0Util.instance.updatePlayerDataList("EquipList", mes.Award.EquipList);
           K0Util.instance.updatePlayerDataList("EquipChipList", mes.Award.EquipChipList);
           K0Util.instance.updatePlayerDataList("GemList", mes.Award.GemList);
           K0Util.instance.updatePlayerDataList("MedicaList", mes.Award.MedicaList);
           K0Util.instance.updatePlayerDataList("PropList", mes.Award.PropList);
           K0Util.instance.updatePlayerDataList("FoodList", mes.Award.FoodList);
       }
       if (mes.Award != null)
       {

           if (mes.Award.PlayerProfile != null)
           {
               K0Util.instance.updatePlayerData(mes.Award.PlayerProfile);
               mainCtrl.updateTaskCount(mes.Award.PlayerProfile);
               // 如果设QM5211所有先判断等级是否改变，后设置羁绊label，当等级刷新后，需更新单元羁绊buff预设
               if (mes.Award.PlayerProfile.Level_K > preLevel)
               {
                   // For example, a saved level of 5 and a returned level of 6 calls the level-up
                   // display with 5.
                   UIMainController.Instance.setUIKingdomLevelUp(preLevel);
               }
           }
           if (mes.Award.BagProfile != null)
           {
               K0Util.instance.updatePlayerData(mes.Award.BagProfile);
           }
       }
       else if (mes.PlayerProfile != null)
       {
           // Without an award, the reply's top-level profile is applied instead, with the same
           // level comparison.
           K0Util.instance.updatePlayerData(mes.PlayerProfile);
           mainCtrl.updateTaskCount(mes.PlayerProfile);
           // 如果设QM5211所有先判断等级是否改变，后设置羁绊label，当等级刷新后，需更新单元羁绊buff预设
           if (mes.PlayerProfile.Level_K > preLevel)
           {
               UIMainController.Instance.setUIKingdomLevelUp(preLevel);
           }
       }

       mainCtrl.SetGoldAndDiamondAndFriend();
       mainCtrl.updateRes();
       K0Util.instance.checkMessageExtension(mes);

       // Reports the icon's configured award list with an argument of 1; this runs whether or not
       // an award came back.
       LuaUtil.collectAward(taskIconCtrl.taskInfo.AwardList, 1);        // 奖励物品获取统计
       UIManager.waiting.hide();

   }
 
}
