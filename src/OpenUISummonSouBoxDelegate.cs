/*
 * Opens the UIPubHeroHunXia-1 popup on HomeRoot. It uses the same VIP check on soul box "1" but
 * needs a result above 1, so results of 0 and 1 both show the "ui.box.vip" error with SeeVipLv and
 * UseVipLv.
 */
using FennoDex.Delegate;
using UnityEngine;
using FennoDex.Application;
using FennoDex.Event;
using FennoDex.UI;
using FennoDex.Util;
using com.model.bean.game.spec;

public class OpenUISummonSouBoxDelegate:UIDelegate
{

		public OpenUISummonSouBoxDelegate ()
		{
		}
	
		public void onClick (GameObject obj)
		{
		ISoulBox soulBox = FennoDexApplication.getSpecItem<ISoulBox> ("1");
		if(VipPrivilegeManager.instance.getVipSoulBox(soulBox) <= 1)
		{
			UIManager.Instance.popErrorDlg("ui.box.vip",soulBox.SeeVipLv,soulBox.UseVipLv);
			return;
		}
			GameObject parent = FennoDexApplication.Instance.Variables ["HomeRoot"] as GameObject;
		GameEvent evt = LuaUtil.createGameEvent ("Game.PopUI");
			evt.Param.Add ("uiName", "UIPubHeroHunXia-1");
			evt.Param.Add ("bundleName", "Home");
			EventManager.Instance.pushEvent (evt, parent);
		}
}
