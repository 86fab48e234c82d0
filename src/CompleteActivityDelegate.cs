/*
 * Collects the reward of an activity task from the server, then refreshes player data and the UI
 * from the reply. onClick finds the task through whichever activity item controller taskItem
 * carries and checks that the task may be collected. It then saves the player's current level,
 * posts a COLLECT operation and shows the waiting indicator. handleHttpMessage is set as the
 * request's handler: it stores the award lists and profiles, compares the new level with the saved
 * one, marks the item as received, refreshes the activity mark icon and hides the indicator. The
 * handler reads the fields that onClick sets, so onClick must run first.
 */
using System;
using com.model.thrift.game;
using FennoDex.Delegate;
using FennoDex.Network.Http;
using FennoDex.Network.Http.Request;
using FennoDex.UI;
using com.message.thrift.city;
using FennoDex.Util;
using FennoDex.Application;
using com.message.thrift.global;
using com.model.bean.game.spec;
using UnityEngine;

public class CompleteActivityDelegate : UIDelegate
{
    /// <summary>
    /// Object whose vertical or horizontal activity item controller supplies the task; it is read
    /// again on each click.
    /// </summary>
    public GameObject taskItem;

    private UIActivityVerticaltemControllercs taskVertical;

    private UIActivityHorizontalItemControllercs taskHortical;

    private UIMainController mainCtrl;

    /// <summary>
    /// Player level saved before the request, so the handler can tell whether the reward raised it.
    /// For example, preLevel 5 and a returned Level_K of 6 calls the level-up display with 5.
    /// </summary>
    private int preLevel;

    public void onClick(GameObject obj)
    {
        taskVertical = taskItem.GetComponent<UIActivityVerticaltemControllercs>();
        taskHortical = taskItem.GetComponent<UIActivityHorizontalItemControllercs>();
        GameObject homeRootObj = FennoDexApplication.Instance.Variables["HomeRoot"] as GameObject;
        HomeController homeCtrl = homeRootObj.GetComponent<HomeController>();
        mainCtrl = homeCtrl.mainUIObject.GetComponent<UIMainController>();
        DCity cityData = FennoDexApplication.Instance.Variables["DCity"] as DCity;
        DPlayerProfile playerProfile = FennoDexApplication.Instance.Variables["DPlayerProfile"] as DPlayerProfile;
        this.preLevel = playerProfile.Level_K;
        DTask curTask = null;
        if (taskVertical != null) {
            curTask = taskVertical.taskData;
        }
        // When both controllers are present, the horizontal one's task wins because it is assigned
        // last.
        if (taskHortical != null) {
            curTask = taskHortical.taskData;
        }
        HttpRequest req = HttpRequest.createInstance(typeof(MTaskOperation));
        req.HandleMessage = handleHttpMessage;
        MTaskOperation taskMessage = req.RequestData as MTaskOperation;
        ITask taskSpec = FennoDexApplication.getSpecItem<ITask>(curTask.RefId);
        // Collection is allowed when the task state is 3, or when its spec has type 7 and the
        // first condition parameter "7". Any other task shows an error dialog and sends nothing.
        if (curTask.State == 3 
            || (taskSpec.Type == 7 && taskSpec.ConditionParam[0] == "7"))
        {
            taskMessage.OpType = MTaskOperationConstants.COLLECT;
        }
        else
        {
            UIManager.Instance.popErrorDlg("ui.error.coollect.task");
            return;
        }
        taskMessage.CityId = cityData.Id_I;
        taskMessage.TaskId = curTask.Id_I;

        DBag bag = FennoDexApplication.Instance.Variables["DBag"] as DBag;
        taskMessage.BagId = bag.Id_I;

        HttpTransport.Instance.post(req);

        // The waiting indicator shown here is hidden at the end of handleHttpMessage.
        UIManager.waiting.show();
    }

