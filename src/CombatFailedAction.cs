/*
 * Reports a lost battle to the server and shows the matching result screen. handleInvoke stops the
 * music, finds the BattleController on the BattleRoot object and records the ratio each team hero
 * ends with. It then dispatches on battleType to one of nine senders before calling the base
 * handleInvoke. Every sender except the PVP one builds a request for its mode, posts it and shows
 * the waiting indicator. Its handler updates stored data, pushes a result UI and hides the
 * indicator, apart from the early return on Result 3 in the guild battle and kingdom season
 * handlers. teamHpMap and teamMpMap are filled before dispatch because the world, wild and guild
 * senders read them.
 */
using UnityEngine;
using System.Collections.Generic;
using com.message.thrift.battle;
using com.message.thrift.city;
using FennoDex.Action;
using FennoDex.Application;
using FennoDex.Event;
using FennoDex.Network.Http;
using FennoDex.Network.Http.Request;
using FennoDex.UI;
using FennoDex.Util;
using com.model.thrift.game;

public class CombatFailedAction: TimingAction
{
		/// <summary>
		/// Looked up again on each handleInvoke from the BattleRoot variable; the handlers read its
		/// enemyList and sceneParam after the response arrives.
		/// </summary>
		private BattleController battleCtrl;
		/// <summary>
		/// Keyed by hero Id_I; rebuilt on every handleInvoke before any sender runs.
		/// </summary>
		private Dictionary<string, double> teamHpMap;
		private Dictionary<string, double> teamMpMap;

		public override void execute (IEvent e)
		{
				base.execute (e);
		}

		protected override void handleInvoke ()
		{

				AudioManager.instance.stopMusic();	//在战斗里关掉音乐
				GameObject battleRoot = FennoDexApplication.Instance.Variables ["BattleRoot"] as GameObject;
				battleCtrl = battleRoot.GetComponent<BattleController> ();
				AudioManager.instance.stopMusic ();
				getTeamHpAndMpPercent ();

				switch (battleCtrl.battleType) {
				case BattleType.BT_PVE_WORLD:
						battleWorldFinish ();
						break;
				case BattleType.BT_PVE_KING:
						battleKingFinish ();
						break;
				case BattleType.BT_PVP_ARENA:
						battlePVPFinish ();
						break;
				case BattleType.BT_PVE_GUARDIAN:
						battleGuardianFinish ();
						break;
				case BattleType.BT_PVE_WILD:
						battleWildFinish ();
						break;
				case BattleType.BT_PVE_GUILDBATTLE_NPC:
						battleGuildBattleNpcFinish ();
						break;
				case BattleType.BT_PVE_GUILDBATTLE_GUARDIAN:
						battleGuildBattleGuardianFinish ();
						break;
				case BattleType.BT_PVP_GUILDBATTLE_HERO:
						battleGuildBattleHeroFinish ();
						break;
				case BattleType.BT_PVP_KINGDOM_SEASON:
						battleKingseasonFinish ();
						break;
				default:
						// Battle types not listed send nothing and show no result screen here.
						break;
				}
				base.handleInvoke ();
		}

		/*
			获取血量基数      = 操作卡牌血量 / 操作卡牌公式血量加成

		*/
		private void getTeamHpAndMpPercent ()
		{
				teamHpMap = new Dictionary<string, double> ();
				teamMpMap = new Dictionary<string, double>();
				
				foreach (BattleHeroController curHero in battleCtrl.teamList) {

					// Heroes of this controller type are left out of both maps.
					if(curHero is  BattleKingSeasonController)
					{
						continue;
					}

						// Each value is curBattle[2] divided by getBattleProperty(3): 300 over
						// 1200 gives 0.25. Dictionary.Add throws on a repeated Id_I, so each
						// listed hero must have a distinct id.
						double curHp = curHero.curBattle[2] / curHero.getBattleProperty (3);
						teamHpMap.Add (curHero.data.Id_I, curHp);
						
						// The second map uses curBattle[3] over getBattleProperty(4) in the same
						// way.
						double curMp = curHero.curBattle[3] / curHero.getBattleProperty (4);
						teamMpMap.Add (curHero.data.Id_I, curMp);
				}
				
		}

