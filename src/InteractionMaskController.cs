/*
 * A reference-counted interaction mask that registers itself with the UI manager on Awake and
 * starts hidden. show activates the object only on the first of nested calls, and hide deactivates
 * it only when the count returns to zero, so callers must pair their calls. Clicks on the mask are
 * forwarded to the newbie state machine while it has a current state.
 */
using FennoDex.Controller;
using FennoDex.UI;

/// <summary>
/// 界面交互Mask
/// </summary>
public class InteractionMaskController : NormalController
{
    /// <summary>
    /// 被响应事件
    /// </summary>
    protected UnityEngine.GameObject obj = null;

    /// <summary>
    /// Mask的引用计数
    /// </summary>
    private int refCount = 0;

    /// <summary>
    /// Mask是否正在响应
    /// </summary>
    public bool isShow
    {
        get
        {
            if (refCount > 0)
            {
                return true;
            }
            else
            {
                return false;
            }
        }
    }

    void Awake()
    {
        if (obj == null)
        {
            obj = this.gameObject;
            obj.SetActive(false);

            UIManager.interactionMask = this;
        }
    }

    /// <summary>
    /// 显示Mask
    /// </summary>
    public void show()
    {
        if (refCount == 0)
        {
            obj.SetActive(true);
        }
        refCount++;
    }

    /// <summary>
    /// 隐藏Mask
    /// </summary>
    public void hide()
    {
        // Extra hide calls at zero are ignored instead of driving the count negative.
        if (refCount > 0)
        {
            refCount--;
            if (refCount == 0)
            {
                obj.SetActive(false);
            }
        }
    }

    public void onClick()
    {
        if (NewbFSM.instance.getCurState() != null)
        {
            NewbFSM.NewbEvent newbEvent = new NewbFSM.NewbEvent();
            newbEvent.type = NewbFSM.NewbEventType.NET_CLICK_UI;
            newbEvent.param.Add(this.gameObject);
            NewbFSM.instance.processEvent(newbEvent);
        }
    }
}
