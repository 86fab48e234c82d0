/*
 * Refreshes guild data on each invocation. It posts an UPDATE_GUILD request and pushes a
 * "Game.UpdateGuild" event with delay "5" on the root controller's object. The reply updates
 * member, player and guild-battle data. If the member no longer has a guild id, "DGuild" is
 * removed and a confirm dialog returns to the Home scene; otherwise the shared guild and guardian
 * variables are replaced and the scene and root UI are refreshed.
 */
using System.Collections.Generic;
using FennoDex.Action;
using FennoDex.Event;
using FennoDex.UI;
using com.message.thrift.city;
using FennoDex.Util;
using FennoDex.Application;
using FennoDex.Network.Http;
using FennoDex.Network.Http.Request;
using com.model.thrift.game;
using UnityEngine;

public class UpdateGuildAction : TimingAction
{
		private int instanceNumworld;
		private int instanceNumguild;
		public UIGuildController rootCtrl;
    
		public override void execute (IEvent e)
		{
				base.execute (e);
		}

		protected override void handleInvoke ()
		{
				DPlayerProfile player = FennoDexApplication.Instance.Variables ["DPlayerProfile"] as DPlayerProfile;
                            
				HttpRequest req = HttpRequest.createInstance (typeof(MGuildOperation));
				req.HandleMessage = handleHttpMessage;
        
				MGuildOperation data = req.RequestData as MGuildOperation;
                            
				data.OpType = MGuildOperationConstants.UPDATE_GUILD;
        
				HttpTransport.Instance.post (req);
				// The next "Game.UpdateGuild" event is pushed right after posting, without waiting
				// for this reply.
				base.handleInvoke ();
				GameEvent showGuild = LuaUtil.createGameEvent ("Game.UpdateGuild");
				LuaUtil.setGameEventParam (showGuild, "delay", "5");
				EventManager.Instance.pushEvent (showGuild, rootCtrl.gameObject);
		}
    
		private void handleHttpMessage (IRequest req)
		{
        
				MGuildOperation res = MessageUtil.getResponseData (req) as MGuildOperation;
				K0Util.instance.updatePlayerData (res.ResMember);
				K0Util.instance.updatePlayerData (res.RePlayer);
				K0Util.instance.updatePlayerData (res.ResGuildBattle);		
				// An empty GuildId is treated as no longer being a member. The handler returns
				// here, so the reply's guild is not stored and the root UI is not refreshed.
				if (res.ResMember.GuildId == string.Empty) {
						if (FennoDexApplication.Instance.Variables.ContainsKey ("DGuild")) {
								FennoDexApplication.Instance.Variables.Remove ("DGuild");
						}
						UIManager.Instance.popConfirmDlg ("ui.guild.notmember", replaceScene, null, "CommonConfirm");
						return;
				}
				LuaUtil.setValueWithStringKeyToDictionary (FennoDexApplication.Instance.Variables, "DGuild", res.Guild);
				LuaUtil.setValueWithStringKeyToDictionary (FennoDexApplication.Instance.Variables, "DGuardian", res.ResGuardian);
				GuildSceneController sceneCtrl = FennoDexApplication.Instance.Variables ["SceneCtrl"] as GuildSceneController;
				// When the scene controller is not a GuildSceneController, only the root
				// controller is refreshed.
				if (sceneCtrl != null) {
						sceneCtrl.refreshRedFlag ();
						sceneCtrl.setGuardian ();
             sceneCtrl.judgeGuildBattleOpen();
				}
				rootCtrl.initInfo ();
				// Runs only on the member path; the early return above skips it.
				K0Util.instance.checkMessageExtension (res);
		}

		private void replaceScene ()
		{
				GameEvent popGuildSearch = LuaUtil.createGameEvent ("Game.SwitchScene");
				popGuildSearch.Param.Add ("sceneName", "Home");
				EventManager.Instance.pushEventAndExcute (popGuildSearch, FennoDexApplication.Instance.gameObject);		
		}
}