		/// <summary>
		/// Builds monster ratios the same way as the team ones and posts them with both team maps
		/// under COMBAT_FAILED; handleWorldMessage handles the reply.
		/// </summary>
		private void battleWorldFinish ()
		{
				Dictionary<string, double> monsterHpMap = new Dictionary<string, double> ();
				
				foreach (BattleMonsterController monster in battleCtrl.enemyList) {
						double monsterHpPercent = monster.curBattle[2] / monster.getBattleProperty (3);
						// Monsters are keyed by data.Id, not Id_I; a later monster of the same id replaces an
						// earlier one's value.
						monsterHpMap [monster.data.Id] = monsterHpPercent;
				}

				// The city id comes from the DCity variable, not from HomeController.
				DCity city = FennoDexApplication.Instance.Variables ["DCity"] as DCity;
				HttpRequest request = HttpRequest.createInstance (typeof(MFinishBattle));
				request.HandleMessage = handleWorldMessage;
				
				MFinishBattle message = request.RequestData as MFinishBattle;
				message.OpType = MFinishBattleConstants.COMBAT_FAILED;
				message.TeamHpMap = teamHpMap;
				message.TeamMpMap = teamMpMap;
				message.MonsterHpMap = monsterHpMap;
				message.CityId=city.Id_I;
				
				HttpTransport.Instance.post (request);
				
				UIManager.waiting.show ();
		}

		private void battleKingFinish ()
		{

				// The kingdom request carries only its operation type; no HP data is sent.
				HttpRequest request = HttpRequest.createInstance (typeof(MKingdomOperation));
				request.HandleMessage = handleKingMessage;
				
				MKingdomOperation message = request.RequestData as MKingdomOperation;
				message.OpType = MKingdomOperationConstants.COMPETITION_LOSE;
				HttpTransport.Instance.post (request);
				
				UIManager.waiting.show ();
		}

		private void battlePVPFinish ()
		{
				// PVP sends no request and shows no waiting indicator; the lose screen is pushed
				// at once.
				UIManager.pushUI ("Battle", "UICombatLose", null, null);
		}

		private void battleGuardianFinish ()
		{

				// Only the first enemy is used, cast to BattleGuardianController.
				BattleGuardianController enemy = battleCtrl.enemyList [0] as BattleGuardianController;
				
				float oldHp = (float)(enemy.dGuardian.CurHpPercent * enemy.getBattleProperty (3));
				float endHp = enemy.curBattle [2];
				
				// Damage is the HP at battle start minus the HP left: CurHpPercent 0.5 on a
				// getBattleProperty(3) of 10000 gives 5000, and ending at 3200 reports 1800.
				float damage = oldHp - endHp;

				HttpRequest request = HttpRequest.createInstance (typeof(MGuardianOperation));
			
				request.HandleMessage = handleGuardianHttpMessage;
			
				MGuardianOperation message = request.RequestData as MGuardianOperation;
			
				message.OpType = MGuardianOperationConstants.TRAIN_GUARDIAN;
				message.GuardianId = enemy.dGuardian.Id_I;
				message.TrainDamage = damage;
				HttpTransport.Instance.post (request);
				UIManager.waiting.show ();
		}

		private void battleWildFinish ()
		{

				RoleController enemy = battleCtrl.curTeamTarget;
				
				// Only the current team target's ratio is sent, computed like the team values.
				double monsterHpPercent = enemy.curBattle [2] / enemy.getBattleProperty (3);
				HttpRequest request = HttpRequest.createInstance (typeof(MFoodWildBattle));
				request.HandleMessage = handleWildMessage;
				
				MFoodWildBattle message = request.RequestData as MFoodWildBattle;
				message.OpType = MFoodWildBattleConstants.END_ONCE_LEVEL;
				message.TeamHpMap = teamHpMap;
				message.TeamMpMap = teamMpMap;
				message.MonsterHpPercent = monsterHpPercent;
				message.BattleResult = 0;
				HttpTransport.Instance.post (request);
				
				UIManager.waiting.show ();
		}

