/*
 * Extends a friend list row with give and get buttons, a box indicator and a pot sprite. InitItem
 * runs the base setup and sets the buttons from the two flags only when both are present in the
 * parameter dictionary. It then sets the box and pot from the shared DFriend data and the row's
 * player. The remove and add methods update the parent's diamond id lists and disable the matching
 * button.
 */
using System;
using System.Collections.Generic;
using FennoDex.Util;
using FennoDex.Application;
using com.model.thrift.game;
using com.model.bean.game.spec;

public class UIMyFriendListItemController : UIFriendListItemController
{
    public UIButton giveButton;
    public UIButton getButton;
    public UnityEngine.GameObject baoxiang;                 // 铁宝箱
    public UnityEngine.GameObject wenhao;                   // 银宝箱
    public UISprite pot;

    private bool initGiveButton = false;
    private bool initGetButton = false;

    public override void InitItem(object param)
    {
        base.InitItem(param);

        Dictionary<string, object> temp = param as Dictionary<string, object>;
        if (temp.ContainsKey("initGetButton") && temp.ContainsKey("initGiveButton"))
        {
            initGetButton = (bool)temp["initGetButton"];
            initGiveButton = (bool)temp["initGiveButton"];
            initFriendInteractState();
        }

        haveBox();
        judegPot();
    }

    //判断锅的状态
    private void judegPot()
    {
        DFriend myFriend = FennoDexApplication.Instance.Variables["DFriend"] as DFriend;
        // The sprite is guo1 when the row's player has no stove id, guo2 when that id equals the
        // current DFriend id, and guo3 for any other id.
        if (string.IsNullOrEmpty(playerData.FriendStovePlayerId))
        {
            pot.spriteName = "guo1";
        }
        else if (myFriend.Id_I.Equals(playerData.FriendStovePlayerId))
        {
            pot.spriteName = "guo2";
        }
        else
        {
            pot.spriteName = "guo3";
        }
    }


    private void haveBox()
    {
        DFriend myFriend = FennoDexApplication.Instance.Variables["DFriend"] as DFriend;
        // Rows missing from JudgeFriendBox leave both box objects unchanged; a value of 1 shows
        // only baoxiang, and any other value hides both.
        if (myFriend.JudgeFriendBox.ContainsKey(playerData.Id_I))
        {
            IConstant constant = FennoDexApplication.getSpecItem<IConstant>("constant-15");        // 获得宝箱时长
            long time = FennoDexApplication.Instance.getGlobalTime() - playerData.LastLoginTime;
            if (myFriend.JudgeFriendBox[playerData.Id_I] == 1)
            {
                baoxiang.SetActive(true);
                wenhao.SetActive(false);
            }
            else
            {
                baoxiang.SetActive(false);
                wenhao.SetActive(false);
            }

        }
    }

    void initFriendInteractState()
    {
        // The base state is applied first, and then the two flags set the button states.
        base.initFriendInteractState();
        if (initGiveButton)
            giveButton.isEnabled = true;
        else
            giveButton.isEnabled = false;

        if (initGetButton)
            getButton.isEnabled = true;
        else
            getButton.isEnabled = false;
    }

    public void removeGetDiamondList(string friendId)
    {
        uiRootCtrl.getDiamondFriendIdList.Remove(friendId);
        getButton.isEnabled = false;
    }

    public void addGiveDiamondList(string friendId)
    {
        uiRootCtrl.giveDiamondFriendIdList.Add(friendId);
        giveButton.isEnabled = false;
    }
}
