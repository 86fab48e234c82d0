/*
 * Registers this component with the UI manager as the mask root when it starts.
 */
using FennoDex.Controller;
using FennoDex.UI;
using FennoDex.Util;

/// <summary>
/// 全局遮罩界面上下层级的Root
/// </summary>
public class MaskRootController : NormalController 
{
    void Start()
    {
        UIManager.maskRoot = this;
    }
}