		/// <summary>
		/// Sends both teams' state for a hero-against-hero guild battle, with the enemy values
		/// built from each enemy's damage and consumMp rather than from curBattle.
		/// </summary>
		private void battleGuildBattleHeroFinish ()
		{
				Dictionary<string, double> enemyTeamHpMap = new Dictionary<string, double> ();
				Dictionary<string, double> enemyTeamMpMap = new Dictionary<string, double> ();

				foreach (BattleHeroController enemy in battleCtrl.enemyList) {
						float damage = 0;
						// Negative damage is clamped to zero before the division, so an enemy with
						// damage -10 reports a ratio of 0.
						if (enemy.damage > 0) {
								damage = enemy.damage;
						}
						enemyTeamHpMap.Add (enemy.data.Id_I, damage/enemy.getBattleProperty (3));
						// The second map divides consumMp by getBattleProperty(4), again keyed by
						// Id_I, so repeated ids throw.
						enemyTeamMpMap.Add (enemy.data.Id_I, enemy.consumMp/enemy.getBattleProperty (4));
				}
				DGuildBattleStrongPoint strongPoint = FennoDexApplication.Instance.Variables ["selectPoint"] as DGuildBattleStrongPoint;
				HttpRequest request = HttpRequest.createInstance (typeof(MGuildBattleOperation));
				request.HandleMessage = handleGuildBattleMessage;
				
				MGuildBattleOperation message = request.RequestData as MGuildBattleOperation;
				message.OpType = MGuildBattleOperationConstants.COMPETITION_RES_RESULT;
				message.PointRefId = strongPoint.RefId;
				message.TeamHpMap = teamHpMap;
				message.TeamMpMap = teamMpMap;
				message.EnemyTeamHpMap = enemyTeamHpMap;
				message.EnemyTeamMpMap = enemyTeamMpMap;
				// All three guild battle senders and the kingdom season sender send Result 2 for
				// this outcome.
				message.Result = 2;
								
				HttpTransport.Instance.post (request);
				
				UIManager.waiting.show ();
		}

		private void battleGuildBattleGuardianFinish ()
		{
				BattleGuardianController guardianEnemy = battleCtrl.enemyList [0] as BattleGuardianController;
				
				float oldHp = (float)(guardianEnemy.dGuardian.CurHpPercent * guardianEnemy.getBattleProperty (3));
				float endHp = guardianEnemy.curBattle [2];
				
				// Uses the same start-minus-end damage formula as battleGuardianFinish, on the
				// first enemy.
				float damage = oldHp - endHp;
				DGuildBattleStrongPoint strongPoint = FennoDexApplication.Instance.Variables ["selectPoint"] as DGuildBattleStrongPoint;
				HttpRequest request = HttpRequest.createInstance (typeof(MGuildBattleOperation));
				request.HandleMessage = handleGuildBattleMessage;
				
				MGuildBattleOperation message = request.RequestData as MGuildBattleOperation;
				message.OpType = MGuildBattleOperationConstants.COMPETITION_RES_RESULT;
				message.PointRefId = strongPoint.RefId;
				message.TeamHpMap = teamHpMap;
				message.TeamMpMap = teamMpMap;
				message.Damage = damage;
				message.Result = 2;

				HttpTransport.Instance.post (request);
				
				UIManager.waiting.show ();
				
		}

		private void battleGuildBattleNpcFinish ()
		{
				MonsterController npcEnemy = battleCtrl.enemyList [0] as MonsterController;
				DGuildBattleStrongPoint strongPoint = FennoDexApplication.Instance.Variables ["selectPoint"] as DGuildBattleStrongPoint;
				HttpRequest request = HttpRequest.createInstance (typeof(MGuildBattleOperation));
				request.HandleMessage = handleGuildBattleMessage;
				
				MGuildBattleOperation message = request.RequestData as MGuildBattleOperation;
				message.OpType = MGuildBattleOperationConstants.COMPETITION_RES_RESULT;
				message.PointRefId = strongPoint.RefId;
				message.TeamHpMap = teamHpMap;
				message.TeamMpMap = teamMpMap;
				// Only the first enemy's own damage value is sent, without the clamping used for
				// the hero enemies.
				message.Damage = npcEnemy.damage;
				message.Result = 2;

				HttpTransport.Instance.post (request);
				
				UIManager.waiting.show ();
		}


