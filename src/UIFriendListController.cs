/*
 * Builds the friend screen from the lists passed to init. Own friends are filtered against
 * JudgeFriendBox, both lists are sorted with levelAndLoginTimeCamparer, and one item per friend is
 * instantiated under gridTrans1 (own) or gridTrans2 (recommended). While own items are built,
 * adjustGiveDiamond and adjustGetDiamond record which friends can receive or give diamonds, and
 * judgeGiveandGet enables the combined button from those lists. myfriendListItme maps friend ids
 * to items, so removeFriendFromFriendList and deleteFriend can drop one entry, while
 * sortFriendList clears and rebuilds a whole grid. setGoodWillMethod shows goodwill progress on a
 * 0 to 100 scale.
 */
using System;
using System.Collections.Generic;
using com.model.bean.game.spec;
using com.model.thrift.game;
using FennoDex.Application;
using FennoDex.Util;
using UnityEngine;

public class UIFriendListController : UIController {
    #region 构建

    public enum FriendListType {
        FLT_OWN,
        FLT_RECOMMEND,
    }

    public enum SortCondition {
        SC_PLAYERLEVEL,
        SC_LOGINTIME,
    }

    #endregion

    #region 成员
    public int goodWillValue {
        get;
        set;
    }


    public DPlayerProfile playerProfile {
        get;
        set;
    }


    public DFriend selfTypeFriend {
        get;
        set;
    }

    /// <summary>
    /// Read by sortFriendList to choose which list and grid to rebuild. Nothing in this class
    /// assigns it, so it stays at the enum default FLT_OWN until it is set from outside.
    /// </summary>
    public FriendListType friendListType {
        get;
        set;
    }

    public List<DFriend> ownFriendList {
        get;
        set;
    }

    /// <summary>
    /// Ids of own friends found in selfTypeFriend.GetDiamondList while myFriends runs.
    /// judgeGiveandGet enables the button when this list or giveDiamondFriendIdList is non-empty.
    /// </summary>
    public List<string> getDiamondFriendIdList {
        get;
        set;
    }

    /// <summary>
    /// Ids of own friends not yet in selfTypeFriend.GiveDiamondList, appended by adjustGiveDiamond.
    /// </summary>
    public List<string> giveDiamondFriendIdList {
        get;
        set;
    }

    /// <summary>
    /// Keyed by friend Id_I and filled only by myFriends, so recommended items never appear here.
    /// </summary>
    public Dictionary<string, UIMyFriendListItemController> myfriendListItme = new Dictionary<string, UIMyFriendListItemController>();

    public GameObject friendListPanel;

    public GameObject searchFriendPanel;

    public GameObject itemPrefab1;
    public GameObject itemPrefab2;

    public Transform gridTrans1;
    public Transform gridTrans2;


    //my friends info
    public UIScrollView myFriendView;

    //display the number of current friend box
    public UILabel friendNum;


    //display the max number of friend box
    public UILabel maxFriendNum;

    public UIInput friendId;

    public GameObject viewCamera;
    public UIButton giveandgetButton;

    public bool inited = false;


    public UISlider goodWillSlider;

    public UILabel goodWillLabel;

    public UIButton goodWillButton;

    int remainGoodWillValue;

    #endregion

    private List<DFriend> recommendFriendList;

    #region 生命周期

    void OnEnable() {

        // Guards the first enable, which happens before init; deleteFriend would otherwise read
        // ownFriendList while it is still null.
        if (!inited) {

            return;
        }

        this.deleteFriend();

    }

    #endregion
    #region 继承