    private void handleHttpMessage(IRequest req)
    {
        MTaskOperation taskMessage = MessageUtil.getResponseData(req) as MTaskOperation;
        DTask task = taskMessage.Task;

        // Item lists are stored only when the returned task state is 4 and an award is present.
        if (task.State == 4 && taskMessage.Award != null)
        {
            K0Util.instance.updatePlayerDataList("HeroBagList", taskMessage.Award.BagHeroList);
            K0Util.instance.updatePlayerDataList("HeroChipList", taskMessage.Award.HeroChipList);
            K0Util.instance.updatePlayerDataList("EquipList", taskMessage.Award.EquipList);
            K0Util.instance.updatePlayerDataList("EquipChipList", taskMessage.Award.EquipChipList);
            K0Util.instance.updatePlayerDataList("GemList", taskMessage.Award.GemList);
            K0Util.instance.updatePlayerDataList("MedicaList", taskMessage.Award.MedicaList);
            K0Util.instance.updatePlayerDataList("PropList", taskMessage.Award.PropList);
            K0Util.instance.updatePlayerDataList("FoodList", taskMessage.Award.FoodList);
        }
        // The award's profile is used when there is an award; the top-level PlayerProfile drives
        // the level check only when there is none.
        if (taskMessage.Award != null)
        {
            if (taskMessage.Award.PlayerProfile != null)
            {
                K0Util.instance.updatePlayerData(taskMessage.Award.PlayerProfile);
                mainCtrl.updateTaskCount(taskMessage.Award.PlayerProfile);
                if (taskMessage.Award.PlayerProfile.Level_K > preLevel)
                {
                    UIMainController.Instance.setUIKingdomLevelUp(preLevel);
                }
            }
            if (taskMessage.Award.BagProfile != null)
            {
                K0Util.instance.updatePlayerData(taskMessage.Award.BagProfile);
            }
        }
        else if (taskMessage.PlayerProfile != null)
        {
            K0Util.instance.updatePlayerData(taskMessage.PlayerProfile);
            mainCtrl.updateTaskCount(taskMessage.PlayerProfile);
            if (taskMessage.PlayerProfile.Level_K > preLevel)
            {
                UIMainController.Instance.setUIKingdomLevelUp(preLevel);
            }
        }
        // The top-level profile is applied here whatever the branches above did, without a second
        // level check.
        if (taskMessage.PlayerProfile != null)
        {
            K0Util.instance.updatePlayerData(taskMessage.PlayerProfile);
            mainCtrl.updateTaskCount(taskMessage.PlayerProfile);
        }

        mainCtrl.SetGoldAndDiamondAndFriend();
        mainCtrl.updateRes();
        // The spec is looked up from the task returned by the server, and its award list goes to
        // LuaUtil.collectAward only when the lookup finds it.
        ITask taskSpec = FennoDexApplication.getSpecItem<ITask>(task.RefId);

        if(taskVertical != null)
        {
            taskVertical.taskData = task;
            taskVertical.setReceived();
        }
        if(taskHortical != null)
        {
            taskHortical.taskData = task;
            taskHortical.setReceived();
        }

        // The activyCtrl key may hold either the regular or the holiday activity controller. The
        // as-casts select whichever type it is, and neither is refreshed if the key holds
        // something else.
        UIActivityController activyCtrl = FennoDexApplication.Instance.Variables["activyCtrl"] as UIActivityController;

        if (activyCtrl != null)
        {
            activyCtrl.updateMarkIcon();
        }
        else
        {
            UIHolidayActivityController holidayActivityCtrl = FennoDexApplication.Instance.Variables["activyCtrl"] as UIHolidayActivityController;
            if (holidayActivityCtrl != null)
            {
                holidayActivityCtrl.updateMarkIcon();
            }
        }


        if (taskSpec != null) {
            LuaUtil.collectAward(taskSpec.AwardList,1);
        }
        K0Util.instance.checkMessageExtension(taskMessage);
        UIManager.waiting.hide();
    }
}