		private void battleKingseasonFinish ()
		{
				HttpRequest request = HttpRequest.createInstance (typeof(MKingdomSeasonOperation));
				request.HandleMessage = handleKingSeasonHttpMessage;
				
				MKingdomSeasonOperation message = request.RequestData as MKingdomSeasonOperation;
				message.OpType = MKingdomSeasonOperationConstants.BATTLE_RESULT;
				message.Result = 2;
				HttpTransport.Instance.post (request);

				UIManager.waiting.show ();
		}

		private void handleWorldMessage (IRequest req)
		{
				// The failure is recorded against the level RefId stored in the battle's
				// sceneParam before the response is processed.
				DLevel level = battleCtrl.sceneParam ["BattleLevel"] as DLevel;
				TELROLIX.Native.GameDataStatistics.onFailed(level.RefId , "combat_lose");
				AudioManager.instance.stopMusic();	//在战斗里关掉音乐
				MFinishBattle orderRspMessage = MessageUtil.getResponseData (req) as MFinishBattle;
				// Each part of the response is merged only when present; missing parts leave the
				// stored data as it was.
				if (orderRspMessage.CityProfile != null) {
						K0Util.instance.updatePlayerData (orderRspMessage.CityProfile);
				}
				if (orderRspMessage.ResPlayerProfile != null) {
						K0Util.instance.updatePlayerData (orderRspMessage.ResPlayerProfile);
				}
				if (orderRspMessage.ResHeroList != null) {
						K0Util.instance.updatePlayerDataList ("HeroList", orderRspMessage.ResHeroList);
				}

				K0Util.instance.checkMessageExtension (orderRspMessage);
				
				UIManager.pushUI ("Battle", "UICombatLose", null, null);
				
				//隐藏等待显示状态
				UIManager.waiting.hide ();
		}

		private void handleKingMessage (IRequest req)
		{
				MKingdomOperation orderRspMessage = MessageUtil.getResponseData (req) as MKingdomOperation;
				if (orderRspMessage.ResKingdom != null) {
						K0Util.instance.updatePlayerData (orderRspMessage.ResKingdom);
				}
				K0Util.instance.checkMessageExtension (orderRspMessage);
				
				// Unlike the other lose screens, this one receives LuaUtil.getIconstValue("48") as
				// its parameter.
				UIManager.pushUI ("Battle", "UICombatLose", LuaUtil.getIconstValue ("48"), null);
				
				//隐藏等待显示状态
				UIManager.waiting.hide ();
		}

		private void handleGuildBattleMessage (IRequest req)
		{
				MGuildBattleOperation orderRspMessage = MessageUtil.getResponseData (req) as MGuildBattleOperation;
				int resultType = orderRspMessage.Result;
				// A Result of 3 hides the indicator, offers a dialog whose confirm returns to the
				// GuildCombat scene, and returns before any data is updated or any result screen
				// is shown.
				if (resultType == 3) {
						//赛季结束请求失败
						UIManager.waiting.hide();
						UIManager.Instance.popConfirmDlg("ui.guildbattle.over",backToGuildCombat,null,"CommonConfirm");
						return;
				}

				DGuildBattleStrongPoint strongPointRes = orderRspMessage.GuildBattleStrongPoint;
				// The returned strong point is merged into the stored guildBattlePointList.
				K0Util.instance.updatePlayerData ("guildBattlePointList", strongPointRes);

				K0Util.instance.updatePlayerData (orderRspMessage.ResGuildMember);
				K0Util.instance.checkMessageExtension (orderRspMessage);
				
				float damage = 0.0f;
				// The damage shown is the sum of each enemy's positive damage; negative values add
				// nothing.
				foreach (RoleController role in battleCtrl.enemyList) {
						if (role.damage > 0) {
								damage += role.damage;
						}
				}

				Dictionary<string, object> guildParam = new Dictionary<string, object> ();
				guildParam.Add ("type", resultType);
				guildParam.Add ("damage", damage);
				UIManager.pushUI ("Battle", "UIGuildCombatJieSuan", guildParam, null);

				//隐藏等待显示状态
				UIManager.waiting.hide ();
		}