    public override void init(object param) {

        this.transData = param;

        // Both lists must exist before myFriends, because the adjust methods append to them as
        // items are built.
        this.giveDiamondFriendIdList = new List<string>();
        this.getDiamondFriendIdList = new List<string>();

        Dictionary<string, object> _param = param as Dictionary<string, object>;

        playerProfile = FennoDexApplication.Instance.Variables["DPlayerProfile"] as DPlayerProfile;
        selfTypeFriend = FennoDexApplication.Instance.Variables["DFriend"] as DFriend;
        // All three keys are required. The (int) cast throws unless "goodWillValue" holds a boxed
        // int.
        this.ownFriendList = _param["ownFriendList"] as List<DFriend>;
        this.recommendFriendList = _param["recommendFriendList"] as List<DFriend>;
        goodWillValue = (int) _param["goodWillValue"];

        //剔除已经拉黑的好友
        for (int i = ownFriendList.Count - 1; i >= 0; i--) {
            // Friends whose id is not a key of JudgeFriendBox are dropped. Walking from the end
            // means a removal never shifts an element that has not been visited yet.
            DFriend friend = ownFriendList[i];
            if (!selfTypeFriend.JudgeFriendBox.ContainsKey(friend.Id_I)) {
                ownFriendList.Remove(friend);
            }
        }


        // Sorting comes before building, because items are created in list order and named by
        // their index.
        this.ownFriendList.Sort(levelAndLoginTimeCamparer);
        this.recommendFriendList.Sort(levelAndLoginTimeCamparer);

        // myFriends must run before judgeGiveandGet, since it fills the diamond id lists that
        // judgeGiveandGet reads. detailInfo counts ownFriendList after the filtering above.
        this.myFriends();
        this.detailInfo();
        this.recommendFriends();
        this.judgeGiveandGet();

        this.inited = true;

        setGoodWillMethod(goodWillValue);
    }

    #endregion


    #region 活动亲密度
    /// <summary>
    /// Values of 100 or more enable the button and are clamped to 100; smaller values pass through
    /// with the button disabled. For example, 40 gives "40/100" and a slider of 0.4, while 130
    /// gives "100/100" and a slider of 1.
    /// </summary>
    public void setGoodWillMethod(int n) {
        this.goodWillValue = n;

        if (goodWillValue >= 100) {
            goodWillButton.isEnabled = true;
            goodWillValue = 100;
        }
        else {
            goodWillButton.isEnabled = false;
        }

        goodWillLabel.text = goodWillValue.ToString() + "/100";
        goodWillSlider.value = goodWillValue / (float) 100;// value范围0-1
    }
    #endregion

    #region 判断送钻还是领钻
    public void judgeGiveandGet() {
        if (getDiamondFriendIdList.Count != 0 || giveDiamondFriendIdList.Count != 0) {
            giveandgetButton.isEnabled = true;
        }
        else {
            giveandgetButton.isEnabled = false;
        }
    }
    #endregion

    #region 调整UI

    /// <summary>
    /// The maximum shown comes from the Value of the constant spec, and the current number is the
    /// size of the filtered own list.
    /// </summary>
    private void detailInfo() {

        playerProfile = FennoDexApplication.Instance.Variables["DPlayerProfile"] as DPlayerProfile;
        IPlayer p = FennoDexApplication.getSpecItem<IPlayer>(playerProfile.Level_K.ToString());

        IConstant constanting = FennoDexApplication.getSpecItem<IConstant>("constant-36");

        this.maxFriendNum.text = constanting.Value.ToString();
        this.friendNum.text = this.ownFriendList.Count.ToString();
    }

    private void recommendFriends() {
        int i = 0, n = this.recommendFriendList.Count;
        for (; i < n; ++i) {
            DFriend player = this.recommendFriendList[i];

            GameObject obj;
            obj = Instantiate(this.itemPrefab2) as GameObject;
            // Each item is named by its index i, which matches its place in the sorted list.
            LuaUtil.initGameObject(obj, this.gridTrans2, i.ToString());

            UIFriendListItemController ctrl = obj.GetComponent<UIFriendListItemController>();
            ctrl.friendListType = FriendListType.FLT_RECOMMEND;

            Dictionary<string, object> _param = new Dictionary<string, object>();
            _param.Add("playerData", player);
            _param.Add("UICtrl", this);

            ctrl.InitItem(_param);
        }
    }

