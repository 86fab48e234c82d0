/*
 * Evolution preview button. It reads the selected guardian's RefId from whichever of three
 * guardian controllers is attached, then pops the evolution overview window with that id as its
 * parameter.
 */
using UnityEngine;
using FennoDex.Delegate;
using FennoDex.UI;
using FennoDex.Util;
using FennoDex.Event;
using FennoDex.Application;
using FennoDex.Network.Http.Request;

using com.model.thrift.game;
using com.message.thrift.city;
using com.model.bean.game.spec;

/// <summary>
/// 守护神进化预览按钮
/// </summary>
public class GuardianEvoPreviewDelegate : UIDelegate
{
	public UIController uiRootCtrl;

	public void onClick(GameObject obj)
	{
		// The first-choose controller stores the id as a string, while the other two store a
		// guardian object whose RefId is taken. Any other controller leaves the id empty.
		string guardianRefId = string.Empty;
		if (this.uiRootCtrl is UIGuardianFirstChooseController) {
			UIGuardianFirstChooseController temp = this.uiRootCtrl as UIGuardianFirstChooseController;
			guardianRefId = temp.choosenGuardian;
		} 
		else if (this.uiRootCtrl is UIGuardianSwitchController) {
			UIGuardianSwitchController temp = this.uiRootCtrl as UIGuardianSwitchController;
			guardianRefId = temp.choosenGuardian.RefId;
		} 
		else if (this.uiRootCtrl is UIGuardianChosseBattleController) {
			UIGuardianChosseBattleController temp = this.uiRootCtrl as UIGuardianChosseBattleController;
			guardianRefId = temp.choosenGuardian.RefId;
		}

		GameEvent ge = LuaUtil.createGameEvent("Game.PopUI");
		ge.Param.Add("uiName", "UIGuildShouhushou-jinhuayilan");
		ge.Param.Add("bundleName", "Global");
		ge.Param.Add("param", guardianRefId);
		EventManager.Instance.pushEvent(ge, FennoDexApplication.Instance.gameObject);
	}
}