		/// <summary>
		/// Also serves as the confirm callback for the kingdom season over dialog, so both modes
		/// return to the same scene.
		/// </summary>
		private void backToGuildCombat()
		{
			FennoDexApplication.switchScene("GuildCombat",null);
		}

		private void handleGuardianHttpMessage (IRequest req)
		{
				MGuardianOperation rspMessage = MessageUtil.getResponseData (req) as MGuardianOperation;
				if (rspMessage.ResPlayerProfile != null) {
						K0Util.instance.updatePlayerData (rspMessage.ResPlayerProfile);
				}
				if (rspMessage.ResVipData != null) {
						K0Util.instance.updatePlayerData (rspMessage.ResVipData);
				}
				if (rspMessage.ResGuildMember != null) {
						K0Util.instance.updatePlayerData (rspMessage.ResGuildMember);
				}
				if (rspMessage.ResGuardian != null) {
						K0Util.instance.updatePlayerData ("GuardianList", rspMessage.ResGuardian);
				}

				K0Util.instance.checkMessageExtension (rspMessage);
				
				Dictionary<string, object> param = new Dictionary<string, object> ();
				param.Add ("isKilled", rspMessage.IsKilled);
				param.Add ("isLevelUp", rspMessage.IsLevelUp);
				// ResGuardian is passed even when it is null, since it is added without the null
				// check applied above.
				param.Add ("guardian", rspMessage.ResGuardian);
				UIManager.pushUI ("Battle", "UIShsCombatSuccess", param, null);

				UIManager.waiting.hide ();
		}

		private void handleWildMessage (IRequest req)
		{
				AudioManager.instance.stopMusic();	//在战斗里关掉音乐
				MFoodWildBattle orderRspMessage = MessageUtil.getResponseData (req) as MFoodWildBattle;
				if (orderRspMessage.ResFoodCity != null) {
						K0Util.instance.updatePlayerData (orderRspMessage.ResFoodCity);
				}
				if (orderRspMessage.ResHeroList != null) {
						K0Util.instance.updatePlayerDataList ("HeroList", orderRspMessage.ResHeroList);
				}

				K0Util.instance.checkMessageExtension (orderRspMessage);
				
				UIManager.pushUI ("Battle", "UICombatLose", null, null);
				
				
				UIManager.waiting.hide ();
		}


		private void handleKingSeasonHttpMessage (IRequest req)
		{
				
				MKingdomSeasonOperation rspMessage = MessageUtil.getResponseData (req) as MKingdomSeasonOperation;
				int resultType = rspMessage.Result;
				
				// Result 3 follows the same early-return path as the guild battle handler,
				// including the GuildCombat scene switch on confirm.
				if (resultType == 3) {
						//赛季结束请求失败
						UIManager.waiting.hide();
						UIManager.Instance.popConfirmDlg("ui.kingseason.over",backToGuildCombat,null,"CommonConfirm");
						return;
				}

				//---------更新成员的个人匹配完成
				LuaUtil.setValueWithStringKeyToDictionary(FennoDexApplication.Instance.Variables,"SelfKingdomSeasonMatching",rspMessage.SelfMatch);
				
				Dictionary<string, object> kingCombatJieSuanParam = new Dictionary<string, object> ();
				kingCombatJieSuanParam.Add ("type", resultType);
				UIManager.pushUI ("Battle", "UIKingSeasonCombatJieSuan", kingCombatJieSuanParam, null);
				
		
				// Here checkMessageExtension runs after the result UI is pushed, while the other
				// handlers run it before.
				K0Util.instance.checkMessageExtension (rspMessage);
				
				UIManager.waiting.hide ();
		}


}