    private void myFriends() {
        playerProfile = FennoDexApplication.Instance.Variables["DPlayerProfile"] as DPlayerProfile;

        int i = 0, n = this.ownFriendList.Count;
        for (; i < n; ++i) {
            DFriend player = this.ownFriendList[i];
            GameObject obj;
            obj = Instantiate(this.itemPrefab1) as GameObject;
            LuaUtil.initGameObject(obj, this.gridTrans1, i.ToString());

            UIFriendListItemController ctrl = obj.GetComponent<UIFriendListItemController>();
            // Assigning through the indexer means a repeated friend id replaces the earlier entry
            // instead of throwing.
            myfriendListItme[player.Id_I] = ctrl as UIMyFriendListItemController;

            ctrl.friendListType = FriendListType.FLT_OWN;
            Dictionary<string, object> _param = new Dictionary<string, object>();
            _param.Add("playerData", player);
            _param.Add("UICtrl", this);

            // Both calls also add the friend's id to giveDiamondFriendIdList or
            // getDiamondFriendIdList as a side effect.
            _param.Add("initGiveButton", adjustGiveDiamond(player));
            _param.Add("initGetButton", adjustGetDiamond(player));

            ctrl.InitItem(_param);
        }
    }

    //是否允许给此人送钻
    private bool adjustGiveDiamond(DFriend friend) {
        bool ret;
        // Returns true, and records the id, only when the friend is absent from GiveDiamondList.
        // For example, if the list holds "a" and the friend is "b", the result is true and "b" is
        // appended.
        if (selfTypeFriend.GiveDiamondList.Contains(friend.Id_I)) {
            ret = false;
        }
        else {
            this.giveDiamondFriendIdList.Add(friend.Id_I);
            ret = true;
        }
        return ret;
    }

    //是否允许此人领钻
    private bool adjustGetDiamond(DFriend friend) {
        bool ret;
        // Uses the opposite test from adjustGiveDiamond: presence in GetDiamondList returns true
        // and records the id.
        if (selfTypeFriend.GetDiamondList.Contains(friend.Id_I)) {
            this.getDiamondFriendIdList.Add(friend.Id_I);
            ret = true;
        }
        else {
            ret = false;
        }
        return ret;
    }

    //删除好友从列表
    public void removeFriendFromFriendList(string friendId) {

        // friendId must be a key of myfriendListItme, or the indexer throws KeyNotFoundException.
        // The item is detached from the grid first and then destroyed at once, so it no longer
        // counts as a grid child.
        UIGrid _uiGrid = this.gridTrans1.GetComponent<UIGrid>();
        _uiGrid.RemoveChild(myfriendListItme[friendId].transform);

        DestroyImmediate(myfriendListItme[friendId].gameObject);;

        // Only the first own friend with a matching id is removed, and the count label is updated
        // only when a match is found.
        for (int i = 0, n = this.ownFriendList.Count; i < n; i++) {
            if (friendId == ownFriendList[i].Id_I) {
                this.ownFriendList.RemoveAt(i);
                this.friendNum.text = this.ownFriendList.Count.ToString();
                break;
            }
        }

        if (this.getDiamondFriendIdList.Contains(friendId)) {
            this.getDiamondFriendIdList.Remove(friendId);
        }

        myfriendListItme.Remove(friendId);
        // Resets the scroll view so it fits the shortened grid.
        this.myFriendView.ResetPosition();
    }

    /**从一级列表直接删除好友*/
    void deleteFriend() {
        // The id is read from the shared Variables and removed from them only when a matching own
        // friend exists. If there is no match, the key stays for a later OnEnable.
        if (FennoDexApplication.Instance.Variables.ContainsKey("deleteFriendId")) {
            string deleteFriendId = (string) FennoDexApplication.Instance.Variables["deleteFriendId"];
            for (int i = 0, n = this.ownFriendList.Count; i < n; i++) {

                if (deleteFriendId == ownFriendList[i].Id_I) {

                    UIGrid _uiGrid = this.gridTrans1.GetComponent<UIGrid>();

                    _uiGrid.RemoveChild(myfriendListItme[deleteFriendId].transform);
                    DestroyImmediate(myfriendListItme[deleteFriendId].gameObject);
                    myfriendListItme.Remove(deleteFriendId);

                    this.ownFriendList.RemoveAt(i);
                    FennoDexApplication.Instance.Variables.Remove("deleteFriendId");
                    this.friendNum.text = this.ownFriendList.Count.ToString();

                    if (this.getDiamondFriendIdList.Contains(deleteFriendId)) {
                        this.getDiamondFriendIdList.Remove(deleteFriendId);
                    }

                    this.myFriendView.ResetPosition();
                    break;
                }
            }
        }
    }

