/*
 * Shows a friend's level, nickname and kingdom model under anchor, using the parent list's view
 * camera. setData builds the model first, and Update rebuilds it whenever avator is null.
 * OnDisable destroys the model, so disabling and re-enabling the item recreates it from the stored
 * friend.
 */
using com.model.thrift.game;
using FennoDex.UI;
using UnityEngine;
using FennoDex.Util;
public class UIFriendKingListItemController : UIController
{
    public UIWorldFriendListController uiRootCtrl{get;set;}//父视图

    public DFriend friendDate { get; set; }
    public UILabel level;
    public UILabel kingName;
    public GameObject roleRoot;
    public GameObject avator { get; set;}
    public Transform anchor;
    public void setData(DFriend dfriend)
    {
        friendDate = dfriend;
        level.text = friendDate.Level.ToString();
        kingName.text = friendDate.NickName_K;
        avator = (GameObject.Instantiate(roleRoot) as GameObject);
        LuaUtil.initGameObject(avator, anchor, null);

        UIKingdomController kingCtrl = avator.GetComponent<UIKingdomController>();
        kingCtrl.refCameraTrans = uiRootCtrl.viewCamera;

        kingCtrl.setData(friendDate.Kingdom);
        kingCtrl.setBaseAnimation("idle",1);
        kingCtrl.turnRight();


    }

    void Update()
    {
        // Unity objects compare equal to null once destroyed, so this check also sees the model
        // removed in OnDisable.
        if (avator != null )
        {
            return;
        }
        avator = (GameObject.Instantiate(roleRoot) as GameObject);
        LuaUtil.initGameObject(avator, anchor, null);

        UIKingdomController kingCtrl = avator.GetComponent<UIKingdomController>();
        kingCtrl.refCameraTrans = uiRootCtrl.viewCamera;

        kingCtrl.setData(friendDate.Kingdom);
        kingCtrl.setBaseAnimation("idle", 1);
        kingCtrl.turnRight();


    
    }

    void OnDisable()
    {
        GameObject.DestroyImmediate(avator);
    }
}
