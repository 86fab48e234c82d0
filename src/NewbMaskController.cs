/*
 * A reference-counted mask for guided-tutorial screens that starts hidden and registers itself
 * with the UI manager on Awake. show activates it only when the count goes from zero to one. hide
 * deactivates it only when the count drops back to zero, and any hide at zero is ignored.
 */
using FennoDex.Controller;
using FennoDex.UI;

/// <summary>
/// 新手引导界面Mask管理器
/// </summary>
public class NewbMaskController : NormalController
{
    /// <summary>
    /// 被响应事件
    /// </summary>
    protected UnityEngine.GameObject obj = null;

    /// <summary>
    /// Mask的引用计数
    /// </summary>
    private int refCount = 0;

    void Awake()
    {
        if (obj == null)
        {
            obj = this.gameObject;
            obj.SetActive(false);

            UIManager.newbMask = this;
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
        if (refCount > 0)
        {
            refCount--;
            if (refCount == 0)
            {
                obj.SetActive(false);
            }
        }
    }
}
