/*
 * Slides the chat panel open or shut, provided the player's level has reached the value of the
 * constant-37 spec item. The clicked object's name decides the direction. A match with
 * zhangkaiTrans plays the tween forward and swaps which of the two buttons is visible, and a match
 * with shouruTrans plays it in reverse and swaps them back.
 */
using FennoDex.Delegate;
using FennoDex.Network.Http;
using FennoDex.Network.Http.Request;
using FennoDex.UI;
using FennoDex.Event;
using com.message.thrift.city;
using FennoDex.Application;
using FennoDex.Util;
using com.model.thrift.game;
public class OpenAndCloseChatDelegate : UIDelegate
{
    public UnityEngine.GameObject TweenObj;
    public UnityEngine.Transform shouruTrans;
    public UnityEngine.Transform zhangkaiTrans;
    public OpenAndCloseChatDelegate()
	{
	}

    public void onClick(UnityEngine.GameObject obj)
    {
        TweenPosition tw = TweenObj.GetComponent<TweenPosition>();
        DPlayerProfile mProfile = HomeController.getPlayerProfile(false);
        com.model.bean.game.spec.IConstant constant = FennoDexApplication.getSpecItem<com.model.bean.game.spec.IConstant>("constant-37");
        // Below the required level, an error dialog shows that level and neither the tween nor the
        // buttons change; e.g. level 9 against a value of 10 is refused.
        if (mProfile.Level_K < constant.Value)
        {
            UIManager.Instance.popErrorDlg("ui.talk.level", (int)constant.Value);
            return;
        }
        if (obj.name.Equals(zhangkaiTrans.gameObject.name))
        {
            tw.PlayForward();
            shouruTrans.gameObject.SetActive(true);
            zhangkaiTrans.gameObject.SetActive(false);
        }
        else if (obj.name.Equals(shouruTrans.gameObject.name))
        {
            tw.PlayReverse();
            shouruTrans.gameObject.SetActive(false);
            zhangkaiTrans.gameObject.SetActive(true);
        }
    }
}
