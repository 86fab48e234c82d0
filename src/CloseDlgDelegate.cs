/*
 * Drops the caipu1 and caipu entries from the shared variables, then pops popUINumber UI layers.
 * The entries are removed before popping.
 */
using FennoDex;
using FennoDex.Application;
using FennoDex.Delegate;
using FennoDex.Event;
using FennoDex.UI;
using FennoDex.Util;
using UnityEngine;
public class CloseDlgDelegate : UIDelegate
{
	
	private UIFoodController foodCtrl;
    //添加关闭弹框数量变量
	public int popUINumber=1;
	public void onClick(GameObject obj)
	{
		if(FennoDexApplication.Instance.Variables.ContainsKey("caipu1"))
		{
			FennoDexApplication.Instance.Variables.Remove("caipu1");
		}
		if(FennoDexApplication.Instance.Variables.ContainsKey("caipu"))
		{
			FennoDexApplication.Instance.Variables.Remove("caipu");
		}
        //关闭菜谱界面
        UIManager.Instance.popUI(popUINumber);
	}
}
