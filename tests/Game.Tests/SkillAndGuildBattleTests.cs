/*
 * Tests for king skill selection, the hero skill upgrade popup and request, buying skill point
 * resets, and the guild battle open, screen, declarations, attempt purchases and ranking. Each
 * test builds its prefabs in code with Prefabs and registers them as bundle assets, and it fills
 * app.Variables, string tables and data tables with just the records its code path reads. Clicks
 * go through SendMessage("OnClick"), and frames are pumped so that pop-ups load and server replies
 * arrive. The asserts then read the message the server received, the labels shown, and the
 * variables replaced from the reply.
 */
using System.Collections.Generic;
using com.message.thrift.city;
using com.model.bean.game.spec;
using com.model.thrift.game;
using FennoDex.Action;
using FennoDex.Event;
using FennoDex.UI;
using FennoDex.Util;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
	/// <summary>
	/// Combat preparation: choosing king skills, the skill upgrade popup and the upgrade request,
	/// buying skill points back, and the guild battle (opening it, its screen, picking a guild's
	/// declaration, buying attempts, the ranking), against the game server stand-in with each
	/// test's own data.
	/// </summary>
	public class SkillAndGuildBattleTests : GameTestBase
	{
		/// <summary>A processor on target with the action for the event, as a scene's root carries it.</summary>
		private static T On<T>(GameObject target, string fireKey) where T : AbstractAction
		{
			// AT_REPEAT lets the action fire on every matching event rather than only the first.
			// The processor's collection holds only this action.
			ActionProcessor processor = target.AddComponent<ActionProcessor>();
			T action = new GameObject(typeof(T).Name).AddComponent<T>();
			action.fireKey = fireKey;
			action.actionType = ActionType.AT_REPEAT;
			processor.actionList = new ActionCollection();
			processor.actionList.Param.Add(new ActionCollectionItem { Action = action });
			return action;
		}

		/// <summary>The Home scene the game is in: its root, with the pop-up action its scene wires.</summary>
		private GameObject Home()
		{
			// The root is parented under the application object, and current_scene and HomeRoot
			// are set so that pop-ups opened while the scene is Home find this root and its
			// Game.PopUI action.
			GameObject home = new GameObject("Home");
			home.transform.SetParent(appObject.transform, false);
			app.Variables["current_scene"] = "Home";
			app.Variables["HomeRoot"] = home;
			On<PopUIAction>(home, "Game.PopUI");
			return home;
		}

		/// <summary>The confirm dialog of the Global bundle and the action that opens it.</summary>
		private void ShipConfirmDialog()
		{
			// The dialog's textLabel is a UILabel on its "Text" child, which is the label the
			// tests read back. The action registered on POP_CONFIRM_DLG is what opens the dialog.
			GameObject prefab = Prefabs.Make("CommonConfirm-2");
			prefab.AddComponent<ConfirmDialogue>().textLabel = Prefabs.Child(prefab, "Text").AddComponent<UILabel>();
			AssetBundle.RegisterAsset("CommonConfirm-2", prefab);
			OnApplication<PopConfirmDlgAction>(UIManager.POP_CONFIRM_DLG);
		}

		/// <summary>
		/// Returns null when no screen is open or when the current screen is not a confirm dialog.
		/// </summary>
		private static ConfirmDialogue Dialog() => UIManager.Instance.getCurUI()?.GetComponent<ConfirmDialogue>();

		/// <summary>
		/// Returns the first message of type T the server received, or null if none was sent.
		/// </summary>
		private T Sent<T>() where T : class => server.Received.Find(m => m is T) as T;

		private static ISkill Skill(string id, int isActive, int maxLevel) => new ISkill { Id = id, Icon = "icon-" + id, IsActive = isActive, MaxLevel = maxLevel };

		private static DVip Vip(int level, int skillPointTimes, int guildBattleTimes) => new DVip { VipLevel = level, VipBuySkillPointTimes = skillPointTimes, RemainGuildBattleTimes = guildBattleTimes };

		private static GameObject[] Children(GameObject parent, params string[] names) => System.Array.ConvertAll(names, n => Prefabs.Child(parent, n));

		private static T[] Widgets<T>(GameObject parent, params string[] names) where T : Component => System.Array.ConvertAll(names, n => Prefabs.Child(parent, n).AddComponent<T>());

		// Skills.

		/// <summary>
		/// The king's skill choice popup of the Home bundle: a grid of skill items, each with its
		/// choose button (ChooseKingSkillDelegate) naming the item.
		/// </summary>
		private void KingWithSkills(params string[] equipped)
		{
			// Only sk-b and sk-c get display names, because the choice popup shows only unequipped
			// skills. In each test here sk-a is equipped.
			LoadBundles("Home");
			Strings("{\"ui.skill.name.sk-b\": \"Frost\", \"ui.skill.name.sk-c\": \"Blaze\"}");
			Table(Skill("sk-a", 1, 5), Skill("sk-b", 1, 5), Skill("sk-c", 1, 5));
			app.Variables["DPlayerProfile"] = new DPlayerProfile { Id_I = "p-1" };
			app.Variables["DKingdom"] = new DKingdom { Id_I = "k-1", SkillList = new List<string>(equipped), SkillAllList = new List<string> { "sk-a", "sk-b", "sk-c" } };
			UIKingSkillItemController item = Prefabs.Make<UIKingSkillItemController>("UIKingSkillItem");
			// Each offered item's choose button points at its own item, so the click knows which
			// skill it stands for.
			Prefabs.Child(item.gameObject, "choose").AddComponent<ChooseKingSkillDelegate>().uiRoot = item.gameObject;
			UIKingSkillChoiceController choice = Prefabs.Make<UIKingSkillChoiceController>("UIKingSkillchoice");
			choice.skillItem = item.gameObject;
			choice.gridTrans.gameObject.AddComponent<UIGrid>();
			AssetBundle.RegisterAsset("UIKingSkillchoice", choice.gameObject);
			Home();
		}

		private static UIKingSkillItemController[] OfferedSkills() =>
			UIManager.Instance.getCurUI().GetComponent<UIKingSkillChoiceController>().gridTrans.GetComponentsInChildren<UIKingSkillItemController>();

		[Fact]
		public void SkillChosenForAnEmptySlotOfTheKingIsSentAndTheKingdomTakesTheServersSkillList()
		{
			// The reply's ResKingdom carries the SkillList that is expected to replace the local
			// kingdom's list.
			StartServer(("MKingdomOperation_3.json", "{\"ResKingdom\": {\"Id_I\": \"k-1\", \"Mark\": 2, \"SkillList\": [\"sk-a\", \"sk-c\"], \"SkillAllList\": [\"sk-a\", \"sk-b\", \"sk-c\"]}}"));
			KingWithSkills("sk-a");
			GameObject detail = new GameObject("UIKingDetail-1");
			// The slot name carries the slot number: "jineng2" is sent as IndexPoint 1, and
			// "jineng3" in the next test as 2.
			GameObject slot = Prefabs.Child(detail, "jineng2");
			slot.AddComponent<OpenSkillChoiceDelegate>().uiRoot = detail;

			slot.SendMessage("OnClick");
			Engine.RunFrames(2);
			UIKingSkillItemController[] offered = OfferedSkills();
			// The offered items follow SkillAllList order with the equipped sk-a left out, so only
			// sk-b (Frost) and sk-c (Blaze) remain.
			Assert.Equal(new[] { "Frost", "Blaze" }, System.Array.ConvertAll(offered, i => i.uiSkillName.text));
			Assert.Equal("icon-sk-c", offered[1].uiSkillIcon.spriteName);
			offered[1].transform.Find("choose").SendMessage("OnClick");
			// Choosing a skill closes the popup. Waiting until no screen is current also waits for
			// the request to go out and its reply to be applied.
			RunUntil(() => UIManager.Instance.getCurUI() == null);

			MKingdomOperation sent = Sent<MKingdomOperation>();
			Assert.Equal(MKingdomOperationConstants.ADD_SKILL, sent.OpType);
			Assert.Equal("p-1", sent.PlayerId);
			Assert.Equal("sk-c", sent.SkillId);
			Assert.Equal(1, sent.IndexPoint);
			Assert.Equal(new List<string> { "sk-a", "sk-c" }, ((DKingdom)app.Variables["DKingdom"]).SkillList);
		}

		[Fact]
		public void SkillChosenOverAnEquippedSkillSwapsItInThatSlot()
		{
			StartServer(("MKingdomOperation_4.json", "{\"ResKingdom\": {\"Id_I\": \"k-1\", \"Mark\": 2, \"SkillList\": [\"sk-b\", \"sk-c\"]}}"));
			KingWithSkills("sk-a", "sk-c");
			// The equipped skill's icon sits in the third slot of the king's screen.
			UIKingSkillIconController icon = Prefabs.Make<UIKingSkillIconController>("skillIcon");
			icon.setInfo(Skill("sk-a", 1, 5));
			GameObject slot = Prefabs.Child(new GameObject("skills"), "jineng3");
			GameObject button = Prefabs.Child(slot, "button");
			button.AddComponent<OpenSkillChoiceDelegate>().uiRoot = icon.gameObject;

			button.SendMessage("OnClick");
			Engine.RunFrames(2);
			// With sk-a and sk-c equipped, sk-b is the only skill offered.
			UIKingSkillItemController offered = Assert.Single(OfferedSkills());
			offered.transform.Find("choose").SendMessage("OnClick");
			RunUntil(() => UIManager.Instance.getCurUI() == null);

			MKingdomOperation sent = Sent<MKingdomOperation>();
			// For a swap, SkillId names the skill being replaced and SkillIdChange the one chosen.
			Assert.Equal(MKingdomOperationConstants.CHANGE_SKILL, sent.OpType);
			Assert.Equal("sk-a", sent.SkillId);
			Assert.Equal("sk-b", sent.SkillIdChange);
			Assert.Equal(2, sent.IndexPoint);
			Assert.Equal(new List<string> { "sk-b", "sk-c" }, ((DKingdom)app.Variables["DKingdom"]).SkillList);
		}

		/// <summary>
		/// The hero info screen's data as the upgrade buttons read it, and the skill upgrade popup
		/// of the Global bundle with its two condition tips.
		/// </summary>
		private UIHeroInfoController HeroInfo(int activeLevel, int maxLevel)
		{
			LoadBundles("Global");
			Strings("{\"ui.skill.name.sk-a\": \"Cleave\", \"ui.skill.discription.sk-a\": \"Hits all in front\"}");
			Table(Skill("sk-a", 1, maxLevel));
			Table(new IHero { Id = "hero-1", ActiveSkill = "sk-a", PassiveSkill = "sk-p" });
			UIHeroSkillUpgradeController popup = Prefabs.Make<UIHeroSkillUpgradeController>("UISkillUP");
			// The two condition tips are labels "1" and "2" under skillCondition.
			Widgets<UILabel>(popup.skillCondition.gameObject, "1", "2");
			// The next-level label and its description are each moved under their own parent,
			// whose active state the asserts read to see whether the next level is shown.
			popup.nextSkillLevel.transform.SetParent(Prefabs.Child(popup.gameObject, "nextLevel").transform, false);
			popup.nextSkillDiscription.transform.SetParent(Prefabs.Child(popup.gameObject, "nextDescription").transform, false);
			AssetBundle.RegisterAsset("UISkillUP", popup.gameObject);
			UIHeroInfoController info = Prefabs.Make<UIHeroInfoController>("UIHeroInfo");
			info.heroData = new DHero { Id_I = "h-1", RefId = "hero-1", ActiveSkillLv = activeLevel, Level = 10 };
			return info;
		}

		private static GameObject SkillButton(UIHeroInfoController info, string slot)
		{
			// The button sits under a parent named after the slot. For slot "1" the popup opens on
			// the hero's ActiveSkill, sk-a.
			GameObject button = Prefabs.Child(new GameObject(slot), "upgrade");
			button.AddComponent<OpenSkillUpgradeDelegate>().uiRootCtrl = info;
			return button;
		}

		[Fact]
		public void UpgradePopupShowsTheSkillsNextLevelBelowItsMaximumAndNoneAtIt()
		{
			UIHeroInfoController info = HeroInfo(3, 4);
			GameObject home = Home();
			// The pop-up action is still reachable through WorldRoot, yet the button is expected
			// to open nothing while the scene is World.
			app.Variables["current_scene"] = "World";
			app.Variables["WorldRoot"] = home;

			SkillButton(info, "1").SendMessage("OnClick");
			Engine.RunFrames(2);
			Assert.Null(UIManager.Instance.getCurUI());

			app.Variables["current_scene"] = "Home";
			SkillButton(info, "1").SendMessage("OnClick");
			Engine.RunFrames(2);
			UIHeroSkillUpgradeController popup = UIManager.Instance.getCurUI().GetComponent<UIHeroSkillUpgradeController>();
			Assert.Equal("sk-a", popup.CurSkillId);
			Assert.Equal("Cleave", popup.skillName.text);
			// Level 3 of a maximum of 4 shows 3 as current and 4 as next, with the condition tips
			// hidden.
			Assert.Equal("3", popup.curSkillLevel.text);
			Assert.Equal("4", popup.nextSkillLevel.text);
			Assert.True(popup.nextSkillLevel.transform.parent.gameObject.activeSelf);
			Assert.False(popup.skillCondition.gameObject.activeSelf);

			// At level 4 of 4 there is no next level, so both the next-level and next-description
			// parents are hidden.
			info.heroData.ActiveSkillLv = 4;
			SkillButton(info, "1").SendMessage("OnClick");
			Engine.RunFrames(2);
			popup = UIManager.Instance.getCurUI().GetComponent<UIHeroSkillUpgradeController>();
			Assert.Equal("4", popup.curSkillLevel.text);
			Assert.False(popup.nextSkillLevel.transform.parent.gameObject.activeSelf);
			Assert.False(popup.nextSkillDiscription.transform.parent.gameObject.activeSelf);
		}

		[Fact]
		public void UpgradeIsNotSentForAFriendsHeroAndTheServersRefusalOfAnAwakenSkillIsShown()
		{
			StartServer(("MHeroOperation_4.json", "{\"error\": {\"code\": \"301\", \"message\": \"error.skill.maxLevel\"}}"));
			UIHeroInfoController info = HeroInfo(4, 4);
			RecordingAction errors = OnApplication<RecordingAction>(FrameworkEventType.COMMON_ERROR);
			app.Variables["DCity"] = new DCity { Id_I = "c-1" };
			// The slot name "awaken2" is expected to become AwakeSkillNum 2 in the request, with
			// IsActiveSkill set.
			UISkillController slot = Prefabs.Make<UISkillController>("awaken2");
			slot.heroData = info.heroData;
			slot.skillId = "sk-w";
			HeroSkillUpgradeDelegate button = Prefabs.Child(slot.gameObject, "button").AddComponent<HeroSkillUpgradeDelegate>();
			button.uiRoot = slot;

			app.Variables["isFriendHome"] = true;
			button.SendMessage("OnClick");
			// In a friend's home the click must post nothing, even after 20 frames.
			Engine.RunFrames(20);
			Assert.Equal(0, server.Posts);

			app.Variables["isFriendHome"] = false;
			button.SendMessage("OnClick");
			RunUntil(() => errors.got.Count > 0);

			MHeroOperation sent = Sent<MHeroOperation>();
			Assert.Equal(MHeroOperationConstants.HEROSKILLUPGRADE, sent.OpType);
			Assert.Equal("c-1", sent.CityId);
			Assert.Equal("h-1", sent.HeroId);
			Assert.Equal("sk-w", sent.SkillId);
			Assert.Equal(2, sent.AwakeSkillNum);
			Assert.True(sent.IsActiveSkill);
			Assert.Equal("error.skill.maxLevel", errors.got[0]["message"]);
			// The waiting overlay shown for the request is expected to be hidden again once the
			// error arrives.
			Assert.False(UIManager.waiting.gameObject.activeSelf);
		}

		[Fact]
		public void SkillPointResetIsRefusedWithoutVipTimesOrDiamondsAndOtherwiseAsksWithItsPrice()
		{
			StartServer();
			LoadBundles("Global");
			ShipConfirmDialog();
			Strings("{\"ui.confirmDlg.confirm.reset skill point or not\": \"Reset for {0} diamonds? {1} left\"}");
			RecordingAction errors = OnApplication<RecordingAction>(FrameworkEventType.COMMON_ERROR);
			// constant-9's Value of 20 is the reset price. CurRes[1] holds 19, one short, until it
			// is raised to 20 below.
			Table(new IConstant { Id = "constant-9", Value = 20 });
			Table(new IVip { Id = "0" }, new IVip { Id = "2" });
			DPlayerProfile profile = new DPlayerProfile { CurRes = new List<long> { 500, 19 } };
			app.Variables["DPlayerProfile"] = profile;
			GameObject button = new GameObject("ResetSkillPoint");
			button.AddComponent<ResetSkillPointDelegate>();

			// VIP 0 is refused for level; VIP 2 with no buy times is refused for times; VIP 2 with
			// one time but only 19 diamonds is refused for price. None of these opens a dialog.
			foreach (DVip vip in new[] { Vip(0, 0, 0), Vip(2, 0, 0), Vip(2, 1, 0) })
			{
				app.Variables["DVip"] = vip;
				button.SendMessage("OnClick");
			}
			Assert.Null(Dialog());
			profile.CurRes[1] = 20;
			button.SendMessage("OnClick");
			Engine.RunFrames(20);

			Assert.Equal(new object[] { "ui.confirmDlg.error.this function need 1 of vipLevel", "ui.confirmDlg.error.no.skillPoint.buy.times", "ui.confirmDlg.error.need 20 diamond" },
				errors.got.ConvertAll(e => e["message"]));
			// With 20 diamonds the dialog fills {0} with the price 20 and {1} with the one
			// remaining time, and nothing is posted before the player confirms.
			Assert.Equal("Reset for 20 diamonds? 1 left", Dialog().textLabel.text);
			Assert.Equal(0, server.Posts);
		}

		// Guild battle.

		private static DGuildBattleStrongPoint Point(string refId, int state, long ownMs, long enemyMs) =>
			new DGuildBattleStrongPoint { RefId = refId, PointState = state, WinnerId = "", GuildOccupyTime = new Dictionary<string, long> { { "g-1", ownMs }, { "g-2", enemyMs } } };

		[Fact]
		public void OpeningTheGuildBattleStoresTheBattleAndItsPointsAndSwitchesToTheBattleScene()
		{
			StartServer(("MGuildBattleOperation_0.json", "{\"GuildBattle\": {\"StartTime\": 1000, \"EndTime\": 9000}, \"ResGuildBattleStrongPointList\": [{\"RefId\": \"gbp-1\", \"PointState\": 1}, {\"RefId\": \"gbp-2\"}]}"));
			RecordingAction switches = OnApplication<RecordingAction>("Game.SwitchScene");

			// The click posts OPEN_BATTLE. The reply's GuildBattle and its point list are stored
			// as variables, and a scene switch to GuildCombat is raised.
			new GameObject("GuildBattle").AddComponent<OpenGuildBattleDelegate>().SendMessage("OnClick");
			RunUntil(() => switches.got.Count > 0);

			Assert.Equal(MGuildBattleOperationConstants.OPEN_BATTLE, Sent<MGuildBattleOperation>().OpType);
			Assert.Equal("GuildCombat", switches.got[0]["sceneName"]);
			Assert.Equal(9000, ((DGuildBattle)app.Variables["DGuildBattle"]).EndTime);
			// The battle scene and its screen read the points under this name.
			List<DGuildBattleStrongPoint> points = (List<DGuildBattleStrongPoint>)app.Variables["guildBattlePointList"];
			Assert.Equal(new[] { "gbp-1", "gbp-2" }, points.ConvertAll(p => p.RefId));
			Assert.Equal(1, points[0].PointState);
		}

		/// <summary>
		/// The guild battle screen of the GuildCombat bundle (as GuildBattleSceneController makes it)
		/// with two point slots, the point time widget it places in them, and the data the guild
		/// scene leaves: own guild g-1, enemy g-2, two points.
		/// </summary>
		private UIGuildBattleController BattleScreen(params DGuildBattleStrongPoint[] points)
		{
			LoadBundles("GuildCombat");
			UIGuildBattlePointTimeController time = Prefabs.Make<UIGuildBattlePointTimeController>("time");
			GameObject t = time.gameObject;
			time.guildTimeL = Widgets<UILabel>(t, "own", "enemy");
			time.heroTimeL = Widgets<UILabel>(t, "heroL", "heroR");
			time.headLIconS = Children(t, "headL0", "headL1", "headL2", "headL3");
			time.headRIconS = Children(t, "headR0", "headR1", "headR2", "headR3");
			// Only the third head icon on each side gets a "time" label.
			Widgets<UILabel>(time.headLIconS[2], "time");
			Widgets<UILabel>(time.headRIconS[2], "time");
			time.arrowsG = Children(t, "arrowL", "arrowR");
			time.headG = Children(t, "headL", "headR");
			time.effectG = Children(t, "effectL", "effectR");
			time.headT = Widgets<UITexture>(t, "texL", "texR");
			UIGuildBattleController screen = Prefabs.Make<UIGuildBattleController>("UIGuildCombat");
			GameObject s = screen.gameObject;
			screen.timeO = t;
			screen.timeTrans = System.Array.ConvertAll(Children(s, "slot1", "slot2"), g => g.transform);
			screen.guildNameL = Widgets<UILabel>(s, "name0", "name1", "name2");
			screen.guildPointL = Widgets<UILabel>(s, "ownPoint", "enemyPoint");
			screen.guildMemberNumL = Widgets<UILabel>(s, "ownMembers", "enemyMembers");
			screen.declarationL = Widgets<UILabel>(s, "ownWords", "enemyWords");
			screen.iconS = Widgets<UISprite>(s, "ownIcon", "enemyIcon");
			// The declaration panels carry AnimationEventListener, through which their "over"
			// events arrive, and they start hidden.
			screen.declarationG = System.Array.ConvertAll(Widgets<AnimationEventListener>(s, "ownDeclaration", "enemyDeclaration"), l => l.gameObject);
			foreach (GameObject declaration in screen.declarationG)
				declaration.SetActive(false);
			AssetBundle.RegisterAsset("UIGuildCombat", screen.gameObject);

			Strings("{\"ui.guildbattle.leftchallengetime\": \"{0} attempts left\"}");
			Table(new IGuildBattleStrongPoint { Id = "gbp-1", AwardList = new string[0] }, new IGuildBattleStrongPoint { Id = "gbp-2", AwardList = new string[0] });
			app.Variables["DGuild"] = new DGuild { Id_I = "g-1", Name_K = "Lions", Icon = "lion", Declaration = "Hold", MemberList = new List<string> { "m-1", "m-2" } };
			app.Variables["EnemyGuild"] = new DGuild { Id_I = "g-2", Name_K = "Wolves", Icon = "wolf", Declaration = "Howl", MemberList = new List<string> { "m-9" } };
			app.Variables["DGuildMember"] = new DGuildMember { NickName = "Ann", GuildBattleTimes = 2 };
			app.Variables["DKingdom"] = null;
			// EndTime is 3,725,900 ms ahead, which is 3725.9 seconds. That is shown as 01:02:05,
			// since 3725 = 3600 + 2×60 + 5 and the fraction is dropped.
			app.Variables["DGuildBattle"] = new DGuildBattle { EndTime = app.getGlobalTime() + 3725900 };
			app.Variables["guildBattlePointList"] = new List<DGuildBattleStrongPoint>(points);
			GameObject scene = new GameObject("GuildCombat");
			scene.transform.SetParent(appObject.transform, false);
			app.Variables["current_scene"] = "GuildCombat";
			app.Variables["GuildCombatRoot"] = scene;
			// The screen is instantiated under uiMainAttach, and one frame lets it fill its labels
			// and place one time widget in each slot.
			GameObject ui = UINode.create("GuildCombat", "UIGuildCombat", UIManager.Instance.uiMainAttach);
			Engine.RunFrames(1);
			return ui.GetComponent<UIGuildBattleController>();
		}

		private static UIGuildBattlePointTimeController TimeWidget(UIGuildBattleController screen, int slot) =>
			screen.timeTrans[slot].GetChild(0).GetComponent<UIGuildBattlePointTimeController>();

		[Fact]
		public void BattleScreenScoresEachSidesOccupationSecondsAndColoursEachPointForItsHolder()
		{
			// Own totals: 125400 + 1000 = 126400 ms, shown as "126". Enemy totals: 3000 + 61000 =
			// 64000 ms, shown as "64".
			UIGuildBattleController screen = BattleScreen(Point("gbp-1", 0, 125400, 3000), Point("gbp-2", 1, 1000, 61000));

			Assert.Equal("126", screen.guildPointL[0].text);
			Assert.Equal("64", screen.guildPointL[1].text);
			// GuildBattleTimes of 2 fills "{0} attempts left".
			Assert.Equal("2 attempts left", screen.challengeNumL.text);
			Assert.Equal(new[] { "Lions", "Lions", "Wolves" }, System.Array.ConvertAll(screen.guildNameL, l => l.text));
			Assert.Equal("1", screen.guildMemberNumL[1].text);
			Assert.Equal("Howl", screen.declarationL[1].text);
			Assert.Equal("01:02:05", screen.countDownL.text);

			UIGuildBattlePointTimeController first = TimeWidget(screen, 0);
			// Per point the seconds are truncated: 125400 ms shows "125" and 3000 ms shows "3".
			Assert.Equal("125", first.guildTimeL[0].text);
			Assert.Equal("3", first.guildTimeL[1].text);
			// Point state 0 gets the "qilan" flag and state 1 gets "qihong".
			Assert.Equal("qilan", first.flagS.spriteName);
			Assert.True(first.headLIconS[0].activeSelf);
			UIGuildBattlePointTimeController second = TimeWidget(screen, 1);
			Assert.Equal("qihong", second.flagS.spriteName);
			// The slider is the own share of the point's total: 1000 / (1000 + 61000) = 1/62.
			Assert.Equal(1f / 62f, second.sliderS.value, 4);
			Assert.True(second.headRIconS[1].activeSelf);
			Assert.False(second.headLIconS[0].activeSelf);

			// A point this player won that is empty again opens its empty-point screen once.
			RecordingAction popUps = OnApplication<RecordingAction>("Game.PopUI");
			app.Variables["DPlayerProfile"] = new DPlayerProfile { Id_I = "p-1" };
			DGuildBattleStrongPoint won = ((List<DGuildBattleStrongPoint>)app.Variables["guildBattlePointList"])[0];
			(won.ChangeStateTime, won.WinnerId) = (5000, "p-1");
			first.onClick();
			Engine.RunFrames(2);
			Assert.Equal("UIgonghuizhan-dian-kong", Assert.Single(popUps.got)["uiName"]);
		}

		[Fact]
		public void GuildIconShowsItsDeclarationUntilItsAnimationEndsInTheOrderOpened()
		{
			UIGuildBattleController screen = BattleScreen(Point("gbp-1", 0, 0, 0), Point("gbp-2", 0, 0, 0));
			GuildBattleSelectIconDelegate own = new GameObject("icon1").AddComponent<GuildBattleSelectIconDelegate>(), enemy = new GameObject("icon2").AddComponent<GuildBattleSelectIconDelegate>();
			own.ctrl = enemy.ctrl = screen;

			enemy.SendMessage("OnClick");
			own.SendMessage("OnClick");
			enemy.SendMessage("OnClick");
			// Both panels are shown. Clicking the enemy icon again while its panel is open leaves
			// the two panels as they are.
			Assert.True(screen.declarationG[0].activeSelf && screen.declarationG[1].activeSelf);

			// The panels' animations end as the Animator reports it.
			screen.declarationG[0].GetComponent<AnimationEventListener>().callback("over");
			// Each "over" event closes the earliest opened panel still shown, whichever listener
			// reported it. The enemy panel was opened first, so it closes first.
			Assert.False(screen.declarationG[1].activeSelf);
			Assert.True(screen.declarationG[0].activeSelf);
			screen.declarationG[1].GetComponent<AnimationEventListener>().callback("over");
			Assert.False(screen.declarationG[0].activeSelf);
		}

		/// <summary>The buy button of the battle screen with the price table and VIP attempts it reads.</summary>
		private ButGuildBattleTimesDelegate BuyButton(DVip vip)
		{
			LoadBundles("Global");
			ShipConfirmDialog();
			Strings("{\"ui.guildbattle.isbuy\": \"Buy for {0}? {1} left\", \"ui.guildbattle.leftchallengetime\": \"{0} attempts left\"}");
			Table(new IVip { Id = "3", GuildBattleTimes = 5 });
			// Prices are indexed by attempts already bought: VIP level 3 allows 5 attempts, and
			// past the end of the list the last price applies.
			Table(new IGuild { Id = "1", GuildBattleDiamond = new[] { 10, 20, 40 } });
			app.Variables["DVip"] = vip;
			ButGuildBattleTimesDelegate buy = new GameObject("Buy").AddComponent<ButGuildBattleTimesDelegate>();
			buy.ctrl = Prefabs.Make<UIGuildBattleController>("UIGuildCombat");
			buy.ctrl.challengeNumL.text = "0 attempts left";
			return buy;
		}

		[Fact]
		public void BuyingAnAttemptAsksWithThePriceOfTheAttemptsUsedThenShowsTheServersCount()
		{
			StartServer(("MVipOperation_4.json", "{\"ResVipData\": {\"Id_I\": \"v-1\", \"Mark\": 2, \"VipLevel\": 3, \"RemainGuildBattleTimes\": 3}, \"ResGuildMember\": {\"Id_I\": \"m-1\", \"Mark\": 2, \"GuildBattleTimes\": 1}}"));
			// Four of five attempts remain, so one has been bought, which gives price index 1, or
			// 20 diamonds.
			ButGuildBattleTimesDelegate buy = BuyButton(Vip(3, 0, 4));

			buy.SendMessage("OnClick");
			Assert.Equal("Buy for 20? 4 left", Dialog().textLabel.text);
			Assert.Equal(0, server.Posts);
			// Confirming posts the purchase. The reply replaces DVip (3 remaining) and
			// DGuildMember (1 attempt), and the screen label follows the member's count.
			Dialog().onConfirm();
			RunUntil(() => buy.ctrl.challengeNumL.text == "1 attempts left");

			Assert.Equal(MVipOperationConstants.BUY_GUILD_BATTLE, Sent<MVipOperation>().OpType);
			Assert.Equal(3, ((DVip)app.Variables["DVip"]).RemainGuildBattleTimes);
			Assert.Equal(1, ((DGuildMember)app.Variables["DGuildMember"]).GuildBattleTimes);
		}

		[Fact]
		public void BuyingPastTheVipAttemptsAsksTheLastPriceAndTheServersRefusalIsShown()
		{
			StartServer(("MVipOperation_4.json", "{\"error\": {\"code\": \"402\", \"message\": \"error.vip.noTimes\"}}"));
			RecordingAction errors = OnApplication<RecordingAction>(FrameworkEventType.COMMON_ERROR);
			ButGuildBattleTimesDelegate buy = BuyButton(Vip(3, 0, 0));

			buy.SendMessage("OnClick");
			// No attempts remain, so five have been bought; that is past the three prices, so the
			// last, 40, is asked.
			Assert.Equal("Buy for 40? 0 left", Dialog().textLabel.text);
			Dialog().onConfirm();
			RunUntil(() => errors.got.Count > 0);

			Assert.Equal("error.vip.noTimes", errors.got[0]["message"]);
			// After the refusal the label and the remaining count keep their old values.
			Assert.Equal("0 attempts left", buy.ctrl.challengeNumL.text);
			Assert.Equal(0, ((DVip)app.Variables["DVip"]).RemainGuildBattleTimes);
		}

		[Fact]
		public void RankingButtonOpensTheRankingWithTheOwnGuildsRankIconAndName()
		{
			LoadBundles("GuildCombat");
			OnApplication<PopUIAction>("Game.PopUI");
			UIGuildBattleRankingItemController row = Prefabs.Make<UIGuildBattleRankingItemController>("UIRankingItem");
			UIGuildBattleRankingController ranking = Prefabs.Make<UIGuildBattleRankingController>("UIgonghuizhan-paihangbang");
			ranking.resItemObj = row.gameObject;
			AssetBundle.RegisterAsset("UIgonghuizhan-paihangbang", ranking.gameObject);
			Strings("{}");
			// The ranking row is expected to show the own guild's Ranking, Icon and Name_K.
			app.Variables["DGuild"] = new DGuild { Id_I = "g-1", Name_K = "Lions", Icon = "lion", Ranking = 4 };

			new GameObject("Ranking").AddComponent<OpenGuildBattleRankingDelegate>().SendMessage("OnClick");
			Engine.RunFrames(2);

			UIGuildBattleRankingController shown = UIManager.Instance.getCurUI().GetComponent<UIGuildBattleRankingController>();
			// Only the own guild's row is expected in the list.
			UIGuildBattleRankingItemController item = Assert.Single(shown.resTrans.GetComponentsInChildren<UIGuildBattleRankingItemController>());
			Assert.Equal("4", item.guildRanking.text);
			Assert.Equal("lion", item.guildIcon.spriteName);
			Assert.Equal("Lions", item.guildNmae.text);
		}
	}
}
