/*
 * Evolution button on the guardian page. It finds the data of the guild's current guardian and
 * opens UIGuildShouhushou-jinhua from the GuildScene bundle, unless that guardian is already at
 * the top evolution level.
 */
using System.Collections;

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



public class GuardianToEvolutionDelegate : UIDelegate
{
	public GuardianToEvolutionDelegate()
	{
	}
	
	public void onClick(GameObject obj)
	{		
		DGuild dGuild = FennoDexApplication.Instance.Variables ["DGuild"] as DGuild;
		IList list = FennoDexApplication.Instance.Variables ["GuardianList"] as IList;
		// GuardianList maps the current guardian RefId to an id, which is then matched against
		// Id_I in the Variables "GuardianList".
		string guardianId = dGuild.GuardianList [dGuild.CurGuardianRefId];
		DGuardian dGuardian = LuaUtil.getValueWithIdFromList(list, "Id_I", guardianId) as DGuardian;
		// Levels are zero-based and counted by spec keys: with 5 evolution entries the top level
		// is 4, so EvoLevel 4 or above shows the max-level error.
		int guardianEvoMax = FennoDexApplication.getSpecKeys<IGuardianEvolution> ().Count;
		if (dGuardian.EvoLevel >= guardianEvoMax - 1) {
			UIManager.Instance.popErrorDlg("ui.guild.max evolution level");
			return ;
		}
		//guild-jinhua(公会-守护神进化)转场景 GuildScene
		GameEvent ge = LuaUtil.createGameEvent ("Game.PopUI");
		
		ge.Param.Add ("uiName", "UIGuildShouhushou-jinhua");
		ge.Param.Add ("bundleName", "GuildScene");
		
		EventManager.Instance.pushEvent (ge, FennoDexApplication.Instance.gameObject);
	}
}
