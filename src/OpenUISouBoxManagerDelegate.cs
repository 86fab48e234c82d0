/*
 * Opens the UIPubHeroHunXia popup on HomeRoot. It first asks the VIP manager about soul box "1"; a
 * result of 0 shows the "ui.box.vip" error with the box's SeeVipLv and UseVipLv instead.
 */
using FennoDex.Delegate;
using UnityEngine;
using FennoDex.Application;
using FennoDex.Event;
using FennoDex.UI;
using FennoDex.Util;
using com.model.bean.game.spec;

public class OpenUISouBoxManagerDelegate:UIDelegate
{

		public OpenUISouBoxManagerDelegate ()
		{
		}
	
		public void onClick (GameObject obj)
		{
		ISoulBox soulBox = FennoDexApplication.getSpecItem<ISoulBox> ("1");
		if(VipPrivilegeManager.instance.getVipSoulBox(soulBox)==0)
		{
			UIManager.Instance.popErrorDlg("ui.box.vip",soulBox.SeeVipLv,soulBox.UseVipLv);
			return;
		}
		
			GameObject parent = FennoDexApplication.Instance.Variables ["HomeRoot"] as GameObject;
		GameEvent evt = LuaUtil.createGameEvent ("Game.PopUI");
			evt.Param.Add ("uiName", "UIPubHeroHunXia");
			evt.Param.Add ("bundleName", "Home");
			EventManager.Instance.pushEvent (evt, parent);
		}
}