    //对好友进行排序
    public void sortFriendList(SortCondition sortCondition) {
        List<DFriend> containers = null;
        Transform GridTrans = null;

        if (this.friendListType == FriendListType.FLT_OWN) {
            containers = this.ownFriendList;
            GridTrans = this.gridTrans1;
        }
        else if (this.friendListType == FriendListType.FLT_RECOMMEND) {
            containers = this.recommendFriendList;
            GridTrans = this.gridTrans2;
        }

        if (sortCondition == SortCondition.SC_PLAYERLEVEL) {

            containers.Sort(LevelCamparer);

        }
        else if (sortCondition == SortCondition.SC_LOGINTIME) {

            containers.Sort(LoginTimeCamparer);

        }


        // DestroyImmediate takes the child away at once, so childCount falls on each pass. Unity's
        // Destroy waits until the end of the frame, and this loop would keep finding the same
        // child.
        while (GridTrans.childCount != 0) {
            DestroyImmediate(GridTrans.GetChild(0).gameObject);
        }

        // Rebuilding through myFriends adds dictionary entries and appends to the id lists again,
        // so they are emptied first to avoid duplicates.
        if (this.friendListType == FriendListType.FLT_OWN) {
            myfriendListItme.Clear();
            this.giveDiamondFriendIdList.Clear();
            this.getDiamondFriendIdList.Clear();
        }

        // The items are built as at init, with the parameters their controllers read.
        if (this.friendListType == FriendListType.FLT_OWN) {
            myFriends();
        }
        else {
            recommendFriends();
        }

        GridTrans.GetComponent<UIGrid>().Reposition();

    }

    //比较等级高低
    private int LevelCamparer(DFriend left, DFriend right) {
        // Returns 1 when left has the lower level, which puts higher levels first. Comparing
        // levels 5 and 9 returns 1, so 9 is placed before 5.
        if (left.Level == right.Level) {
            return 0;
        }
        if (left.Level < right.Level) {
            return 1;
        }
        return -1;
    }
    //比较最后在线时间
    private int LoginTimeCamparer(DFriend left, DFriend right) {
        // Returns 1 when left has the smaller LastLoginTime, which puts larger values first.
        if (left.LastLoginTime == right.LastLoginTime) {
            return 0;
        }
        if (left.LastLoginTime < right.LastLoginTime) {
            return 1;
        }
        return -1;
    }

    //比较等级大小优先，其次是最后在线时间
    private int levelAndLoginTimeCamparer(DFriend left, DFriend right) {
        int ret = 0;
        // If either friend lacks a JudgeFriendBox entry, the pair counts as equal. Otherwise the
        // larger box value comes first: a left value of 3 against a right value of 5 returns 1.
        if (!selfTypeFriend.JudgeFriendBox.ContainsKey(left.Id_I) || !selfTypeFriend.JudgeFriendBox.ContainsKey(right.Id_I)) {
            ret = 0;
        }
        else if (selfTypeFriend.JudgeFriendBox[left.Id_I] < selfTypeFriend.JudgeFriendBox[right.Id_I]) {
            ret = 1;
        }
        else if (selfTypeFriend.JudgeFriendBox[left.Id_I] > selfTypeFriend.JudgeFriendBox[right.Id_I]) {
            ret = -1;
        }
        else if (left.Level < right.Level) {
            ret = 1;
        }
        else if (left.Level > right.Level) {
            ret = -1;
        }
        else if (left.LastLoginTime > right.LastLoginTime) {
            ret = -1;
        }
        else if (left.LastLoginTime < right.LastLoginTime) {
            ret = 1;
        }
        else {
            ret = 0;
        }
        return ret;
    }

    #endregion
}
