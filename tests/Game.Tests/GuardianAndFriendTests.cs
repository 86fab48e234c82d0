/*
 * Drives the guardian and friend screens end to end through their own click handlers. Each test
 * caches player data in app.Variables, puts spec rows in app.Config["spec"] and registers prefabs
 * as bundle assets before clicking a delegate button. StartServer takes pairs of a reply file name
 * and its JSON body. The test then waits with RunUntil or RunFrames and checks the last request
 * the server received, the cached data after the reply, and the screens pushed or events recorded.
 * The constructor builds the state every test shares, and Guild() or Friends() add each area's
 * data on top. Tests that call no StartServer expect the click to be refused before anything is
 * sent.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using com.message.thrift.city;
using com.model.bean.game.spec;
using com.model.thrift.game;
using com.model.thrift.global;
using FennoDex.Action;
using FennoDex.Event;
using FennoDex.UI;
using FennoDex.Util;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
	/// <summary>
	/// The guild guardian (choosing and switching it, training, cultivating, feeding, evolving and
	/// reviving it: MGuardianOperation, MGuildBattleOperation) and the friends (the list, a friend's
	/// info and home, requests, diamonds, goodwill and help: MSocialOperation, MMail, MCityOperation,
	/// MFoodCityOperation) against the game server stand-in with each test's own data.
	/// </summary>
	public class GuardianAndFriendTests : GameTestBase
	{
		/// <summary>
		/// Shared profile: level 10 picks the IPlayer row "10", and CurRes[1] holds the diamonds.
		/// For example, the main screen later shows "305" when a reply sets CurRes[1] to 305. Tests
		/// write profile.CurRes[1] directly because this same object is cached under
		/// "DPlayerProfile".
		/// </summary>
		private readonly DPlayerProfile profile = new DPlayerProfile { Id_I = "p-1", NickName_K = "Ann", Level_K = 10, VipLevel_K = 2, CurExp = 50, CurRes = new List<long> { 500, 300, 0 }, Mark = 1, TaskList = new List<DTask>() };
		/// <summary>
		/// Recorders for the application events: errors keep each COMMON_ERROR's "message", pops
		/// keep each Game.PopUI's uiName, bundleName and param, and switches keep each
		/// Game.SwitchScene's sceneName.
		/// </summary>
		private readonly RecordingAction errors, pops, switches;
		/// <summary>
		/// One UIGuardianRoot object serves as the guardian model prefab of the guild scene and of
		/// every guardian screen built here.
		/// </summary>
		private readonly GameObject guardianPrefab;
		/// <summary>
		/// Set only by Guild(); tests that never call it leave it null.
		/// </summary>
		private GuildSceneController scene;
		/// <summary>
		/// Kept so a test can change the cached member after Guild(), as the training test does
		/// with GuardianBattleTeam.
		/// </summary>
		private DGuildMember member;

		/// <summary>
		/// Setup repeated for each test, because xUnit makes a new instance per test.
		/// </summary>
		public GuardianAndFriendTests()
		{
			// Table() casts this entry, so the spec dictionary has to exist before the first row
			// is added.
			app.Config["spec"] = new Dictionary<string, Dictionary<string, object>>();
			// Only these keys get text. Refusals are compared by key, for example
			// "ui.guild.callchoose", which has no entry here. "{0}" and "{1}" in fightbuytime take
			// the price and the purchases left.
			Strings(J("{'ui.guild.fightbuytime': 'Buy one for {0}? {1} left', 'ui.guild.form1': 'Young', 'ui.guild.guardian-1.name1': 'Ember', 'ui.guild.guardian-2.name1': 'Tide',"
				+ " 'ui.mail.IsAddFriend': ' wants to be friends', 'ui.guild.coin': 'Coins', 'ui.guild.contribution': 'Merit', 'ui.commom.attribute.2': 'Def'}"));
			// The VIP's BuyTrainTimes of 1 means one training bought today; the single gem stack
			// gm-1 of 7 is what item cultivation consumes.
			Set(("DPlayerProfile", profile), ("DVip", new DVip { Id_I = "v-1", VipLevel = 2, BuyTrainTimes = 1, Mark = 1 }), ("DBag", new DBag { Id_I = "bag-1", Mark = 1 }), ("isFriendHome", false),
				("current_scene", "Home"), ("FoodList", new List<DFood>()), ("HeroList", new List<DHero>()), ("HeroBagList", new List<DHero>()), ("GemList", new List<DGem> { new DGem { Id_I = "gm-1", RefId = "gem-1", GemNum = 7, Mark = 1 } }));
			// The guardians' models are art in bundles of their own: avatars without parts.
			LoadBundles("Global", "GuildScene", "Home", "guardian-a", "guardian-b");
			// guardian-a and guardian-b are the Prefab values of the two IGuardian rows in
			// Guild(); the numeric suffix is the evolution stage, and the evolve test needs stage
			// 2 of guardian-a.
			foreach (string model in new[] { "guardian-a-1", "guardian-a-2", "guardian-b-1" })
			{
				RoleAvatorController avatar = Prefabs.Make<RoleAvatorController>(model);
				avatar.gameObjectParam = new GameObjectCollection();
				// Registered under the model's name so a load by that name returns this avatar.
				AssetBundle.RegisterAsset(model, avatar.gameObject);
			}
			// With VIP level 2 capped at 3 bought trainings and BuyDiamond {20, 50, 80}, the
			// cached BuyTrainTimes of 1 makes the next purchase the second, at 50 with 2 left.
			// constant-55's 200 is the revive price the fallen-guardian test expects.
			Table(new IConstant { Id = "constant-42", Value = 2 }, new IConstant { Id = "constant-36", Value = 50 }, new IConstant { Id = "constant-20", Value = 100000 }, new IConstant { Id = "constant-55", Value = 200 },
				new IPlayer { Id = "10", FiredNum = 2, Power = 60, Exp1 = 100 }, new IPlayer { Id = "9" }, new IVip { Id = "2", BuyTrainTimes = 3 }, new IGuardianTrain { Id = "default", BuyDiamond = new[] { 20, 50, 80 } });
			// The confirm dialog used by buying training and reviving; its label is a child named
			// "Text" so the tests can read the question.
			GameObject dialog = Prefabs.Make("CommonConfirm-2");
			dialog.AddComponent<ConfirmDialogue>().textLabel = Add<UILabel>(dialog, "Text");
			AssetBundle.RegisterAsset(dialog.name, dialog);
			// Makes POP_CONFIRM_DLG actually show the registered dialog, which Dialog() then finds
			// as the top screen.
			OnApplication<PopConfirmDlgAction>(UIManager.POP_CONFIRM_DLG);
			(errors, pops, switches) = (OnApplication<RecordingAction>(FrameworkEventType.COMMON_ERROR), OnApplication<RecordingAction>("Game.PopUI"), OnApplication<RecordingAction>("Game.SwitchScene"));
			// Made after the dialogs so it is a separate prefab object that is not registered as a
			// screen.
			guardianPrefab = Prefabs.Make<UIGuardianController>("UIGuardianRoot").gameObject;
		}

		/// <summary>Table rows, each into the table of its type, keyed by its Id; a type alone gives an empty table.</summary>
		private void Table(params object[] rows)
		{
			// Rows accumulate across calls, since an existing table is kept by TryAdd.
			var specs = (Dictionary<string, Dictionary<string, object>>)app.Config["spec"];
			foreach (object row in rows)
			{
				// A Type passed as a row stands for its own table name with no rows, as in
				// Table(typeof(IGiftShop)).
				Type type = row as Type ?? row.GetType();
				specs.TryAdd(type.Name, new Dictionary<string, object>());
				// Only real rows are stored; a second row with the same Id replaces the first.
				if (row != type)
					specs[type.Name][(string)type.GetProperty("Id").GetValue(row)] = row;
			}
		}

		private void Set(params (string key, object value)[] variables)
		{
			// Overwrites any value already cached under the key, which lets tests replace the
			// constructor's defaults.
			foreach (var (key, value) in variables)
				app.Variables[key] = value;
		}

		/// <summary>
		/// Swaps every apostrophe for a double quote, so JSON can be written inline. Values in the
		/// data therefore contain no apostrophes.
		/// </summary>
		private static string J(string json) => json.Replace('\'', '"');
		/// <summary>
		/// The last request of that type the server received, or null if none arrived.
		/// </summary>
		private T Sent<T>() where T : class => server.Received.OfType<T>().LastOrDefault();
		/// <summary>
		/// Null when no screen is on the UI stack; several tests wait for this after a reply closes
		/// a screen.
		/// </summary>
		private static string TopUI() => UIManager.Instance.getCurUI()?.name;
		private static T Top<T>() where T : Component => UIManager.Instance.getCurUI().GetComponent<T>();
		/// <summary>
		/// The key defaults to the type's name, for example "DVip". Generic lists need an explicit
		/// key such as "GuardianList".
		/// </summary>
		private T Cached<T>(string key = null) => (T)app.Variables[key ?? typeof(T).Name];
		/// <summary>
		/// Guild() caches gd-1 first, and replies in these tests update it in place under the same
		/// Id.
		/// </summary>
		private DGuardian Guardian => Cached<List<DGuardian>>("GuardianList")[0];
		/// <summary>
		/// Messages of every COMMON_ERROR recorded since the test began.
		/// </summary>
		private object[] Refusals() => errors.got.Select(e => e["message"]).ToArray();
		/// <summary>
		/// A path walks nested children, for example "types/2" or "friend/visit", before OnClick is
		/// sent.
		/// </summary>
		private static void Click(Component c, string path = null) => (path == null ? c.transform : c.transform.Find(path)).SendMessage("OnClick");
		/// <summary>
		/// The wire callback runs right after AddComponent, so fields such as uiRootCtrl are set
		/// before any click.
		/// </summary>
		private static T Button<T>(Action<T> wire = null) where T : Component { T b = new GameObject(typeof(T).Name).AddComponent<T>(); wire?.Invoke(b); return b; }
		private static T Add<T>(GameObject parent, string name) where T : Component => Prefabs.Child(parent, name).AddComponent<T>();
		/// <summary>
		/// Names are numbered from 1: Row(p, "cul", 3) gives cul1 to cul3, in that order.
		/// </summary>
		private static T[] Row<T>(GameObject parent, string name, int count) where T : Component => Enumerable.Range(1, count).Select(i => Add<T>(parent, name + i)).ToArray();
		/// <summary>
		/// Valid only while the confirm dialog is the top screen.
		/// </summary>
		private static ConfirmDialogue Dialog() => Top<ConfirmDialogue>();
		/// <summary>
		/// Makes Game.PopUI also push the named screen, for tests that go on to use it.
		/// </summary>
		private void OnAppPopUI() => OnApplication<PopUIAction>("Game.PopUI");

		/// <summary>Puts the action on a processor of the target, as the scene data wires it.</summary>
		private static T On<T>(GameObject target, string fireKey) where T : AbstractAction
		{
			// Named after its key; AT_REPEAT lets it fire on every event, not just the first.
			T action = new GameObject(fireKey).AddComponent<T>();
			(action.fireKey, action.actionType) = (fireKey, ActionType.AT_REPEAT);
			// Each call adds a new processor, so a target can carry several actions.
			target.AddComponent<ActionProcessor>().actionList = new ActionCollection { Param = { new ActionCollectionItem { Action = action } } };
			return action;
		}

		/// <summary>Switches each toggle's onChange to the screen's handler, as the prefab's inspector wires it.</summary>
		private static void Wire(UIToggle[] toggles, Action<GameObject> onChange)
		{
			// Each toggle forwards its own GameObject, which is how the screen tells which tab
			// changed.
			foreach (UIToggle t in toggles)
				EventDelegate.Add(t.onChange, () => onChange(t.gameObject));
		}

		/// <summary>Either the refusal alone and nothing sent, or no refusal and the request sent.</summary>
		private void Settle(string refusal)
		{
			// With a refusal expected the wait ends at once; otherwise it lasts until the single
			// request is posted.
			RunUntil(() => refusal != null || server.Posts == 1);
			// Extra frames give any late refusal or second request time to show, so the counts
			// below are final.
			Engine.RunFrames(5);
			// Example: refusal null expects ("", 1), and "ui.Pvp.notime" expects ("ui.Pvp.notime",
			// 0).
			Assert.Equal((refusal ?? "", refusal == null ? 1 : 0), (string.Join("|", Refusals()), server.Posts));
		}

		/// <summary>
		/// The reply's guardian. Its second stat of 44 is the cached 40 plus the 4 of the
		/// cultivation reply, giving the "144/160" that test waits for. `more` must begin with a
		/// comma.
		/// </summary>
		private static string GuardianJson(string id, string refId, int evo, string more = "") =>
			$"{{'Id_I': '{id}', 'RefId': '{refId}', 'Level': 1, 'EvoLevel': {evo}, 'Exp': 40, 'CommonCultivateProperty': [40, 44, 40], 'DiamondCultivateProperty': [10, 10, 10], 'CurHpPercent': 1, 'Mark': 2{more}}}";

		/// <summary>
		/// The reply's guild owns both guardians, gd-1 and gd-2; `more` must begin with a comma.
		/// </summary>
		private static string GuildJson(string current, int etc, string more = "") =>
			$"{{'Id_I': 'gu-1', 'CurGuardianRefId': '{current}', 'CurGuardianOrderEtc': {etc}, 'GuardianList': {{'guardian-1': 'gd-1', 'guardian-2': 'gd-2'}}, 'SkillLvList': [1,1,1,1,1,1,1,1,1,1], 'Mark': 2{more}}}";

		/// <summary>
		/// The guild with guardian-1 (gd-1: level 1, evolution 0, 40 trained and 10 diamond points a
		/// stat, satiation 5 of 10), the tables its screens read, and the guild scene as its Start
		/// leaves it (its own setup, the scene's art, is not run): the guardian anchor and red dots.
		/// </summary>
		private void Guild(int rank = 1, int redFlag = 0, int feedTimes = 2)
		{
			// The member's RedFlag and FeedGuardianTimes gate cultivation and feeding. The guild
			// owns only guardian-1, which is what makes guardian-2 a purchase.
			Set(("DGuildMember", member = new DGuildMember { Id_I = "m-1", GuildId = "gu-1", Rank = rank, RedFlag = redFlag, FeedGuardianTimes = feedTimes, Mark = 1 }),
				("DGuild", new DGuild { Id_I = "gu-1", CurGuardianRefId = "guardian-1", GuardianList = new Dictionary<string, string> { { "guardian-1", "gd-1" } }, SkillLvList = Enumerable.Repeat(1, 10).ToList(), Mark = 1 }),
				("GuardianList", new List<DGuardian> { new DGuardian { Id_I = "gd-1", RefId = "guardian-1", Level = 1, Exp = 40, CommonCultivateProperty = new List<double> { 40, 40, 40 },
					DiamondCultivateProperty = new List<double> { 10, 10, 10 }, CurHpPercent = 1, Satiation = 5, Mark = 1 } }));
			// With one guardian owned, the next is priced at 100 from GuardianDiamond. The switch
			// test shows that price, and 99 diamonds fall short of it.
			Table(new IGuild { Id = "1", GuardianDiamond = new[] { 0, 100, 200 }, GuildTechnologhUpTimes = 5 }, new IGuardianTech { Id = "0_1" }, new IGuardianTech { Id = "0_2" },
				new IGuardian { Id = "guardian-1", Element = 1, Prefab = "guardian-a", SkillList = new string[0] }, new IGuardian { Id = "guardian-2", Element = 2, Prefab = "guardian-b", SkillList = new string[0] },
				new IGuardianExp { Id = "0_1", BaseProperty = new[] { 100, 100, 100 }, CurExp = 100, TotalExp = 100 }, new IGuardianExp { Id = "1_1", BaseProperty = new[] { 120, 120, 120 }, CurExp = 100, TotalExp = 100 });
			// Evolution levels 0, 1 and 2, with 2 the last. Every level holds 10 satiation, so a
			// guardian at 10 needs no feeding.
			foreach (int evo in new[] { 0, 1, 2 })
				Table(new IGuardianEvolution { Id = evo.ToString(), EvolutionStage = evo == 0 ? 1 : 2, Satiation = 10, CommonResLimit = new[] { 60, 60, 60 }, DiamondResLimit = new[] { 30, 30, 30 }, PerAward = new int[0], NeedProperty = new int[3] });
			// Disabled so the controller's Start, and with it the scene's own setup, never runs.
			// The tests read the guardian anchor for the models the replies place there.
			app.Variables["SceneCtrl"] = scene = new GameObject("GuildScene").AddComponent<GuildSceneController>();
			(scene.enabled, scene.guardianPrefab, scene.guardianAnchor, scene.redFlag) = (false, guardianPrefab, Prefabs.Child(scene.gameObject, "anchor").transform, Row<tk2dSprite>(scene.gameObject, "red", 4));
		}

		/// <summary>A guardian screen's element tabs (toggles "1" to "3") with their two name labels each, its skill icons and model.</summary>
		private (UIToggle[], UILabel[], UILabel[], UISprite[], GameObject) Tabs(Component screen) =>
			(Enumerable.Range(1, 3).Select(i => Add<UIToggle>(screen.gameObject, i.ToString())).ToArray(), Row<UILabel>(screen.gameObject, "n", 3), Row<UILabel>(screen.gameObject, "m", 3), new UISprite[0], guardianPrefab);

		// Choose and switch the guardian.

		[Fact]
		public void SwitchScreenShowsTheGuardianPickedAndChoosingANewOneBuysItAndShowsItInTheGuildScene()
		{
			// The reply makes guardian-2 current, adds gd-2 and leaves 200 of the 300 diamonds.
			StartServer(("MGuardianOperation_1.json", J("{'ResGuild': " + GuildJson("guardian-2", 0) + ", 'ResGuardian': " + GuardianJson("gd-2", "guardian-2", 0)
				+ ", 'ResPlayerProfile': {'Id_I': 'p-1', 'Level_K': 10, 'CurRes': [500, 200, 0], 'Mark': 2}}")));
			Guild();
			// The switch screen must really be pushed for Top<> to find it.
			OnAppPopUI();
			UIGuardianSwitchController prefab = Prefabs.Make<UIGuardianSwitchController>("UIGuardianSwitch");
			(prefab.toggles, prefab.nameArr1, prefab.nameArr2, prefab.skillIconArr, prefab.guardianPrefab) = Tabs(prefab);
			// Linked on the prefab, so each copy made from it carries the link to its own screen.
			Add<GuardianChooseDelegate>(prefab.gameObject, "choose").uiRootCtrl = prefab;
			AssetBundle.RegisterAsset(prefab.name, prefab.gameObject);
			// Opens the switch screen through Game.PopUI.
			Click(Button<GuardianToSwitchDelegate>());
			Engine.RunFrames(1);
			UIGuardianSwitchController sw = Top<UIGuardianSwitchController>();
			// The shown copy's toggles are wired, not the prefab's.
			Wire(sw.toggles, sw.onChange);
			Engine.RunFrames(1);
			// The current guardian shows first; the second element's tab shows one the guild lacks, at its price.
			Assert.Equal(("Ember", "Tide", "(Young)Ember +0", "150", true), (sw.nameArr1[0].text, sw.nameArr1[1].text, sw.guardianName.text, sw.power.text, sw.curGuardianButton.activeSelf));
			// guardian-2 is not owned, so its tab shows the create button and the 100 price
			// instead of the current-guardian button.
			Click(sw.toggles[1]);
			Assert.Equal(("guardian-2", true, "100"), (sw.choosenGuardian.RefId, sw.createGuardianButton.activeSelf, sw.guardianPrice.text));
			Click(sw, "choose");
			// The reply closes the switch screen.
			RunUntil(() => TopUI() == null);
			Assert.Equal((MGuardianOperationConstants.CHOOSE_GUARDIAN, "guardian-2"), (Sent<MGuardianOperation>().OpType, Sent<MGuardianOperation>().GuardianId));
			Assert.Equal(("guardian-2", 200L), (Cached<DGuild>().CurGuardianRefId, Cached<DPlayerProfile>().CurRes[1]));
			// The reply's gd-2 is added alongside the cached gd-1, not in place of it.
			Assert.Equal(new[] { "gd-1", "gd-2" }, Cached<List<DGuardian>>("GuardianList").Select(g => g.Id_I));
			// The anchor holds a single model after the switch, not the old and new ones together.
			Assert.Single(scene.guardianAnchor.GetComponentsInChildren<UIGuardianController>());
		}

		/// <summary>
		/// Rank 3 is refused whatever else holds. Rank 1 at VIP 1 is refused for VIP. Rank 2 with
		/// 99 diamonds misses the 100 price. Choosing the owned guardian-1 is sent even with no VIP
		/// level and no diamonds.
		/// </summary>
		[Theory]
		[InlineData(3, 2, 300, "guardian-2", "ui.guild.callchoose")]
		[InlineData(1, 1, 300, "guardian-2", "ui.guild.chooseguardianvip")]
		[InlineData(2, 2, 99, "guardian-2", "ui.confirm.error.diamondNotEnough")]
		[InlineData(2, 0, 0, "guardian-1", null)]
		public void OnlyTheLeadersChooseAndANewGuardianNeedsTheVipLevelAndThePriceOfTheNextOne(int rank, int vip, long diamonds, string guardian, string refusal)
		{
			// No replies: only whether a request was posted matters here.
			StartServer();
			Guild(rank);
			(Cached<DVip>().VipLevel, profile.CurRes[1]) = (vip, diamonds);
			// The first-choose screen supplies the guardian picked; it is a bare object, never
			// pushed.
			UIGuardianFirstChooseController first = Button<UIGuardianFirstChooseController>(f => f.choosenGuardian = guardian);
			Click(Button<GuardianChooseDelegate>(b => b.uiRootCtrl = first));
			Settle(refusal);
		}

		// Train, buy training, cultivate, feed.

		[Fact]
		public void TrainOpensTheGuardianBattlesPreparationAndBuyingATrainingAfterConfirmingShowsTheServersCount()
		{
			// The reply leaves 1 training and 2 bought, which the screen then shows.
			StartServer(("MGuardianOperation_6.json", J("{'ResVipData': {'Id_I': 'v-1', 'VipLevel': 2, 'TrainTimes': 1, 'BuyTrainTimes': 2, 'Mark': 2}}")));
			Guild();
			(member.GuardianBattleTeam, app.Variables["DKingdom"]) = (new List<string>(), new DKingdom { Mark = 1 });
			UICombatPrepareController prefab = Prefabs.Make<UICombatPrepareController>("UICombatPrepare");
			// Each row of the team grid is made from this item prefab.
			prefab.itemPrefab = Prefabs.Make<UICombatPrepareItemController>("UICombatPrepareItem").gameObject;
			prefab.gridTrans.gameObject.AddComponent<UIGrid>();
			foreach (Component w in new Component[] { prefab.reviveFoodIcon, prefab.passiveSkillName })
				w.transform.SetParent(Prefabs.Child(prefab.gameObject, w.name + "Group").transform, false);
			// Linked on the prefab so the shown copy's buy button acts on that copy.
			Add<BuyGuardianTrainDelegate>(prefab.gameObject, "buy").uiRootCtrl = prefab;
			AssetBundle.RegisterAsset(prefab.name, prefab.gameObject);
			// Pushes the preparation screen through the action wired in the constructor, with no
			// OnAppPopUI needed.
			Click(Button<GuardianToTrainDelegate>());
			UICombatPrepareController prepare = Top<UICombatPrepareController>();
			// "0" because the cached VIP sets no TrainTimes.
			Assert.Equal((BattleType.BT_PVE_GUARDIAN, BattleEnemyType.BET_GUARDIAN, 10, "0"), (prepare.battleType, prepare.battleEnemyType, prepare.teamNum, prepare.remainTrainTimes.text));
			// The second purchase of the day costs 50 of the 300 diamonds; two of the VIP level's three remain.
			Click(prepare, "buy");
			Engine.RunFrames(1);
			Assert.Equal("Buy one for 50? 2 left", Dialog().textLabel.text);
			// The request goes out only after confirming.
			Dialog().onConfirm();
			// The label shows the server's count of 1.
			RunUntil(() => prepare.remainTrainTimes.text == "1");
			// Both counts come from the reply, not from local arithmetic.
			Assert.Equal((MGuardianOperationConstants.BUY_TRAIN_TIMES, 1, 2), (Sent<MGuardianOperation>().OpType, Cached<DVip>().TrainTimes, Cached<DVip>().BuyTrainTimes));
		}

		/// <summary>
		/// Bought 3 at VIP 2's cap of 3 is refused for times. Bought 2 makes the next the third, at
		/// 80, and 79 diamonds are too few.
		/// </summary>
		[Theory]
		[InlineData(3, 300, "ui.Pvp.notime")]
		[InlineData(2, 79, "error.client.vipOperation.diamond is not enough")]
		public void TrainingIsNotSoldPastTheVipLevelsCapNorForFewerDiamondsThanItsPrice(int bought, long diamonds, string refusal)
		{
			StartServer();
			(Cached<DVip>().BuyTrainTimes, profile.CurRes[1]) = (bought, diamonds);
			// Pressed with no screen open; a refusal must not push anything.
			Click(Button<BuyGuardianTrainDelegate>());
			Settle(refusal);
			Assert.Null(TopUI());
		}

		/// <summary>
		/// Opens the cultivation screen from the guardian page's button and picks the type (a toggle
		/// named after it, under "types"); the type's grade buttons "1" to "3" sit under "grades".
		/// Items cultivate for 2 + grade gems, diamonds for 50 a grade.
		/// </summary>
		private UIGuardianCultivateController Cultivate(int type)
		{
			// Cultivation screens are pushed through Game.PopUI.
			OnAppPopUI();
			// Ids are "type_grade". Grade 3 gives "gem-1X5" for items and "r1X150" for diamonds,
			// Def 6 to 12, 30 coins and 12 merit, as the cultivation test expects.
			foreach (int t in new[] { 2, 4 })
				for (int g = 1; g <= 3; g++)
					Table(new IGuardianCultivate { Id = t + "_" + g, MinProperty = new[] { 0, 2 * g, 0 }, MaxProperty = new[] { 0, 4 * g, 0 }, Consume = t == 2 ? "gem-1X" + (g + 2) : "r1X" + 50 * g, GuildRes = 10 * g, Contribution = 4 * g });
			// Named like the screen the guardian page opens, so the pushed copy is made from this
			// prefab.
			UIGuardianCultivateController prefab = Prefabs.Make<UIGuardianCultivateController>("UIGuildShouhushou-peiyang");
			// Four bars: one for each of the three stats and a fourth, index 3, for the diamond
			// points.
			GameObject p = prefab.gameObject;
			(prefab.culPropretyLabels, prefab.culPropretySliders, prefab.totalPropertyLabels, prefab.incPropertyLabels) = (Row<UILabel>(p, "cul", 3), Row<UISlider>(p, "bar", 4), Row<UILabel>(p, "total", 3), Row<UILabel>(p, "inc", 3));
			(prefab.consumeLabels, prefab.getGuildResLabels, prefab.getGuildcontributionLabels, prefab.resIcons) = (Row<UILabel>(p, "cost", 3), Row<UILabel>(p, "coin", 3), Row<UILabel>(p, "merit", 3), Row<UISprite>(p, "icon", 3));
			(prefab.animators, prefab.guardianPrefab) = (Row<Animator>(p, "pillar", 3), guardianPrefab);
			// The effect spawned under effectAnchor when a grade succeeds; its lists are empty so
			// no particles or animations run.
			SkillEffectController effect = Prefabs.Make<SkillEffectController>("peiyang-effect");
			(effect.psList, effect.tkList, prefab.effectPrefab) = (new List<ParticleSystem>(), new List<tk2dSpriteAnimator>(), effect.gameObject);
			// Each gain's flying icon is made from this prefab; the texture names map "rg" to coin
			// and "gc" to merit.
			UIAwardMovablItemController award = Prefabs.Make<UIAwardMovablItemController>("award");
			(prefab.culAwardItem, award.textureNames) = (award.gameObject, new StringCollection { param = { new StringCollectionItem { key = "rg", value = "coin" }, new StringCollectionItem { key = "gc", value = "merit" } } });
			// The children "types" and "grades" are the paths that Cultivate() and the tests
			// click.
			GameObject types = Prefabs.Child(p, "types"), grades = Prefabs.Child(p, "grades");
			// Type 2 is item cultivation.
			Add<UIToggle>(types, "2");
			// Type 4 is diamond cultivation.
			Add<UIToggle>(types, "4");
			// Each grade button is named by its grade, so clicking "grades/3" sends grade 3.
			for (int g = 1; g <= 3; g++)
				Add<CultivateGuardianDelegate>(grades, g.ToString()).uiRootCtrl = prefab;
			// Registered only after every child is in place, so the pushed copy has them all.
			AssetBundle.RegisterAsset(prefab.name, p);
			Click(Button<GuardianToCultivateDelegate>());
			Engine.RunFrames(1);
			UIGuardianCultivateController screen = Top<UIGuardianCultivateController>();
			// Wiring has to follow the push, since only the shown copy's toggles reach its
			// handler.
			Wire(screen.transform.Find("types").GetComponentsInChildren<UIToggle>(), screen.onChange);
			Engine.RunFrames(1);
			// Clicking the type's toggle picks the type before the screen is returned.
			Click(screen, "types/" + type);
			return screen;
		}

		[Fact]
		public void CultivationShowsTheStatsAndCostsOfATypeAndAGradeSpendsItemsForTheServersGainsWithTheirFlyingIcons()
		{
			// The reply leaves 2 of the 7 gems after grade 3 takes 5, sets RedFlag to 8 and raises
			// the second stat by 4.
			StartServer(("MGuardianOperation_3.json", J("{'ResGuardian': " + GuardianJson("gd-1", "guardian-1", 0) + ", 'ResGemList': [{'Id_I': 'gm-1', 'RefId': 'gem-1', 'GemNum': 2, 'Mark': 2}],"
				+ " 'CulIncProperty': [0, 4, 0], 'ResGuild': " + GuildJson("guardian-1", 0) + ", 'ResGuildMember': {'Id_I': 'm-1', 'GuildId': 'gu-1', 'Rank': 1, 'RedFlag': 8, 'Mark': 2}}")));
			Guild();
			// Opens the screen with item cultivation picked.
			UIGuardianCultivateController screen = Cultivate(2);
			// Base 100 + 40 trained of the stage's 100 + 60; the diamond bar is 30 of 90.
			Assert.Equal(("140/160", "[5CACEE]140[8A2BE2]+10", 0.33f, "1(Young) Ember+0"), (screen.culPropretyLabels[0].text, screen.totalPropertyLabels[0].text, (float)Math.Round(screen.culPropretySliders[3].value, 2), screen.guardianName.text));
			// Index 2 is grade 3: cost 5, 30 coins and 12 merit.
			Assert.Equal(("Def6~12 ", "5", "qianghuashi", "Coins+30", "Merit+12"), (screen.incPropertyLabels[2].text, screen.consumeLabels[2].text, screen.resIcons[2].spriteName, screen.getGuildResLabels[2].text, screen.getGuildcontributionLabels[2].text));
			Click(screen, "grades/3");
			// The second stat goes from 140 to 144 once the reply is applied.
			RunUntil(() => screen.culPropretyLabels[1].text == "144/160");
			MGuardianOperation sent = Sent<MGuardianOperation>();
			Assert.Equal((MGuardianOperationConstants.CULTIVATE_GUARDIAN, 2, 3), (sent.OpType, sent.CultivateType, sent.CultivateGrade));
			// Both values come from the reply.
			Assert.Equal((2, 8), (Cached<List<DGem>>("GemList")[0].GemNum, Cached<DGuildMember>().RedFlag));
			// One icon a gain, shown one by one.
			Transform icons = screen.awardAnchor;
			Assert.Equal(new[] { "p_2X4", "rgX30", "gcX12" }, Enumerable.Range(0, icons.childCount).Select(i => icons.GetChild(i).name));
			// The first icon starts hidden while the grade's effect plays.
			Assert.True(!icons.GetChild(0).gameObject.activeSelf && screen.effectAnchor.childCount == 1);
			// After 45 frames the first icon is showing and the next is still hidden.
			Engine.RunFrames(45);
			Assert.True(icons.GetChild(0).gameObject.activeSelf && !icons.GetChild(1).gameObject.activeSelf);
		}

		/// <summary>
		/// A RedFlag of 8 blocks item cultivation but not diamond cultivation, and 16 blocks
		/// diamond cultivation. With no flag, 4 gems miss grade 3's 5. Diamond cultivation at flag
		/// 8 needs no gems and is sent.
		/// </summary>
		[Theory]
		[InlineData(2, 8, 7, "ui.guild.cultivate times is not enough")]
		[InlineData(4, 16, 7, "ui.guild.cultivate times is not enough")]
		[InlineData(2, 0, 4, "ui.guild.cultivate res is not enough")]
		[InlineData(4, 8, 0, null)]
		public void ItemCultivationAndDiamondCultivationEachHaveADailyFlagAndTheGradeNeedsItsItemsInTheBag(int type, int redFlag, int gems, string refusal)
		{
			// Only the last case is sent; its reply just has to be accepted.
			StartServer(("MGuardianOperation_3.json", J("{'ResGuild': " + GuildJson("guardian-1", 0) + "}")));
			// Guild() must come first, so the flag is set on the member that is checked.
			Guild(redFlag: redFlag);
			// Changes the cached stack, not a copy.
			Cached<List<DGem>>("GemList")[0].GemNum = gems;
			// Grade 3 is pressed on whichever type the case picks.
			Click(Cultivate(type), "grades/3");
			Settle(refusal);
		}

		[Fact]
		public void FeedingOffersTheGuardianFoodsAndTheChosenOneIsFedAndClosesThePickerAndItsDetail()
		{
			// The reply drops the feeds to 1, sets satiation to 8 and leaves 2 of food-1.
			StartServer(("MGuardianOperation_8.json", J("{'ResGuildMember': {'Id_I': 'm-1', 'GuildId': 'gu-1', 'FeedGuardianTimes': 1, 'Mark': 2}, 'ResGuardian': " + GuardianJson("gd-1", "guardian-1", 0, ", 'Satiation': 8")
				+ ", 'ResFoodList': [{'Id_I': 'fd-1', 'RefId': 'food-1', 'FoodNum': 2, 'Mark': 2}]}")));
			Guild();
			// food-2 has no GuardianSatiation in its row below, so the picker must leave it out.
			app.Variables["FoodList"] = new List<DFood> { new DFood { Id_I = "fd-1", RefId = "food-1", FoodNum = 3, Mark = 1 }, new DFood { Id_I = "fd-2", RefId = "food-2", FoodNum = 1, Mark = 1 } };
			Table(new IFood { Id = "food-1", Icon = "meat", GuardianSatiation = 3 }, new IFood { Id = "food-2", Icon = "bread" });
			UIChooseFoodController prefab = Prefabs.Make<UIChooseFoodController>("UIChooseFood");
			prefab.foodItemPrefab = Prefabs.Make<UIChooseFoodItemController>("UIChooseFoodItem").gameObject;
			prefab.foodGrid.gameObject.AddComponent<UIGrid>();
			AssetBundle.RegisterAsset(prefab.name, prefab.gameObject);
			// The guardian page sits under the picker, and feeding is expected to close back to
			// it.
			UIManager.Instance.pushUI("GuildScene", "UIGuildShouhushou");
			Click(Button<FeedGuardianDelegate>());
			UIChooseFoodController picker = Top<UIChooseFoodController>();
			// Only the food that feeds a guardian is listed; its row opens the food detail, whose use button hands the food to the picker's callback.
			UIChooseFoodItemController row = Assert.Single(picker.foodGrid.GetComponentsInChildren<UIChooseFoodItemController>());
			Assert.Equal(("GuardianFood", "meat", "3"), (picker.foodType, row.foodIcon.spriteName, row.foodNumLabel.text));
			// The detail is opened before the use, as the player would.
			row.openFoodDetail();
			// The food's id goes through the picker's callback, which sends the feed request.
			picker.uiEvent("food-1");
			// Both the picker and the detail close, which leaves the guardian page on top.
			RunUntil(() => TopUI() == "UIGuildShouhushou");
			Assert.Equal((MGuardianOperationConstants.FEED_GUARDIAN, "food-1"), (Sent<MGuardianOperation>().OpType, Sent<MGuardianOperation>().FoodId));
			// All three values come from the reply.
			Assert.Equal((1, 8, 2), (Cached<DGuildMember>().FeedGuardianTimes, Guardian.Satiation, Cached<List<DFood>>("FoodList").Single(f => f.Id_I == "fd-1").FoodNum));
		}

		/// <summary>
		/// No feeds left is refused. Satiation 10 equals the stage's 10, so the guardian is already
		/// full.
		/// </summary>
		[Theory]
		[InlineData(0, 5, "ui.guild.guardian.feeding times not enough")]
		[InlineData(2, 10, "ui.guild.no need feeding")]
		public void NoFeedingWithoutFeedsLeftOrOnceTheGuardianIsFullForItsStage(int feeds, int satiation, string refusal)
		{
			// No server here: the refusal comes straight from the click and nothing is sent.
			Guild(feedTimes: feeds);
			Guardian.Satiation = satiation;
			Click(Button<FeedGuardianDelegate>());
			// Exactly one refusal, and no picker opened.
			Assert.Equal((refusal, null), ((string)Assert.Single(Refusals()), TopUI()));
		}

		// Evolve with its preview, and revive.

		[Fact]
		public void PreviewAndEvolutionScreensOpenAndEvolvingShowsTheGrownGuardianInTheSceneAndTheResult()
		{
			// The reply raises gd-1 to evolution 1 and the guild's order to 1.
			StartServer(("MGuardianOperation_4.json", J("{'ResGuardian': " + GuardianJson("gd-1", "guardian-1", 1) + ", 'ResGuild': " + GuildJson("guardian-1", 1)
				+ ", 'ResGuildMember': {'Id_I': 'm-1', 'GuildId': 'gu-1', 'Rank': 1, 'Mark': 2}}")));
			Guild();
			// The result screen shown after evolving; it has no property labels.
			UIGuardianEvolveSuccessController result = Prefabs.Make<UIGuardianEvolveSuccessController>("UIGuildShouhushou-jinhuaInfo");
			(result.guardianPrefab, result.propertyLabels) = (guardianPrefab, new UILabel[0]);
			AssetBundle.RegisterAsset(result.name, result.gameObject);
			// The preview takes the guardian picked on this screen as its param.
			UIGuardianFirstChooseController first = Button<UIGuardianFirstChooseController>(f => f.choosenGuardian = "guardian-2");
			Click(Button<GuardianEvoPreviewDelegate>(b => b.uiRootCtrl = first));
			Click(Button<GuardianToEvolutionDelegate>());
			// Without OnAppPopUI the two screens are only recorded as events, not pushed.
			Engine.RunFrames(2);
			Assert.Equal(new[] { ("UIGuildShouhushou-jinhuayilan", "Global", "guardian-2"), ("UIGuildShouhushou-jinhua", "GuildScene", null) },
				pops.got.Select(e => ((string)e["uiName"], (string)e["bundleName"], e.ContainsKey("param") ? (string)e["param"] : null)));
			// The evolution screen's evolve button.
			UIManager.Instance.pushUI("GuildScene", "UIGuildShouhushou-jinhua");
			// Sends the evolve request.
			Click(Button<EvolveGuardianDelegate>());
			// The reply opens the result screen.
			RunUntil(() => TopUI() == "UIGuildShouhushou-jinhuaInfo");
			Assert.Equal((MGuardianOperationConstants.EVOLVE_GUARDIAN, 1, 1), (Sent<MGuardianOperation>().OpType, Guardian.EvoLevel, Cached<DGuild>().CurGuardianOrderEtc));
			// The result screen carries the guardian as it was after the reply.
			Assert.Equal(1, ((DGuardian)Top<UIGuardianEvolveSuccessController>().transData).EvoLevel);
			// The stage-two guardian is an eighth smaller; the evolution screen under the result is closed.
			Assert.Equal(0.875f, Assert.Single(scene.guardianAnchor.GetComponentsInChildren<UIGuardianController>()).transform.localScale.x);
			// Only the result screen remains attached.
			Assert.Equal(1, UIManager.Instance.uiAttach.childCount);
		}

		[Fact]
		public void TheLastEvolutionLevelOpensNoEvolutionAndAPreviewFromAnotherScreenNamesNoGuardian()
		{
			// No server: reaching the last level is refused before anything is sent.
			Guild();
			// Level 2 is the last of the evolution rows.
			Guardian.EvoLevel = 2;
			Click(Button<GuardianToEvolutionDelegate>());
			// A root with no picked guardian makes the preview's param empty.
			Click(Button<GuardianEvoPreviewDelegate>(b => b.uiRootCtrl = Button<UIController>()));
			Engine.RunFrames(2);
			Assert.Equal(("ui.guild.max evolution level", ""), ((string)Assert.Single(Refusals()), (string)Assert.Single(pops.got)["param"]));
		}

		[Fact]
		public void FallenGuardianOffersOnlyRevivingWhichAfterConfirmingBringsItBack()
		{
			// The reply restores full battle health and counts one revive.
			StartServer(("MGuildBattleOperation_9.json", J("{'ResGuardian': " + GuardianJson("gd-1", "guardian-1", 0, ", 'CurGuildBattleHpPercent': 1") + ", 'ResGuild': " + GuildJson("guardian-1", 0, ", 'ResurgenceNum': 1") + "}")));
			Guild();
			UIGuardianChosseBattleController prefab = Prefabs.Make<UIGuardianChosseBattleController>("UIGuardianChooseBattle");
			(prefab.toggles, prefab.nameArr1, prefab.nameArr2, prefab.skillIconArr, prefab.guardianPrefab) = Tabs(prefab);
			// The switch button needs a UIButton, which the assertions read, and a label.
			prefab.switchGuardianButton.AddComponent<UIButton>();
			Add<UILabel>(prefab.switchGuardianButton, "label");
			// Linked on the prefab so the copy's revive button acts on the copy.
			Add<ResurgenceGuardianDelegate>(prefab.gameObject, "revive").rootCtrl = prefab;
			AssetBundle.RegisterAsset(prefab.name, prefab.gameObject);
			// Pushed directly, with no param, rather than through an event.
			UIGuardianChosseBattleController screen = UIManager.pushUI("Global", prefab.name, null).GetComponent<UIGuardianChosseBattleController>();
			// The toggles are wired after the push so their changes reach the shown copy.
			Wire(screen.toggles, screen.onChange);
			Engine.RunFrames(1);
			// Only the owned guardian's tab; fallen, it offers reviving at constant-55's price.
			Assert.Equal((true, false, "200", true, false), (screen.resurgenceButton.gameObject.activeSelf, screen.switchGuardianButton.activeSelf, screen.resurgencePrice.text, screen.toggles[0].gameObject.activeSelf, screen.toggles[1].gameObject.activeSelf));
			// Reviving asks for confirmation first.
			Click(screen, "revive");
			Engine.RunFrames(1);
			// The request goes out only on confirming.
			Dialog().onConfirm();
			// The switch button shows again once the reply brings the guardian back.
			RunUntil(() => screen.switchGuardianButton.activeSelf);
			Assert.Equal((MGuildBattleOperationConstants.RESURGENCE_GUARDIAN, "gd-1"), (Sent<MGuildBattleOperation>().OpType, Sent<MGuildBattleOperation>().GuardianId));
			// Both come from the reply.
			Assert.Equal((1.0, 1), (Guardian.CurGuildBattleHpPercent, Cached<DGuild>().ResurgenceNum));
			// The switch button is shown and enabled once the guardian is back.
			Assert.True(!screen.resurgenceButton.gameObject.activeSelf && screen.switchGuardianButton.GetComponent<UIButton>().isEnabled);
		}

		// Friends.

		private static string F(string id, string name, int level, string players = "") =>
			$"{{'Id_I': '{id}', 'NickName_K': '{name}', 'Level': {level}, 'VipLv': 12, 'Kingdom': {{'Id_I': 'k-{id}', 'KingdomImage': 1, 'Mark': 1}}, 'PlayerList': [{players}], 'RequestFriendList': [], 'Mark': 1}}";

		/// <summary>The player's own friend record: the goodwill, who is still a friend (f-1), and whose diamond waits.</summary>
		private static string Me(int goodwill, int mark, string toCollect = "'f-1'") =>
			$"{{'Id_I': 'me', 'FavourableDegree': {goodwill}, 'JudgeFriendBox': {{'f-1': 1}}, 'GiveDiamondList': [], 'GetDiamondList': [{toCollect}], 'Mark': {mark}}}";

		/// <summary>The list: Bob (f-1) and Eve, who is no longer in the player's record; Cid (at the level's two friends) and Dan recommended.</summary>
		private static readonly (string, string) FriendList = ("MSocialOperation_4.json", J("{'FriendList': [" + F("f-1", "Bob", 12) + ", " + F("f-9", "Eve", 30) + "], 'RandFriendList': ["
			+ F("r-1", "Cid", 8, "'a', 'b'") + ", " + F("r-2", "Dan", 9) + "], 'Friend': " + Me(40, 2) + "}"));

		/// <summary>
		/// The home scene's root with its pop-up action, the main screen, the player's friend record,
		/// and the friend screens: the list of the Home bundle, its rows (own friends with their info,
		/// give, collect and point buttons; recommended players with their request button) and its
		/// goodwill button, and a friend's info of the Global bundle with its visit and add buttons.
		/// </summary>
		private void Friends()
		{
			// The home root lives under the app object and carries the action that pushes friend
			// screens.
			GameObject home = Prefabs.Child(appObject, "Home");
			On<PopUIAction>(home, "Game.PopUI");
			// The player's friend record starts empty; the list reply later fills it.
			Set(("HomeRoot", home), ("DFriend", new DFriend { Id_I = "me", JudgeFriendBox = new Dictionary<string, int>(), GiveDiamondList = new List<string>(), GetDiamondList = new List<string>(), Mark = 1 }),
				("New_Gift", false), ("Luxury_gift", false), ("Exchange_activity", false), ("world", new DWorld()), ("DungeonList", new List<DDungeon>()), ("DGlobalProfile", new DGlobalProfile()), ("DCity", new DCity { Id_I = "c-1", Mark = 1 }));
			// IGiftShop is given an empty table.
			Table(new IConstant { Id = "constant-15", Value = 1 }, typeof(IGiftShop));
			// One kingdom prefab is shared by the list rows and the info screen.
			GameObject king = Prefabs.Make<UIKingdomController>("UIKing").gameObject;
			UIMyFriendListItemController own = Prefabs.Make<UIMyFriendListItemController>("UIMyFriendItem");
			UIFriendListItemController other = Prefabs.Make<UIFriendListItemController>("UIFriendItem");
			(own.uiKingRoot, other.uiKingRoot) = (king, king);
			(Add<ShowFriendInfoDelegate>(own.gameObject, "info").uiRootCtrl, Add<GiveDiamondToFriendDelegate>(own.gameObject, "give").itemCtrl) = (own, own);
			(Add<GetDiamondFromFriendDelegate>(own.gameObject, "get").itemCtrl, Add<SendFriendPointDelegate>(own.gameObject, "point").friendItemCtrl) = (own, own);
			// Recommended rows carry only the request button.
			Add<SendFriendRequestDelegate>(other.gameObject, "request").RecCtrl = other;
			// The list screen's two item prefabs: own friends go to gridTrans1, recommended
			// players to gridTrans2.
			UIFriendListController list = Prefabs.Make<UIFriendListController>("UIFriend");
			(list.itemPrefab1, list.itemPrefab2, Add<GetGoodWillAwardDelegate>(list.gameObject, "goodwill").uiRootCtrl) = (own.gameObject, other.gameObject, list);
			// Registered under "UIFriend", the name OpenList waits for on top.
			AssetBundle.RegisterAsset(list.name, list.gameObject);
			// Its state holds two groups: [0] is the friend group with the visit button, [1] is
			// the add button.
			UIFriendInfoController info = Prefabs.Make<UIFriendInfoController>("UIFriendMessage");
			(info.uiKingRoot, info.state) = (king, new[] { Prefabs.Child(info.gameObject, "friend"), Add<UIButton>(info.gameObject, "add").gameObject });
			(Add<VisitFriendDelegate>(info.state[0], "visit").friendInfoCtrl, info.state[1].AddComponent<SendFriendRequestFormChatDelegate>().RecCtrl) = (info, info);
			// Registered in time for the ranking and chat tests, which push it by name.
			AssetBundle.RegisterAsset(info.name, info.gameObject);
			// The main screen, with the widgets its update reads.
			UIMainController main = Prefabs.Make<UIMainController>("MainUI");
			foreach (string part in new[] { "zuida", "xianyou" })
				Add<UILabel>(main.powerRoot.gameObject, part);
			Add<UISlider>(main.powerRoot.gameObject, "Progress Bar");
			// One child for each VIP level from 0 to 15.
			for (int i = 0; i <= 15; i++)
				Prefabs.Child(main.vipLevelParent.gameObject, i.ToString());
			// The icon gets a collider.
			main.icon.AddComponent<BoxCollider>();
			AssetBundle.RegisterAsset("MainUI", main.gameObject);
			// The main screen's chat object.
			Add<UIChatController>(UIManager.Instance.uiMainAttach.gameObject, "UIChat");
			UIMainController.createMainUI();
			Engine.RunFrames(1);
			// init is called after a frame has passed since createMainUI.
			UIMainController.Instance.init();
			// KingdomImage 3 is why friend-request mails carry the Face "kingdom-3".
			app.Variables["DKingdom"] = new DKingdom { Id_I = "k-1", KingdomImage = 3, Mark = 1 };
		}

		private UIFriendListController OpenList()
		{
			Friends();
			// The list request is sent, and its reply fills the screen.
			Click(Button<OpenFriendListDelegate>());
			RunUntil(() => TopUI() == "UIFriend");
			return Top<UIFriendListController>();
		}

		/// <summary>
		/// The grid's children are read by index in the order the rows were added.
		/// </summary>
		private static T Item<T>(Transform grid, int index = 0) where T : Component => grid.GetChild(index).GetComponent<T>();

		// The friend list, a friend's info and home.

		[Fact]
		public void FriendListShowsFriendsAndRecommendationsAndAFriendsInfoVisitsTheirHomeUntilTheWayBack()
		{
			// The second reply is Bob's home: his profile with 8 diamonds and two dungeons in
			// state 4.
			StartServer(FriendList, ("MCityOperation_1.json", J("{'ResCity': {'Id_I': 'c-f', 'Mark': 1}, 'ResPlayerProfile': {'Id_I': 'f-1', 'NickName_K': 'Bob', 'Level_K': 10, 'CurRes': [7, 8, 0], 'TaskList': [], 'Mark': 1},"
				+ " 'ResBuildingList': [], 'ResDungeonList': [{'Id_I': 'd-1', 'State': 4, 'Mark': 1}, {'Id_I': 'd-2', 'State': 4, 'Mark': 1}], 'ResHeroList': [], 'ResKingdom': {'Id_I': 'k-f', 'Mark': 1}, 'FoodCity': {'Mark': 1}}")));
			UIFriendListController list = OpenList();
			// Eve is no longer in the player's record: Bob alone is listed, his diamond ready to collect.
			UIMyFriendListItemController bob = Item<UIMyFriendListItemController>(list.gridTrans1);
			// 40 is the goodwill in the player's record from the list reply.
			Assert.Equal((1, "1", "50", "40/100", "Bob"), (list.gridTrans1.childCount, list.friendNum.text, list.maxFriendNum.text, list.goodWillLabel.text, bob.name.text));
			// Recommended players are listed in the reply's order.
			Assert.Equal(new[] { "Cid", "Dan" }, Enumerable.Range(0, 2).Select(i => Item<UIFriendListItemController>(list.gridTrans2, i).name.text));
			Assert.True(bob.getButton.isEnabled && bob.giveButton.isEnabled && list.giveandgetButton.isEnabled && bob.baoxiang.activeSelf);
			Click(bob, "info");
			Engine.RunFrames(1);
			UIFriendInfoController info = Top<UIFriendInfoController>();
			// The friend group shows and the add button is hidden, since Bob is a friend. rootCtrl
			// is Bob's row, which opened the info.
			Assert.Equal(("12", true, false, bob), (info.level.text, info.state[0].activeSelf, info.state[1].activeSelf, info.rootCtrl));
			Click(info, "friend/visit");
			RunUntil(() => switches.got.Count == 1);
			// Visiting requests the friend's city and switches to the Home scene.
			Assert.Equal((MCityOperationConstants.GET_INFO, "f-1", "Home"), (Sent<MCityOperation>().OpType, Sent<MCityOperation>().Id, (string)switches.got[0]["sceneName"]));
			// The friend's data is cached under "F-" keys, so the player's own entries stay as
			// they were.
			Assert.Equal((true, "f-1", "Bob"), ((bool)app.Variables["isFriendHome"], (string)app.Variables["friendId"], Cached<DPlayerProfile>("F-DPlayerProfile").NickName_K));
			Assert.Equal(new[] { "d-1", "d-2" }, Cached<List<DDungeon>>("F-DungeonList").Select(d => d.Id_I));
			// Either of the friend's two dungeon layers is accepted.
			Assert.Contains((int)app.Variables["DungeonTaskLayer"], new[] { 1, 2 });
			UIMainController main = UIMainController.Instance;
			Assert.True(main.isFriend && main.back.activeSelf && !main.leftBottom.activeSelf && !bob.baoxiang.activeSelf);
			// The main screen shows Bob's 8 diamonds while the player's own profile stays p-1.
			Assert.Equal(("8", "p-1"), (main.diamondLabel.text, Cached<DPlayerProfile>().Id_I));
			// The info closes; the list waits hidden for the way back home, where it shows again.
			Assert.True(TopUI() == null && !list.gameObject.activeSelf);
			// Going back switches the scene a second time.
			Click(Button<BackHomeDelegate>());
			RunUntil(() => switches.got.Count == 2);
			// The friend list comes back on top, shown again.
			Assert.True(TopUI() == "UIFriend" && list.gameObject.activeSelf && !(bool)app.Variables["isFriendHome"]);
		}

		/// <summary>The home ranking's top three: one VIP, then three of the kingdom season.</summary>
		private static UIHomeRankingController Ranking()
		{
			// A bare ranking screen is enough to hold the places.
			UIHomeRankingController ranking = Button<UIHomeRankingController>();
			// The places list one VIP first, then three of the kingdom season, for four in all.
			foreach (var (places, ids) in new[] { (ranking.top3VipItemCtrlList, new[] { "v-1" }), (ranking.top3KingSeasonItemCtrlList, new[] { "k-1", "k-2", "k-3" }) })
				places.AddRange(ids.Select(id => Button<UIHomeRankingItemController>(place => place.setPlayerInfo(id, 1))));
			// The returned ranking holds all four places.
			return ranking;
		}

		[Fact]
		public void RankedPlayerOpensTheirInfoForChatFromWhichAFriendRequestMailIsSent()
		{
			// Dan's record comes at level 20 and is not a friend; the mail reply is empty.
			StartServer(("MSocialOperation_5.json", J("{'Friend': " + F("k-2", "Dan", 20) + "}")), ("MMail_2.json", "{}"));
			Friends();
			OnAppPopUI();
			// A place past both lists asks for no one; the second place is past the one VIP, the kingdom season's second.
			UIHomeRankingController ranking = Ranking();
			// Sends nothing: server.Posts stays at the one request checked below.
			Click(Button<PushFriendInfoDelegate>(b => (b.root, b.name) = (ranking.gameObject, "4")));
			Click(Button<PushFriendInfoDelegate>(b => (b.root, b.name) = (ranking.gameObject, "2")));
			RunUntil(() => TopUI() == "UIFriendMessage");
			UIFriendInfoController info = Top<UIFriendInfoController>();
			// One post in all, so place 4 asked for no one.
			Assert.Equal((MSocialOperationConstants.GET_FRIEND, "k-2", 1), (Sent<MSocialOperation>().OpType, Sent<MSocialOperation>().FriendPlayerId, server.Posts));
			// Dan is not a friend, so the add button shows instead of the friend group.
			Assert.Equal(("20", false, true), (info.level.text, info.state[0].activeSelf, info.state[1].activeSelf));
			// The add button is clicked on its own transform, since it is the state object itself.
			Click(info.state[1].transform);
			// The button is disabled once the mail is sent, which stops a second request.
			RunUntil(() => !info.state[1].GetComponent<UIButton>().isEnabled);
			MMail mail = Sent<MMail>();
			Assert.Equal((MMailConstants.SEND_MAIL, "k-2", "k-2", 1), (mail.OpType, mail.PlayerId, mail.SendMail.GetMailPlayerId, mail.SendMail.Type));
			// The content joins the player's nickname with the IsAddFriend string.
			Assert.Equal(("Ann wants to be friends", "Ann", "p-1", "kingdom-3"), (mail.SendMail.MailContent, mail.SendMail.NickName_K, mail.SendMail.OwnerId_K, mail.SendMail.Face));
		}

		// Add and manage friends.

		[Fact]
		public void RecommendedPlayerGetsAFriendRequestMailAndAFriendsHeroOpensItsInfoForTheHelperTeam()
		{
			StartServer(FriendList, ("MMail_2.json", "{}"));
			// Dan is the second recommended player.
			UIFriendListItemController dan = Item<UIFriendListItemController>(OpenList().gridTrans2, 1);
			Click(dan, "request");
			// Disabled after sending, as on the info screen.
			RunUntil(() => !dan.friendRequest.isEnabled);
			MMail mail = Sent<MMail>();
			// A friend request is a type 1 mail with no materials.
			Assert.Equal(("r-2", 1, "Ann wants to be friends", "kingdom-3", 0), (mail.PlayerId, mail.SendMail.Type, mail.SendMail.MailContent, mail.SendMail.Face, mail.SendMail.Materials.Count));
			UIFriendHeroListItemController hero = Button<UIFriendHeroListItemController>(h => h.heroData = new DHero { Id_I = "h-9" });
			// The hero's row is given as the root.
			Click(Button<SetFriendDelegate>(b => b.uiRoot = hero.gameObject));
			Engine.RunFrames(1);
			Dictionary<string, object> param = (Dictionary<string, object>)pops.got.Last()["param"];
			// The hero info opens in Global with the hero and the reason "setFriendTeam".
			Assert.Equal(("UIHeroInfo_now", "Global", hero.heroData, "setFriendTeam"), ((string)pops.got.Last()["uiName"], (string)pops.got.Last()["bundleName"], param["heroData"], param["reason"]));
		}

		[Fact]
		public void NoRequestIsSentToAPlayerWhoHasAsManyFriendsAsThePlayersLevelAllows()
		{
			// Cid's PlayerList holds two players, which the player's level allows as a limit.
			StartServer(FriendList);
			UIFriendListItemController cid = Item<UIFriendListItemController>(OpenList().gridTrans2);
			// The info is pushed directly with Cid's data in chat mode, so its add button is the
			// one shown.
			UIFriendInfoController info = UIManager.pushUI("Global", "UIFriendMessage", new Dictionary<string, object> { { "friend", cid.playerData }, { "type", "chat" } }).GetComponent<UIFriendInfoController>();
			// Both screens report a full list by firing Game.requestFriend.field on themselves.
			RecordingAction full = On<RecordingAction>(cid.gameObject, "Game.requestFriend.field"), fullToo = On<RecordingAction>(info.gameObject, "Game.requestFriend.field");
			Click(cid, "request");
			Click(info.state[1].transform);
			// Frames for any request to go out before the count is checked.
			Engine.RunFrames(20);
			// Each click fires the event once, and the only post is the list request.
			Assert.Equal((1, 1, 1), (full.got.Count, fullToo.got.Count, server.Posts));
			// Both buttons stay enabled when nothing was sent.
			Assert.True(cid.friendRequest.isEnabled && info.state[1].GetComponent<UIButton>().isEnabled);
		}

		// Diamonds, points and goodwill.

		[Fact]
		public void DiamondsGivenAndCollectedDisableTheirButtonsGoodwillIsClaimedAtAHundredAndAPointIsMailed()
		{
			// Replies in order: giving raises goodwill to 120, collecting empties the list and
			// awards 5 diamonds, and the goodwill claim resets goodwill to 0 with 100 of resource
			// 0 and prop-1X1.
			StartServer(FriendList, ("MSocialOperation_3.json", J("{'Friend': " + Me(120, 3) + "}")), ("MMail_2.json", "{}"),
				("MSocialOperation_1.json", J("{'Friend': " + Me(120, 4, "") + ", 'PlayerProfile': {'Id_I': 'p-1', 'Level_K': 10, 'CurRes': [500, 305, 0], 'Mark': 2}, 'Award': {'Res': [0, 5, 0], 'AwardIdList': []}}")),
				("MSocialOperation_2.json", J("{'Friend': " + Me(0, 5, "") + ", 'Award': {'Res': [100, 0, 0], 'AwardIdList': ['prop-1X1']}}")));
			UIFriendListController list = OpenList();
			UIMyFriendListItemController bob = Item<UIMyFriendListItemController>(list.gridTrans1);
			// Disabled at 40 of 100.
			Assert.False(list.goodWillButton.isEnabled);
			Click(bob, "give");
			// The give button is disabled once the reply arrives.
			RunUntil(() => !bob.giveButton.isEnabled);
			Assert.Equal((MSocialOperationConstants.GIVE_DIAMOND, "f-1"), (Sent<MSocialOperation>().OpType, Assert.Single(Sent<MSocialOperation>().FriendIdList)));
			// 120 is shown as 100/100 and enables the claim. Mark 3 comes from the give reply.
			Assert.Equal(("100/100", true, 3L), (list.goodWillLabel.text, list.goodWillButton.isEnabled, Cached<DFriend>().Mark));
			Click(bob, "get");
			// The collect button is disabled once the reply arrives.
			RunUntil(() => !bob.getButton.isEnabled);
			Assert.Equal((MSocialOperationConstants.GET_DIAMOND, "f-1"), (Sent<MSocialOperation>().OpType, Assert.Single(Sent<MSocialOperation>().FriendIdList)));
			// The main screen shows the reply's 305 diamonds.
			Assert.Equal(("305", 305L), (UIMainController.Instance.diamondLabel.text, Cached<DPlayerProfile>().CurRes[1]));
			Click(list, "goodwill");
			// Goodwill resets to 0 after the claim.
			RunUntil(() => list.goodWillLabel.text == "0/100");
			Engine.RunFrames(1);
			// The frame lets the button update after the label does.
			Assert.Equal((MSocialOperationConstants.GET_FAVOURABLE_REWARDS, false), (Sent<MSocialOperation>().OpType, list.goodWillButton.isEnabled));
			// Each claim shows its award, the resources named after the award list.
			Assert.Equal(new[] { new[] { "r1X5" }, new[] { "prop-1X1", "r0X100" } }, pops.got.Where(e => (string)e["uiName"] == "UICommonHuoDe").Select(e => (string[])((Dictionary<string, object>)e["param"])["collectList"]));
			// A friend point goes out as a mail of type 0; its reply closes the screens.
			Click(bob, "point");
			// The mail's reply closes every screen.
			RunUntil(() => TopUI() == null);
			MMail mail = Sent<MMail>();
			// A point mail has no text and no materials.
			Assert.Equal(("f-1", 0, "", 0), (mail.PlayerId, mail.SendMail.Type, mail.SendMail.MailContent, mail.SendMail.Materials.Count));
		}

		// Friend help.

		[Theory]
		[InlineData(3, "ui.food.friendfood.getfriendfood")]
		[InlineData(0, "ui.food.friendfood.nofriendfood")]
		public void CollectingFriendsFoodSendsHeroesWithoutAHomeToTheBagAndSaysWhetherAnyFoodCame(int food, string message)
		{
			// The reply sends h-1 home-less and levels h-2 to 5; food decides the message.
			StartServer(("MFoodCityOperation_9.json", J("{'ResHeroList': [{'Id_I': 'h-1', 'HomeId': '', 'Mark': 2}, {'Id_I': 'h-2', 'HomeId': 'b-1', 'Level': 5, 'Mark': 2}],"
				+ " 'ResFoodCity': {'BuildingId': 'fc-1', 'Mark': 2}, 'ResFoodNum': " + food + "}")));
			// Both heroes start at home in b-1, and h-2 at level 4.
			Set(("HeroList", new List<DHero> { new DHero { Id_I = "h-1", HomeId = "b-1", Mark = 1 }, new DHero { Id_I = "h-2", HomeId = "b-1", Level = 4, Mark = 1 } }), ("DFoodCity", new DFoodCity { Mark = 1 }));
			Click(Button<QuickCollectFriendFoodDelegate>());
			// A message comes as a COMMON_ERROR whether or not any food came.
			RunUntil(() => errors.got.Count == 1);
			Assert.Equal((MFoodCityOperationConstants.SELF_GET_FRIENDFOOD, message), (Sent<MFoodCityOperation>().OpType, (string)errors.got[0]["message"]));
			// h-1 leaves the hero list for the bag, h-2 stays at level 5, and the food city takes
			// the reply's building.
			Assert.Equal((5, "h-1", "fc-1"), (Assert.Single(Cached<List<DHero>>("HeroList")).Level, Assert.Single(Cached<List<DHero>>("HeroBagList")).Id_I, Cached<DFoodCity>().BuildingId));
		}

		/// <summary>The open-bed button of bed 3 on floor 2 of the building info screen, its row showing building b-7.</summary>
		private static RequestFriendOpenBedDelegate BedButton(out GameObject row)
		{
			// The path "2", "3", "item" places the row under floor 2, bed 3.
			row = Prefabs.Child(Prefabs.Child(new GameObject("2"), "3"), "item");
			// Disabled so the screen's own setup does not run; it only supplies building b-7.
			UIBuildingInfoController screen = Button<UIBuildingInfoController>(s => (s.enabled, s.buildingData) = (false, new DBuilding { Id_I = "b-7" }));
			// The row's data is set by reflection.
			typeof(UIBuildingInfoItemController).GetProperty("data").SetValue(row.AddComponent<UIBuildingInfoItemController>(), screen);
			// The button sits one level below the row, under "bg".
			RequestFriendOpenBedDelegate button = Add<RequestFriendOpenBedDelegate>(Prefabs.Child(row, "bg"), "open");
			// uiRoot points at the row, where the floor and bed are read.
			button.uiRoot = row;
			return button;
		}

		[Fact]
		public void OpenBedRequestIsMailedToAFriendForThatBedOfThatBuildingButNotFromAFriendsHomeNorWithoutFriends()
		{
			StartServer(("MMail_2.json", "{}"));
			RequestFriendOpenBedDelegate button = BedButton(out GameObject row);
			// Game.FriendBed fires on the row when there are no friends to ask.
			RecordingAction noFriends = On<RecordingAction>(row, "Game.FriendBed");
			Set(("isFriendHome", true), ("FriendList", new List<DFriend>()));
			// At a friend's home the press does nothing.
			Click(button);
			app.Variables["isFriendHome"] = false;
			// At home with no friends it fires Game.FriendBed once.
			Click(button);
			Engine.RunFrames(20);
			// Neither press sent a mail.
			Assert.Equal((1, 0), (noFriends.got.Count, server.Posts));

			// One friend is enough to send the request.
			app.Variables["FriendList"] = new List<DFriend> { new DFriend { Id_I = "f-1" } };
			(TextWriter console, StringWriter log) = (Console.Out, new StringWriter());
			// Console output is captured while the request and reply run; finally puts the console
			// back even if the wait fails.
			Console.SetOut(log);
			// Waits until the waiting indicator is hidden and the one mail is posted, then two
			// more frames for the reply to be handled.
			try { Click(button); RunUntil(() => !UIManager.waiting.gameObject.activeSelf && server.Posts == 1); Engine.RunFrames(2); }
			finally { Console.SetOut(console); }
			MMail mail = Sent<MMail>();
			// The mail goes to the friend as type 3 for building b-7, from the player.
			Assert.Equal(("f-1", 3, "9", "b-7", "p-1"), (mail.PlayerId, mail.SendMail.Type, mail.SendMail.BedId, mail.SendMail.BuildingId, mail.SendMail.OwnerId_K));
			// The reply is handled, not dropped with an error.
			Assert.DoesNotContain("process handler", log.ToString());
		}
	}
}
