/*
 * One row of the friend screen. InitItem receives the friend and the owning
 * UIFriendListController, fills name, level, last login time and VIP digits, and builds a kingdom
 * avatar under avatorTrans. The avatar is kept in role: OnDisable destroys it, and Update rebuilds
 * it whenever role compares equal to null, so a re-enabled row shows an avatar again. The list
 * controller sets friendListType before calling InitItem, and initFriendInteractState is an empty
 * hook that subclasses can override.
 */
using System;
using System.Collections.Generic;
using com.model.bean.game.spec;
using com.model.thrift.game;
using FennoDex.Application;
using FennoDex.Network.Http.Request;
using FennoDex.Util;
using LitJson;
using UnityEngine;

public class UIFriendListItemController : UIItemController {
    #region 成员
    #region 属性
    public UIFriendListController.FriendListType friendListType {
        get;
        set;
    }

    public DFriend playerData {
        get;
        private set;
    }


    #endregion

    #region 组件
    public UIFriendListController uiRootCtrl {
        get;
        set;
    }

    // ui组件
    public UILabel name;
    public UILabel level;
    public UILabel timeLabel;

    public GameObject uiKingRoot;
    public Transform avatorTrans;
    GameObject role;

    // 是否已经申请
    public UIButton friendRequest;

    public UISprite vip1;

    public UISprite vip2;

    #endregion
    #endregion

    #region 继承
    public override void InitItem(object param) {
        Dictionary<string, object> _param = param as Dictionary<string, object>;
        this.playerData = _param["playerData"] as DFriend;
        this.uiRootCtrl = _param["UICtrl"] as UIFriendListController;

        // The request button is disabled when the friend's RequestFriendList already contains the
        // viewer's own profile id. This reads uiRootCtrl.playerProfile, which
        // UIFriendListController.init assigns before it builds any items.
        if (this.playerData.RequestFriendList.Count != 0 && this.playerData.RequestFriendList.Contains(uiRootCtrl.playerProfile.Id_I)) {
            this.friendRequest.isEnabled = false;
        }

        this.friendInfo();
        this.insertKing();

    }
    #endregion

    #region 调整UI
    private void insertKing() {
        role = Instantiate(this.uiKingRoot) as GameObject;
        LuaUtil.initGameObject(role, avatorTrans, null);
        UIKingdomController controller = role.GetComponent<UIKingdomController>();

        // Every row's avatar uses the list's shared viewCamera.
        controller.refCameraTrans = uiRootCtrl.viewCamera.transform;
        controller.setData(playerData.Kingdom);
        controller.setBaseAnimation("idle", 1);
        controller.turnRight();
    }

    private void friendInfo() {
        this.level.text = this.playerData.Level.ToString();
        this.name.text = this.playerData.NickName_K;
        this.setLastLoginTime(this.playerData.LastLoginTime);
        setVipLevel();
    }

    private void setLastLoginTime(long lastLoginTime) {
        DateTime lastTime = LuaUtil.GetTime(lastLoginTime);
        this.timeLabel.text = lastTime.ToString();
    }

    public void setVipLevel() {
        int vip = playerData.VipLv;
        // A single-digit level shows only vip2. For example, 7 hides vip1 and sets vip2 to digit
        // 7, while 12 sets vip1 to digit 1 and vip2 to digit 2.
        if ((vip / 10) == 0) {
            this.vip1.gameObject.SetActive(false);
            this.vip2.gameObject.SetActive(true);
            this.vip2.spriteName = "vipshuzi-" + (vip % 10); ;
        }
        else {
            this.vip1.gameObject.SetActive(true);
            this.vip2.gameObject.SetActive(true);
            this.vip1.spriteName = "vipshuzi-" + (vip / 10);
            this.vip2.spriteName = "vipshuzi-" + (vip % 10);
        }
    }

    /// <summary>
    /// Does nothing here; it exists to be overridden.
    /// </summary>
    protected virtual void initFriendInteractState() {
    }

    #endregion

    #region 为了防止在修改数据时头像角色被错误销毁
    void Update() {
        // Unity's overloaded equality makes a destroyed object compare equal to null. That lets
        // this check catch avatars destroyed by OnDisable or by anything else, and once role is
        // live, each frame returns here immediately.
        if (role != null) {
            return;
        }

        role = Instantiate(this.uiKingRoot) as GameObject;
        LuaUtil.initGameObject(role, avatorTrans, null);
        UIKingdomController controller = role.GetComponent<UIKingdomController>();
        controller.refCameraTrans = uiRootCtrl.viewCamera.transform;
        controller.setData(playerData.Kingdom);
        controller.setBaseAnimation("idle", 1);
        controller.turnRight();
    }

    #endregion



    private void OnDisable() {
        // Destroying the avatar on disable leaves role equal to null, so Update rebuilds it on the
        // next frame after the row is enabled again.
        if (role != null) {
            DestroyImmediate(role);
        }

    }


}
