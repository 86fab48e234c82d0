/*
 * Shows one friend's detail panel. init takes a dictionary carrying the friend, a mode string and
 * optionally the list item controller. It fills the labels from the friend's data and builds a
 * kingdom avatar through insertKing. insertKing runs again on every later OnEnable, so reopening
 * the panel shows a fresh avatar. The inited flag holds that OnEnable path back until init has
 * run.
 */
using System;
using System.Collections.Generic;
using com.model.thrift.game;
using FennoDex.Application;
using FennoDex.Util;
using LitJson;
using UnityEngine;

public class UIFriendInfoController : UIController {
    #region 成员
    #region 属性
    public DFriend friendData {
        get;
        set;
    }

    public UIMyFriendListItemController rootCtrl {
        get;
        set;
    }

    #endregion

    #region 组件

    // ui组件
    public UILabel level;

    public UILabel kingLv;
    public UILabel timeLabel;
    public UILabel heroNum;
    public UILabel dungeonNum;
    public UILabel buildingNum;

    public GameObject[] state;
    public GameObject uiKingRoot;
    public Transform avatorTrans;
    public Transform cameraTrans;

    #endregion
    #endregion

    #region 生命周期

    /// <summary>
    /// Set only at the end of init. It keeps OnEnable from building an avatar on the first enable,
    /// before friendData is assigned.
    /// </summary>
    private bool inited = false;

    void OnEnable() {
        if (!inited) {
            return;
        }

        this.insertKing();
    }

    #endregion

    #region 继承
    public override void init(object param) {
        Dictionary<string, object> _param = param as Dictionary<string, object>;

        // "friend" and "type" must both be present, because the indexer throws
        // KeyNotFoundException for a missing key. The (string) cast also throws
        // InvalidCastException if the "type" value is not a string.
        this.friendData = _param["friend"] as DFriend;


        //type字段若为chat，则只显示聊天选项
        string type = (string) _param["type"];

        // Exactly one of state[0] and state[1] is active after this: "chat" shows only state[1],
        // and any other value shows only state[0].
        if (type == "chat") {
            this.state[0].SetActive(false);
            this.state[1].SetActive(true);
        }
        else {
            this.state[0].SetActive(true);
            this.state[1].SetActive(false);
        }
        // "ctrl" is optional. When it is absent, rootCtrl keeps whatever value it already had.
        if (_param.ContainsKey("ctrl")) {
            this.rootCtrl = _param["ctrl"] as UIMyFriendListItemController;
        }

        this.friendInfo();
        this.insertKing();

        this.inited = true;

    }

    #endregion

    #region 调整UI

    private void friendInfo() {

        this.level.text = this.friendData.Level.ToString();
        this.kingLv.text = this.friendData.Level.ToString();
        this.heroNum.text = this.friendData.HeroNum.ToString();
        this.dungeonNum.text = this.friendData.ExpansionNum.ToString();
        this.buildingNum.text = this.friendData.BuildingNum.ToString();

        this.setLastLoginTime(this.friendData.LastLoginTime);

    }

    private void insertKing() {

        // Only the first child is removed, so each call replaces one existing avatar with a new
        // one.
        if (avatorTrans.childCount != 0) {
            UnityEngine.Object.Destroy(avatorTrans.GetChild(0).gameObject);
        }

        GameObject role = UnityEngine.Object.Instantiate(uiKingRoot) as GameObject;
        LuaUtil.initGameObject(role, avatorTrans, null);

        UIKingdomController controller = role.GetComponent<UIKingdomController>();
        // The avatar takes its camera reference from this panel's cameraTrans rather than from the
        // friend list's camera.
        controller.refCameraTrans = cameraTrans;
        controller.setData(friendData.Kingdom);
        controller.setBaseAnimation("idle", 1);
        controller.turnRight();
    }

    private void setLastLoginTime(long lastLoginTime) {
        DateTime lastTime = LuaUtil.GetTime(lastLoginTime);
        this.timeLabel.text = lastTime.ToString();
    }

    #endregion

}
