using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using com.message.thrift.city;
using com.message.thrift.global;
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
	/// Sign-in, activities and tasks and the newbie and task guides against the
	/// game server stand-in with each test's own data: the daily and seven-day sign-in
	/// (MEveryDaySignInOperation), the activity screen's tabs and claims (MTaskOperation), star-up
	/// with chips or stones (MHeroOperation), the task list, its detail and its rewards, the summon
	/// and prize-draw buttons (MActivityOperation), the tutorial NewbFSM runs from its INewb rows,
	/// and the task guide that leads to a task's place.
	/// </summary>
	public class ActivityAndGuideTests : GameTestBase
	{
		/// <summary>
		/// Rows of each table, keyed first by table type name and then by row Id. The constructor
		/// stores this same dictionary object in app.Config["spec"], so rows a test adds later
		/// through Table are seen by the game without storing it again.
		/// </summary>
		private readonly Dictionary<string, Dictionary<string, object>> spec = new Dictionary<string, Dictionary<string, object>>();
		/// <summary>
		/// Cached as app.Variables["DPlayerProfile"]. Tests edit its TaskList or NewbRecord before
		/// a screen reads them. CurRes starts at 1000 gold and 20 diamonds, which the draw and
		/// exchange tests count against.
		/// </summary>
		private readonly DPlayerProfile profile = new DPlayerProfile { Id_I = "p1", Level_K = 30, CurExp = 1050, CurRes = new List<long> { 1000, 20, 5 }, CurPower = 40, Mark = 1,
			TaskList = new List<DTask>(), SignInList = new List<int> { 0, 0 }, BattleTeam = new List<string>() };
		private readonly GameObject home;
		/// <summary>The pop-ups raised on the application object (rewards, level-up, error and confirm dialogs).</summary>
		private readonly RecordingAction appPopups;

		public ActivityAndGuideTests()
		{
			// Clears NewbFSM's private static instance by reflection. Each test then builds a
			// fresh guide machine instead of inheriting the last test's steps.
			typeof(NewbFSM).GetField("_instance", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, null);
			// Starts with no scene switch marked as under way. The dungeon guide test turns it on
			// to make the guide wait.
			Switching(false);
			LoadBundles("Global", "Home");
			app.Config["spec"] = spec;
			Strings(J("{'ui.sign.total': 'Signed {0} days', 'ui.task.name.t-1': 'First steps', 'newb.talk.1': 'Welcome, lord', 'newb.name.1': 'Guide', 'newb.ikon.1': 'Tap here'}"));
			Table(new IConstant { Id = "constant-20", Value = 100000 }, new IConstant { Id = "constant-22", Value = 5 },
				new IConstant { Id = "constant-45", Value = 3 }, new IConstant { Id = "constant-46", Value = 30 });
			Table(new IPlayer { Id = "30", Exp1 = 100, Power = 60 }, new IPlayer { Id = "29", Exp2 = 1000 }, new IPlayer { Id = "31", Exp1 = 100, Power = 60 });
			Table<IGiftShop>();
			// Seeds every cached variable the screens read. The lists start empty, so what a reply
			// adds can be checked with Assert.Single.
			foreach (var (key, value) in new (string, object)[] { ("DPlayerProfile", profile), ("DCity", new DCity { Id_I = "c1", BagId = "b1", Mark = 1 }),
				("DBag", new DBag { Id_I = "b1", Mark = 1, HeroList = new Dictionary<string, string>() }), ("HeroList", new List<DHero>()),
				("HeroChipList", new List<DChip>()), ("PropList", new List<DProp>()), ("GemList", new List<DGem>()), ("HeroBagList", new List<DHero>()),
				("isFriendHome", false), ("current_scene", "Home"), ("world", new DWorld()), ("DungeonList", new List<DDungeon>()), ("DVip", new DVip()),
				("New_Gift", false), ("Luxury_gift", false), ("Exchange_activity", false) })
				app.Variables[key] = value;
			ShipMainUI();
			// The home scene's root, whose processor opens the screens its buttons ask for.
			home = new GameObject("Home");
			// Passing false keeps the root's local position as set, under the application object.
			home.transform.SetParent(appObject.transform, false);
			HomeController city = home.AddComponent<HomeController>();
			city.mainUIObject = UIMainController.Instance.gameObject;
			// The camera child the guide tests pan and follow.
			city.cameraTrans = Prefabs.Child(home, "camera").transform;
			app.Variables["HomeRoot"] = home;
			// PopUI events fired at the Home root are handled by a real PopUIAction, so the
			// screens they name actually open.
			On<PopUIAction>(home, "Game.PopUI");
			// PopUI events fired at the application are only recorded; Popups() and appPopups.got
			// read them in order.
			appPopups = OnApplication<RecordingAction>("Game.PopUI");
		}

		/// <summary>
		/// Adds the rows to the table named after T, keyed by each row's string Id property read by
		/// reflection. An existing table is extended, and a repeated Id replaces the earlier row.
		/// Called with no rows, it only makes sure an empty table exists, as
		/// Table&lt;IGiftShop&gt;() and Table&lt;ITask&gt;() do.
		/// </summary>
		private void Table<T>(params T[] rows)
		{
			if (!spec.ContainsKey(typeof(T).Name))
				spec[typeof(T).Name] = new Dictionary<string, object>();
			foreach (T row in rows)
				spec[typeof(T).Name][(string)typeof(T).GetProperty("Id").GetValue(row)] = row;
		}

		/// <summary>
		/// Lets the tests write JSON with single quotes: every ' becomes ", so no text inside may
		/// hold an apostrophe.
		/// </summary>
		private static string J(string json) => json.Replace('\'', '"');
		/// <summary>
		/// Sends OnClick to every component on the clicked object, as a UI click would.
		/// </summary>
		private static void Click(Component c) => c.gameObject.SendMessage("OnClick");
		/// <summary>
		/// Name of the topmost UI, or null when no UI is open.
		/// </summary>
		private static string TopUI() => UIManager.Instance.getCurUI()?.name;
		private static T Top<T>() where T : Component => UIManager.Instance.getCurUI().GetComponent<T>();
		/// <summary>
		/// The last request of type T the server received, or null if none was sent.
		/// </summary>
		private T Sent<T>() where T : class => server.Received.OfType<T>().LastOrDefault();
		/// <summary>
		/// The list cached under key; the cast throws if the stored value is not a List&lt;T&gt;.
		/// </summary>
		private List<T> Cached<T>(string key) => (List<T>)app.Variables[key];
		/// <summary>
		/// The uiName of each PopUI the application recorded, in the order they were raised.
		/// </summary>
		private List<string> Popups() => appPopups.got.Select(p => (string)p["uiName"]).ToList();

		/// <summary>
		/// Creates the action on a new GameObject named after the key, sets its fire key and
		/// ActionType.AT_REPEAT, and adds a new ActionProcessor to target that lists only this
		/// action. Each call adds another processor, so two calls on the same target with one key
		/// both receive that event, as the activity tip test relies on.
		/// </summary>
		private static T On<T>(GameObject target, string fireKey) where T : AbstractAction
		{
			T action = new GameObject(fireKey).AddComponent<T>();
			(action.fireKey, action.actionType) = (fireKey, ActionType.AT_REPEAT);
			target.AddComponent<ActionProcessor>().actionList = new ActionCollection { Param = { new ActionCollectionItem { Action = action } } };
			return action;
		}

		/// <summary>The award cell the screens list rewards with, naming the icons of gold and diamonds.</summary>
		private static GameObject AwardCell()
		{
			UIAwardItemController cell = Prefabs.Make<UIAwardItemController>("UIAwardItem");
			// The cell maps the reward names gold and diamond to the sprite names it shows.
			cell.textureNames = new StringCollection();
			cell.textureNames.param.Add(new StringCollectionItem { key = "gold", value = "jinbi" });
			cell.textureNames.param.Add(new StringCollectionItem { key = "diamond", value = "zuanshi" });
			cell.wenzi.AddComponent<UILabel>();
			return cell.gameObject;
		}

		/// <summary>A profile as the server writes it, newer than the cached one.</summary>
		private static string Profile(int level, string tasks = "[]", string more = "") =>
			"{'Id_I': 'p1', 'Level_K': " + level + ", 'CurExp': 1050, 'CurPower': 40, 'Mark': 2, 'TaskList': " + tasks + ", 'CurRes': [900, 25, 5]" + more + "}";

		// The daily and seven-day sign-in.

		/// <summary>The sign-in screen of the Home bundle: a day cell whose box claims the day.</summary>
		private void ShipSignIn()
		{
			// Two sign-in days, both open at VIP level 0: day one gives 100 of resource 0 and day
			// two gives 5 of resource 1.
			Table(new IDaySignIn { Id = "1", VipLevel = 0, Award = "r0X100" }, new IDaySignIn { Id = "2", VipLevel = 0, Award = "r1X5" });
			UIEveryDaySignInItemController day = Prefabs.Make<UIEveryDaySignInItemController>("SignInDay");
			day.itemObj = AwardCell();
			// The day's box gets the claim handler, pointing back at its own day cell.
			day.box.gameObject.AddComponent<GainEveryDaySingInDelegate>().ctrl = day;
			UIEveryDaySignInController screen = Prefabs.Make<UIEveryDaySignInController>("UISignInReward");
			// The screen clones this cell once for each day of the month.
			screen.itemObj = day.gameObject;
			// Registered under the prefab's name, so opening the screen by name finds this object.
			AssetBundle.RegisterAsset(screen.name, screen.gameObject);
		}

		[Fact]
		public void SignInButtonShowsTheMonthsDaysAndClaimingTheNextDayMarksItAndTakesTheAward()
		{
			// One reply answers the month query (MaxDay 2). The other answers the claim with a
			// profile that has day one signed, SignInNum 1, and one gem award.
			StartServer(("MEveryDaySignInOperation_3.json", J("{'MaxDay': 2, 'SignInDay': 1, 'SignInMonth': 6}")),
				("MEveryDaySignInOperation_1.json", J("{'PlayerProfile': " + Profile(30, "[]", ", 'SignInList': [1, 0], 'SignInNum': 1, 'HaveSignIn': 1") +
					", 'Award': {'GemList': [{'Id_I': 'g-9', 'RefId': 'gem-1', 'GemNum': 1, 'Mark': 1}]}}")));
			ShipSignIn();

			Click(new GameObject("signIn").AddComponent<OpenEveryDaySignInDelegate>());
			RunUntil(() => TopUI() == "UISignInReward");
			UIEveryDaySignInController screen = Top<UIEveryDaySignInController>();
			Assert.Equal(MEveryDaySignInOperationConstants.MAX_DAY, Sent<MEveryDaySignInOperation>().OpType);
			// Zero days are shown before the claim, formatted through ui.sign.total, with one cell
			// for each of the MaxDay days.
			Assert.Equal(("Signed 0 days", 2), (screen.sumSingInDay.text, screen.gridTrans.childCount));
			// Day cells are named by their index, counting from 0.
			UIEveryDaySignInItemController first = screen.gridTrans.Find("0").GetComponent<UIEveryDaySignInItemController>();
			UIEveryDaySignInItemController second = screen.gridTrans.Find("1").GetComponent<UIEveryDaySignInItemController>();
			// Only the next day in order may be claimed.
			Assert.Equal((true, false), (first.box.isEnabled, second.box.isEnabled));

			Click(first.box);
			// The waiting indicator drops once the reply has been handled.
			RunUntil(() => !UIManager.waiting.isShow);

			MEveryDaySignInOperation sent = Sent<MEveryDaySignInOperation>();
			Assert.Equal((MEveryDaySignInOperationConstants.EVERYDAY_SIGNIN, "c1", 1), (sent.OpType, sent.CityId, sent.SignInDay));
			// SignInList now comes from the reply's profile, not the seeded one.
			Assert.Equal(new List<int> { 1, 0 }, ((DPlayerProfile)app.Variables["DPlayerProfile"]).SignInList);
			Assert.Equal("g-9", Assert.Single(Cached<DGem>("GemList")).Id_I);
			Assert.Equal((true, false), (first.haveSiginGameObj.activeSelf, first.box.isEnabled));
			Assert.Equal("Signed 1 days", screen.sumSingInDay.text);
			// The gold and diamond labels show the reply's CurRes of 900 and 25.
			Assert.Equal(("900", "25"), (UIMainController.Instance.goldLabel.text, UIMainController.Instance.diamondLabel.text));
			// The reply keeps level 30, so no level-up pop-up is expected, and the sign-in raises
			// none of its own.
			Assert.Empty(Popups());
		}

		[Fact]
		public void SevenDayClaimLocksItsButtonAtOnceSendsItsSlotsDayAndALevelUpShowsTheLevelUpPopup()
		{
			// The seven-day reply's award holds a level-31 profile and one prop.
			StartServer(("MEveryDaySignInOperation_2.json", J("{'Award': {'PlayerProfile': " + Profile(31) + ", 'PropList': [{'Id_I': 'pr-1', 'RefId': 'prop-1', 'PropNum': 2, 'Mark': 1}]}}")));
			// The claim button sits under a slot named 3, and the request is expected to carry
			// that 3 as its SignInDay.
			GameObject button = Prefabs.Child(Prefabs.Child(UIManager.Instance.uiAttach.gameObject, "3"), "claim");
			button.AddComponent<UIButton>();
			GameObject before = Prefabs.Child(button, "Label1"), after = Prefabs.Child(button, "Label2");
			// Label2 starts hidden so that the claim's swap of the two labels can be seen.
			after.SetActive(false);

			Click(button.AddComponent<GainSevenDaySingInDelegate>());
			// Locked before any reply.
			Assert.Equal((false, false, true), (button.GetComponent<UIButton>().isEnabled, before.activeSelf, after.activeSelf));
			RunUntil(() => !UIManager.waiting.isShow);

			MEveryDaySignInOperation sent = Sent<MEveryDaySignInOperation>();
			Assert.Equal((MEveryDaySignInOperationConstants.SEVENDAY_SIGNIN, "c1", 3), (sent.OpType, sent.CityId, sent.SignInDay));
			Assert.Equal(("pr-1", 31), (Assert.Single(Cached<DProp>("PropList")).Id_I, ((DPlayerProfile)app.Variables["DPlayerProfile"]).Level_K));
			// One more frame passes before the level-up pop-up is checked.
			Engine.RunFrames(1);
			Assert.Equal("UICombatLevelUp", Assert.Single(Popups()));
			// The pop-up's param is the level before the rise: 30.
			Assert.Equal(30, appPopups.got[0]["param"]);
			// The button stays locked after the reply.
			Assert.False(button.GetComponent<UIButton>().isEnabled);
		}

		// Activities.

		/// <summary>The activity screen: tab icons (ChangeActivityDelegate), task rows (CompleteActivityDelegate), two baseboards with grids.</summary>
		private void ShipActivities()
		{
			// Two type-5 tasks: the first ConditionParam value is the activity number, 3 for
			// attendance and 2 for level awards.
			Table(new ITask { Id = "t-a1", Type = 5, ConditionParam = new[] { "3" }, AwardList = new[] { "r0X100" }, MaxProgress = "1", StateName = "null" },
				new ITask { Id = "t-l1", Type = 5, ConditionParam = new[] { "2" }, AwardList = new[] { "r1X5" }, MaxProgress = "1", StateName = "null" });
			// t-a1 is finished (state 3) and claimable; t-l1 is still running (state 2).
			profile.TaskList = new List<DTask> { new DTask { Id_I = "task-a1", RefId = "t-a1", State = 3, Progress = "1" }, new DTask { Id_I = "task-l1", RefId = "t-l1", State = 2, Progress = "0" } };
			UIActivityIconItemControllercs icon = Prefabs.Make<UIActivityIconItemControllercs>("ActivityIcon");
			icon.icon.gameObject.AddComponent<UIButton>();
			icon.gameObject.AddComponent<ChangeActivityDelegate>().rootCtrl = icon;
			UIActivityVerticaltemControllercs row = Prefabs.Make<UIActivityVerticaltemControllercs>("ActivityRow");
			row.itemObj = AwardCell();
			row.complete.gameObject.AddComponent<CompleteActivityDelegate>().taskItem = row.gameObject;
			UIActivityController screen = Prefabs.Make<UIActivityController>("UIActivity");
			(screen.activityIconObj, screen.activityItem1) = (icon.gameObject, row.gameObject);
			// Two boards, each with a scroll/grid child; baseGridTran[i] is board i's grid.
			screen.baseboard = new[] { Prefabs.Child(screen.gameObject, "board1"), Prefabs.Child(screen.gameObject, "board2") };
			screen.baseGridTran = screen.baseboard.Select(b => Prefabs.Child(Prefabs.Child(b, "scroll"), "grid").transform).ToArray();
			foreach (Transform grid in screen.baseGridTran)
			{
				grid.gameObject.AddComponent<UIGrid>();
				grid.parent.gameObject.AddComponent<UIScrollView>();
			}
			AssetBundle.RegisterAsset(screen.name, screen.gameObject);
		}

		[Fact]
		public void ActivityButtonOpensTheTabsSwitchingShowsTheTabsTasksAndClaimingOneTakesItsAward()
		{
			// The claim reply sets t-a1 to state 4 and awards one gem.
			StartServer(("MTaskOperation_3.json", J("{'Task': {'Id_I': 'task-a1', 'RefId': 't-a1', 'State': 4, 'Progress': '1'}, 'Award': {'PlayerProfile': " +
				Profile(30, "[{'Id_I': 'task-a1', 'RefId': 't-a1', 'State': 4, 'Progress': '1'}, {'Id_I': 'task-l1', 'RefId': 't-l1', 'State': 2, 'Progress': '0'}]") +
				", 'GemList': [{'Id_I': 'g-9', 'RefId': 'gem-1', 'GemNum': 1, 'Mark': 1}]}}")));
			ShipActivities();

			Click(new GameObject("activity").AddComponent<OpenUIActivityDelegate>());
			RunUntil(() => TopUI() == "UIActivity");
			UIActivityController screen = Top<UIActivityController>();
			// The lowest activity number (level awards, 2) opens first; the attendance tab is marked for its finished task.
			Assert.Equal(new[] { "LevelAward", "Attendance" }, screen.typeGridTrans.Cast<Transform>().Select(t => t.name));
			// Board index 1's grid holds the open tab's rows, and the switch below refills the
			// same grid.
			Transform grid = screen.baseGridTran[1];
			Assert.Equal(("t-l1", true, false), (Assert.Single(grid.Cast<Transform>()).name, screen.baseboard[1].activeSelf, screen.baseboard[0].activeSelf));
			UIActivityIconItemControllercs attendance = screen.typeGridTrans.Find("Attendance").GetComponent<UIActivityIconItemControllercs>();
			// The attendance icon shows its sprite, and its mark is on because its task is
			// finished.
			Assert.Equal(("huodongicon1", true), (attendance.icon.spriteName, attendance.iconMark.activeSelf));

			// Switching replaces the level row with attendance's one finished row: the claim
			// button is enabled and progress is hidden.
			Click(attendance.GetComponent<ChangeActivityDelegate>());
			UIActivityVerticaltemControllercs row = Assert.Single(grid.Cast<Transform>()).GetComponent<UIActivityVerticaltemControllercs>();
			Assert.Equal(("t-a1", true, false), (row.name, row.complete.isEnabled, row.progressView.activeSelf));

			Click(row.complete);
			RunUntil(() => !UIManager.waiting.isShow);

			MTaskOperation sent = Sent<MTaskOperation>();
			// The request carries the cached city and bag ids, c1 and b1.
			Assert.Equal((MTaskOperationConstants.COLLECT, "c1", "task-a1", "b1"), (sent.OpType, sent.CityId, sent.TaskId, sent.BagId));
			Assert.Equal("g-9", Assert.Single(Cached<DGem>("GemList")).Id_I);
			// After the claim, the button hides, the claimed marker shows, and the row takes state
			// 4 from the reply.
			Assert.Equal((false, true, 4), (row.complete.gameObject.activeSelf, row.completeClick.activeSelf, row.taskData.State));
			// No finished task is left in attendance, so its tab mark clears.
			Assert.False(attendance.iconMark.activeSelf);
			Engine.RunFrames(1);
			Assert.Equal("UICommonHuoDe", Assert.Single(Popups()));
			// The reward pop-up's collectList is the task's AwardList.
			Assert.Equal(new[] { "r0X100" }, ((Dictionary<string, object>)appPopups.got[0]["param"])["collectList"]);
		}

		[Fact]
		public void OnlyAFinishedActivityTaskIsClaimedAndTheOpenTabOrAnUnknownTabSwitchesNothing()
		{
			// No canned replies: the check below expects Posts to stay at 0.
			StartServer();
			ShipActivities();
			// The player's only event is the level awards: its tab opens.
			profile.TaskList.RemoveAt(0);
			RecordingAction errors = OnApplication<RecordingAction>(FrameworkEventType.COMMON_ERROR);
			// Opens the screen directly, without its button; only the level-award tab exists.
			UIActivityController screen = UIManager.pushUI("Home", "UIActivity", null).GetComponent<UIActivityController>();
			UIActivityIconItemControllercs levels = screen.typeGridTrans.Find("LevelAward").GetComponent<UIActivityIconItemControllercs>();
			Transform row = screen.baseGridTran[1].Find("t-l1");

			// The open tab again, and a tab no branch knows, leave the rows as they are.
			Click(levels.GetComponent<ChangeActivityDelegate>());
			// The renamed icon names a tab no switch branch handles.
			levels.name = "Unknown";
			Click(levels.GetComponent<ChangeActivityDelegate>());
			// The very same row object is still the grid's only child, so neither click rebuilt
			// the list.
			Assert.Same(row, Assert.Single(screen.baseGridTran[1].Cast<Transform>()));

			// The level task is still running (state 2): refused before anything is sent.
			Click(row.GetComponent<UIActivityVerticaltemControllercs>().complete);
			Engine.RunFrames(5);
			// The error event carries the message key, and nothing was posted.
			Assert.Equal(("ui.error.coollect.task", 0), (Assert.Single(errors.got)["message"], server.Posts));
			Assert.False(UIManager.waiting.isShow);
		}

		/// <summary>A hero's star-up screen, its slots "1di" to "5di" (each opening the activation popup) and the popup that activates them.</summary>
		private UIHeroStarUpController StarUp(DHero hero)
		{
			// PopUI events on the application now also reach a real PopUIAction, so the activation
			// pop-up opens here.
			OnApplication<PopUIAction>("Game.PopUI");
			// Star-up rows for stars 3 and 4: the chips a full star-up takes, and the star stone
			// prop with how many stones it needs.
			Table(new IHeroStarUp { Id = "star-3-0", ChipNum = 20, StarUpProp = new[] { "prop-star", "2" } }, new IHeroStarUp { Id = "star-4-0", ChipNum = 40, StarUpProp = new[] { "prop-star", "3" } });
			UIActivitionChipController popup = Prefabs.Make<UIActivitionChipController>("UIBackpackDetail-5");
			Prefabs.Child(popup.gameObject, "activate").AddComponent<ActivitionChipDelegate>().uiRoot = popup.gameObject;
			AssetBundle.RegisterAsset(popup.name, popup.gameObject);
			UIHeroStarUpController screen = Prefabs.Make<UIHeroStarUpController>("UIHeroStarUp");
			// Star children 1 to 5, which the test checks light up up to the hero's star.
			for (int i = 1; i <= 5; i++)
				Prefabs.Child(screen.starRoot.gameObject, i.ToString());
			// Slots 1di to 5di; each slot's bg/open child opens the activation pop-up.
			screen.slotAnchors = Enumerable.Range(1, 5).Select(i => Prefabs.Child(screen.gameObject, i + "di").transform).ToArray();
			foreach (Transform slot in screen.slotAnchors)
				Prefabs.Child(Prefabs.Child(slot.gameObject, "bg"), "open").AddComponent<OpenActivitionDelegate>().uiRoot = screen.gameObject;
			// Index 0 is the chip effect and index 1 the prop effect; the chip slot below expects
			// a chipEffect clone.
			screen.effectPrefabs = new Object[] { Prefabs.Make("chipEffect"), Prefabs.Make("propEffect") };
			AssetBundle.RegisterAsset(screen.name, screen.gameObject);
			// The hero is passed as the screen's param.
			return UIManager.pushUI("Global", screen.name, hero).GetComponent<UIHeroStarUpController>();
		}

		[Fact]
		public void PropSlotShortOfStonesSendsNothingAndAChipSlotSpendsAQuarterOfTheStarUpsChipsAndPlaysItsEffect()
		{
			// The reply raises the hero to star 4 and returns a chip list in which only ch-2
			// remains.
			StartServer(("MHeroOperation_7.json", J("{'ResHero': {'Id_I': 'h-1', 'RefId': 'hero-1', 'Star': 4, 'Mark': 2}, 'ResChipList': [{'Id_I': 'ch-2', 'RefId': 'hero-2', 'ChipNum': 3, 'Mark': 1}]}")));
			// The player owns 5 chips of hero-1 and 1 star stone.
			Cached<DChip>("HeroChipList").Add(new DChip { Id_I = "ch-1", RefId = "hero-1", ChipNum = 5, Mark = 1 });
			Cached<DProp>("PropList").Add(new DProp { Id_I = "pr-s", RefId = "prop-star", PropNum = 1, Mark = 1 });
			UIHeroStarUpController screen = StarUp(new DHero { Id_I = "h-1", RefId = "hero-1", Star = 3, Mark = 1 });

			// The fifth slot takes two stones of the one owned: the popup closes, nothing is sent.
			Click(screen.slotAnchors[4].Find("bg/open"));
			Engine.RunFrames(2);
			// The prop slot shows isChip false, 2 stones needed and 1 held.
			Assert.Equal((false, "2", "1"), (screen.isChip, Top<UIActivitionChipController>().needNumber.text, Top<UIActivitionChipController>().haveNumber.text));
			Click(UIManager.Instance.getCurUI().transform.Find("activate"));
			// Activation fails: the pop-up closes back to UIHeroStarUp and Posts stays 0.
			Engine.RunFrames(2);
			Assert.Equal(("UIHeroStarUp", 0), (TopUI(), server.Posts));

			// The second slot is a chip slot: a quarter of star-3-0's 20 chips is 5, and 5 are
			// held.
			Click(screen.slotAnchors[1].Find("bg/open"));
			Engine.RunFrames(2);
			UIActivitionChipController popup = Top<UIActivitionChipController>();
			Assert.Equal((true, "5", "5"), (screen.isChip, popup.needNumber.text, popup.haveNumber.text));
			Click(popup.transform.Find("activate"));
			// Five of five chips: the stack leaves the bag before the request goes out.
			Assert.Empty(Cached<DChip>("HeroChipList"));
			RunUntil(() => TopUI() == "UIHeroStarUp");

			MHeroOperation sent = Sent<MHeroOperation>();
			Assert.Equal((MHeroOperationConstants.HERO_STAR_UP_CHIP, "h-1", "b1"), (sent.OpType, sent.HeroId, sent.BagId));
			// The reply's chip list replaces the cached one.
			Assert.Equal("ch-2", Assert.Single(Cached<DChip>("HeroChipList")).Id_I);
			Assert.Equal((4, true), (screen.heroData.Star, screen.starRoot.Find("4").gameObject.activeSelf));
			// The effect clone is parented under the slot beside its bg child.
			Assert.Equal("chipEffect(Clone)", Assert.Single(screen.slotAnchors[1].Cast<Transform>(), t => t.name != "bg").name);
		}

		[Fact]
		public void ActivityTipShowsWhileTheRedFlagIsUpAsksAgainInTwoMinutesAndHidesAfterFourSeconds()
		{
			MainUIActivityTipAction tip = On<MainUIActivityTipAction>(home, "Game.ActivityTip");
			(tip.root, tip.redFlag, tip.tip) = (home, Prefabs.Child(home, "redFlag"), Prefabs.Child(home, "tip"));
			// A recorder on the same key counts each tip event, both the ones pushed here and the
			// one the action schedules.
			RecordingAction asked = On<RecordingAction>(home, "Game.ActivityTip");
			GameEvent tick = LuaUtil.createGameEvent("Game.ActivityTip");
			LuaUtil.setGameEventParam(tick, "delay", "1");

			// Without the red flag the tip stays hidden and nothing is scheduled.
			tip.tip.SetActive(false);
			tip.redFlag.SetActive(false);
			EventManager.Instance.pushEventAndExcute(tick, home);
			// 55 frames of 0.02 s is 1.1 s, past the one-second delay. Only the pushed event is
			// counted and nothing is rescheduled.
			Engine.RunFrames(55);
			Assert.Equal((false, 1), (tip.tip.activeSelf, asked.got.Count));

			tip.redFlag.SetActive(true);
			EventManager.Instance.pushEventAndExcute(tick, home);
			RunUntil(() => tip.tip.activeSelf, 60);
			Engine.RunFrames(1);
			// Three events in all: the two pushed here and one rescheduled with a delay of 120
			// seconds.
			Assert.Equal((3, "120"), (asked.got.Count, asked.got.Last()["delay"]));
			// It hides after 4.3 s of unscaled time, well before the next turn.
			Assert.False(Engine.RunFramesUntil(() => !tip.tip.activeSelf, 200));
			RunUntil(() => !tip.tip.activeSelf, 30);
		}

		[Fact]
		public void HolidayScreenShowsTheServersEventTasksWhenTheProfileStillHoldsATaskOfAnEndedEvent()
		{
			// The server's event list: Feast, with one type-6 task, ht-1.
			StartServer(("MTaskOperation_5.json", J("{'GlobalActivityList': [{'Id_I': 'ga-1', 'Name_K': 'Feast', 'Content': 'Charge', 'StartTime': '201901011230', 'CloseTime': '201901021230', 'WorldIdList': []}], "
				+ "'GlobalActivityTaskList': [{'Id_I': 'ht-1', 'GlobalActivityId_K': 'ga-1', 'Type': 6, 'ConditionParam': ['1', '5'], 'AwardList': ['r0X100'], 'Content': 'Charge 5'}]}")));
			// An empty task table, so neither ht-0 nor ht-1 is a local row.
			Table<ITask>();
			// ht-0 belongs to an ended event that is absent from the reply; ht-1 is the running
			// event's task.
			profile.TaskList = new List<DTask> { new DTask { Id_I = "task-h0", RefId = "ht-0", State = 2 }, new DTask { Id_I = "task-h1", RefId = "ht-1", State = 2, Progress = "0" } };
			UIActivityVerticaltemControllercs row = Prefabs.Make<UIActivityVerticaltemControllercs>("ActivityRow");
			row.itemObj = AwardCell();
			UIHolidayActivityController screen = Prefabs.Make<UIHolidayActivityController>("UIHolidayActivity");
			(screen.activityIconObj, screen.activityItem1) = (Prefabs.Make<UIHolidayActivityTypeItemControllercs>("HolidayIcon").gameObject, row.gameObject);
			screen.typeGridTrans.gameObject.AddComponent<UIGrid>();
			(screen.baseboard, screen.baseGridTran) = (new[] { Prefabs.Child(screen.gameObject, "board1") }, new[] { Prefabs.Child(Prefabs.Child(screen.gameObject, "scroll"), "grid").transform });
			// The grid gets a UIGrid and its scroll parent a UIScrollView.
			screen.baseGridTran[0].gameObject.AddComponent<UIGrid>().transform.parent.gameObject.AddComponent<UIScrollView>();
			AssetBundle.RegisterAsset(screen.name, screen.gameObject);

			screen = UIManager.pushUI("Home", "UIHolidayActivity", null).GetComponent<UIHolidayActivityController>();
			RunUntil(() => !UIManager.waiting.isShow);
			// Opening the screen asks the server for the event tasks.
			Assert.Equal(MTaskOperationConstants.GET_GMACTIVITYTASK, Sent<MTaskOperation>().OpType);
			// One tab, the reply's event name Feast, and one row, ht-1; ht-0 gets no row.
			Assert.Equal(("ChargeFeedBack", "Feast", "ht-1"), (Assert.Single(screen.typeGridTrans.Cast<Transform>()).name, screen.activityName_1.text, Assert.Single(screen.baseGridTran[0].Cast<Transform>()).name));
		}

		[Fact]
		public void HolidayIconMarksAnExchangeOnlyWhenEveryItemListOfItIsHeld()
		{
			// Gold 1000 and diamonds 20: the first list is held, the second asks 50 diamonds.
			ITask exchange = new ITask { Id = "ex-1", Type = 6, ConditionParam = new[] { "5", "r0X100,r1X10", "r0X100,r1X50" } };
			Table(exchange);
			profile.TaskList = new List<DTask> { new DTask { Id_I = "task-e1", RefId = "ex-1", State = 2 } };
			UIHolidayActivityTypeItemControllercs icon = Prefabs.Make<UIHolidayActivityTypeItemControllercs>("HolidayIcon");
			// Diamonds are 20 against the 50 the second list asks, so the icon stays unmarked.
			icon.setData(5, "Feast", null);
			Assert.False(icon.iconMark.activeSelf);
			// This is the same row object stored in spec, so lowering its second list to 20
			// diamonds is seen without adding it again.
			exchange.ConditionParam[2] = "r0X100,r1X20";
			icon.setData(5, "Feast", null);
			Assert.True(icon.iconMark.activeSelf);
		}

		// Tasks.

		/// <summary>The task list whose rows open their detail, claim (CompleteTask) or lead to their place (TaskGuideDelegate), and the detail.</summary>
		private UITaskController ShipTasks(int state, string stateName = "state-1")
		{
			// One type-1 task with a progress target of 3. stateName picks the guide the go button
			// follows.
			Table(new ITask { Id = "t-1", Type = 1, AwardList = new[] { "r0X100" }, MaxProgress = "3", StateName = stateName, Ranking = 1 });
			// Progress 3 of 3; the state argument decides whether the task is running (2) or
			// finished (3).
			profile.TaskList = new List<DTask> { new DTask { Id_I = "task-1", RefId = "t-1", State = state, Progress = "3" } };
			UITaskIconController row = Prefabs.Make<UITaskIconController>("TaskRow");
			row.awardItem = AwardCell();
			row.gameObject.AddComponent<OpenTaskDetailDelegate>();
			row.buttonComplete.AddComponent<CompleteTask>().uiRoot = row.gameObject;
			row.buttonGo.AddComponent<TaskGuideDelegate>().uiRoot = row.gameObject;
			UITaskController list = Prefabs.Make<UITaskController>("UITask");
			// Both lists clone the same row prototype.
			list.itemPrefab1 = list.itemPrefab2 = row.gameObject;
			list.gridTrans1.gameObject.AddComponent<UIGrid>();
			list.gridTrans2.gameObject.AddComponent<UIGrid>();
			AssetBundle.RegisterAsset(list.name, list.gameObject);
			UITaskDetailController detail = Prefabs.Make<UITaskDetailController>("UITaskDetail");
			detail.awardItem = AwardCell();
			AssetBundle.RegisterAsset(detail.name, detail.gameObject);
			return UIManager.pushUI("Global", list.name, null).GetComponent<UITaskController>();
		}

		[Fact]
		public void TaskRowOpensItsDetailAndClaimingAFinishedTaskTakesItsAwardAndShowsTheLevelUp()
		{
			StartServer(("MTaskOperation_3.json", J("{'Task': {'Id_I': 'task-1', 'RefId': 't-1', 'State': 4, 'Progress': '3'}, 'Award': {'PlayerProfile': " + Profile(31) +
				", 'GemList': [{'Id_I': 'g-9', 'RefId': 'gem-1', 'GemNum': 1, 'Mark': 1}]}}")));
			// A finished task: its complete button shows.
			UITaskController list = ShipTasks(3);

			Click(list.gridTrans1.Find("t-1").GetComponent<OpenTaskDetailDelegate>());
			RunUntil(() => TopUI() == "UITaskDetail");
			UITaskDetailController detail = Top<UITaskDetailController>();
			// One frame for the detail to fill in.
			Engine.RunFrames(1);
			Assert.Equal(("task-1", "First steps"), (detail.taskData.Id_I, detail.taskName.text));
			// A finished task shows the submit button and hides the go button.
			Assert.Equal((true, false), (detail.submitMission.gameObject.activeSelf, detail.qianwangButton.gameObject.activeSelf));
			// Pops the detail, back to the list.
			UIManager.Instance.popUI(1, true);

			Transform row = list.gridTrans1.Find("t-1");
			Assert.True(row.Find("buttonComplete").gameObject.activeSelf);
			Click(row.Find("buttonComplete"));
			RunUntil(() => !UIManager.waiting.isShow);

			MTaskOperation sent = Sent<MTaskOperation>();
			Assert.Equal((MTaskOperationConstants.COLLECT, "c1", "task-1", "b1"), (sent.OpType, sent.CityId, sent.TaskId, sent.BagId));
			Assert.Equal("g-9", Assert.Single(Cached<DGem>("GemList")).Id_I);
			// Level 31 and gold 900 come from the reply's profile.
			Assert.Equal((31, "900"), (((DPlayerProfile)app.Variables["DPlayerProfile"]).Level_K, UIMainController.Instance.goldLabel.text));
			Engine.RunFrames(1);
			// The level-up pop-up comes before the reward pop-up.
			Assert.Equal(new[] { "UICombatLevelUp", "UICommonHuoDe" }, Popups());
			Assert.Equal(30, appPopups.got[0]["param"]);
			Assert.Equal(new[] { "r0X100" }, ((Dictionary<string, object>)appPopups.got[1]["param"])["collectList"]);
		}

		[Fact]
		public void SummonResultButtonsTakeTheShownHeroesAwayAndAChipSummonRaisesTheChipEvent()
		{
			// The summon screen's root under the UI attach point, with a recorder for its chip
			// event.
			GameObject root = Prefabs.Child(UIManager.Instance.uiAttach.gameObject, "UIPubHeroSummon");
			RecordingAction chips = On<RecordingAction>(root, "Game.HeroToChips");
			SummonHeroDelegate summon = Prefabs.Child(root, "summon").AddComponent<SummonHeroDelegate>();
			(summon.uiRoot, summon.summonOne, summon.summonTen) = (root, Prefabs.Child(root, "summonOne"), Prefabs.Child(root, "summonTen"));
			Prefabs.Child(root, "okOne").AddComponent<GainHeroDelegate>().summonHero = summon;
			Prefabs.Child(root, "okTen").AddComponent<GainHeroListDelegate>().summonHero = summon;
			// As a single summon that gave chips leaves the screen: the hero shown, its effect and the fireworks.
			Prefabs.Child(Prefabs.Child(summon.summonOne, "1"), "hero-3");
			Prefabs.Child(UIManager.Instance.uiPsRootAttach.gameObject, "summonEffect");
			UIManager.Instance.fireworksEffects();
			(summon.isChip, summon.isReset) = (true, false);

			Click(root.transform.Find("okOne"));
			Engine.RunFrames(1);
			// The hero and the effect are gone, the single view is hidden, and one chip event was
			// raised.
			Assert.Equal((0, 0, false, 1), (summon.summonOne.transform.Find("1").childCount, UIManager.Instance.uiPsRootAttach.childCount, summon.summonOne.activeSelf, chips.got.Count));
			// No fireworks remain, and okOne flipped both flags.
			Assert.True(UIManager.Instance.uiAttach.Find("Fireworks") == null && summon.isReset && !summon.isChip);

			// A ten summon: the filled slots are emptied, no chip event.
			foreach (int i in Enumerable.Range(1, 10))
				Prefabs.Child(summon.summonTen, i.ToString());
			// Heroes sit in slots 1, 2, 5 and 10.
			foreach (int i in new[] { 1, 2, 5, 10 })
				Prefabs.Child(summon.summonTen.transform.Find(i.ToString()).gameObject, "hero");
			summon.isReset = false;
			Click(root.transform.Find("okTen"));
			Engine.RunFrames(1);
			Assert.All(summon.summonTen.transform.Cast<Transform>(), slot => Assert.Equal(0, slot.childCount));
			// The chip count stays at 1, because isChip was cleared by the first click.
			Assert.Equal((false, true, 1), (summon.summonTen.activeSelf, summon.isReset, chips.got.Count));
		}

		/// <summary>The canteen's prize draw, as its screen stands: the three buttons, the dice, the log and the animator.</summary>
		private (UICanteenController, RecordingAction) Canteen()
		{
			Table(new IPrize { Id = "prize-1", AwardList = new[] { "r0X100" }, Level = 1 });
			UICanteenController prefab = Prefabs.Make<UICanteenController>("UICanteen");
			// The two dice the draw sets from the reply.
			prefab.resultTk = new[] { Prefabs.Child(prefab.gameObject, "dice1").AddComponent<tk2dSprite>(), Prefabs.Child(prefab.gameObject, "dice2").AddComponent<tk2dSprite>() };
			UICanteenPrizeLogItemController log = Prefabs.Make<UICanteenPrizeLogItemController>("PrizeLog");
			// The log row's content gets a BoxCollider.
			log.logContent.gameObject.AddComponent<BoxCollider>();
			prefab.prizeLogItemObj = log.gameObject;
			foreach (UIButton button in new[] { prefab.bt1, prefab.bt2, prefab.bt3 })
				button.gameObject.AddComponent<PlayPrizeAnimationDelegate>().rootCtrl = prefab;
			prefab.bt1.name = "diamondButton";
			prefab.bt2.name = "blackDiaButton";
			// Cloned under the UI attach point; the returned recorder collects the confirm
			// dialogs.
			return (Object.Instantiate(prefab.gameObject, UIManager.Instance.uiAttach).GetComponent<UICanteenController>(), OnApplication<RecordingAction>(UIManager.POP_CONFIRM_DLG));
		}

		[Fact]
		public void DrawIsCheckedAgainstItsBalanceConfirmedThenLocksTheButtonsAndRollsTheServersDice()
		{
			// The draw reply rolls 5 and 12, picks prize-1 and awards one prop.
			StartServer(("MActivityOperation_13.json", J("{'Result': [5, 12], 'PrizeRefId': 'prize-1', 'ResLogList': [], 'Award': {'PropList': [{'Id_I': 'pr-1', 'RefId': 'prop-1', 'PropNum': 2, 'Mark': 1}]}}")));
			var (canteen, confirms) = Canteen();
			RecordingAction errors = OnApplication<RecordingAction>(FrameworkEventType.COMMON_ERROR);

			// 20 diamonds of the 30 a diamond draw costs: refused, nothing asked.
			Click(canteen.bt1);
			Engine.RunFrames(1);
			// The error carries the r1 shortage key, and no confirm dialog is raised.
			Assert.Equal(("ui.buy.noenough.r1", 0), (Assert.Single(errors.got)["message"], confirms.got.Count));

			Click(canteen.bt2);
			Dictionary<string, object> dialog = Assert.Single(confirms.got);
			// The confirm dialog's message, name and first param (3) are checked, and nothing has
			// been posted yet.
			Assert.Equal(("ui.walfare.isdraw.r2", "CommonConfirm-2", 3, 0), (dialog["message"], dialog["dlgName"], ((object[])dialog["param"])[0], server.Posts));
			((PopConfirmDlgAction.callBack)dialog["confirm"])();
			// All three buttons lock as soon as the draw is confirmed.
			Assert.False(canteen.bt1.isEnabled || canteen.bt2.isEnabled || canteen.bt3.isEnabled);
			RunUntil(() => canteen.animator.currentState != null);

			MActivityOperation sent = Sent<MActivityOperation>();
			Assert.Equal((MActivityOperationConstants.DRAW_PRIZE, 0), (sent.OpType, sent.AcType));
			// Each die shows its value padded to two digits: 5 becomes dianshu_05 and 12 becomes
			// dianshu_12.
			Assert.Equal(new[] { "dianshu_05", "dianshu_12" }, canteen.resultTk.Select(d => d.CurrentSprite.name));
			// The draw animation plays, the prop is cached, and waiting has ended.
			Assert.Equal(("yaojiangAnimation", "pr-1", false), (canteen.animator.currentState, Assert.Single(Cached<DProp>("PropList")).Id_I, UIManager.waiting.isShow));
		}

		// The newbie guide.

		/// <summary>The guide's rows and art (dialogue bubble, guided monster, hint icon), the mask root and the home scene's stage.</summary>
		private GameObject ShipGuide(params INewb[] rows)
		{
			// Switches the guide on.
			app.Constant["execute_newb"] = true;
			Table(rows);
			// The monster row that guide steps place by Id.
			Table(new IMonster { Id = "m-1", Type = "SHS-1", BattleProperty = new[] { 10, 5, 100 }, ExtendProperty = new float[3] });
			Prefabs.Child(UIManager.Instance.gameObject, "MaskRoot").AddComponent<MaskRootController>();
			AssetBundle.RegisterAsset("UIxinshouyindao", Prefabs.Make<UINewbBubbleController>("UIxinshouyindao").gameObject);
			MonsterController monster = Prefabs.Make<MonsterController>("MonsterRoot");
			// The monster prefab gets an empty action list so it has a processor.
			monster.gameObject.AddComponent<ActionProcessor>().actionList = new ActionCollection();
			AssetBundle.RegisterAsset("MonsterRoot", monster.gameObject);
			IkonController ikon = Prefabs.Make<IkonController>("NewbIkon");
			// The icon's camera gets a SceneCamera component.
			ikon.camera.AddComponent<FennoDex.Scene.SceneCamera>();
			AssetBundle.RegisterAsset("NewbIkon", ikon.gameObject);
			GameObject stage = Prefabs.Child(home, "stage");
			// The stage sits at local (300, 40), the x that the camera pan tests expect.
			stage.transform.localPosition = new Vector3(300, 40, 0);
			// One frame for the new objects to start.
			Engine.RunFrames(1);
			return stage;
		}

		/// <summary>
		/// A Home-scene guide row of the given type and params. The anchor, trigger and condition
		/// fields are set to the string "null".
		/// </summary>
		private static INewb Step(int idx, int type, params string[] param) =>
			new INewb { Id = "newb-" + idx, Idx = idx, Scene = "Home", CameraAnchor = "null", CameraAnchorRef = "null", Type = type, Param = param, TriggerParam = new[] { "null" }, ConditionParam = new[] { "null" } };

		/// <summary>A tap on a UI widget, which reports it to the guide.</summary>
		private static void Tap() => Prefabs.Child(UIManager.Instance.uiAttach.gameObject, "widget").AddComponent<InteractionController>().SendMessage("OnClick");

		/// <summary>
		/// Sets ReplaceSceneAction's private static _isSwitching flag by reflection.
		/// </summary>
		private static void Switching(bool on) => typeof(ReplaceSceneAction).GetField("_isSwitching", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, on);

		/// <summary>
		/// Name of the guide's current state (its Idx, such as "2"), or null when there is none.
		/// </summary>
		private static string CurStep() => NewbFSM.instance.getCurState()?.name;

		[Fact]
		public void GuideTalksPlacesTheGuidedMonsterTurnsTheCameraToItTakesItAwayAndEnds()
		{
			// A new player's record is 1: the guide runs the rows after it, in order.
			GameObject stage = ShipGuide(Step(2, 1, "guide-head", "newb.talk.1", "newb.name.1", "1", "0", "0"), Step(3, 2, "Monster", "Scene/Home/stage", "m-1"),
				Step(4, 0, "Scene/Home/stage/m-1", "x", "5"), Step(5, 4, "Monster", "Scene/Home/stage", "m-1"));
			Transform camera = home.GetComponent<HomeController>().cameraTrans;

			// init loads the rows; startNewb starts from the record.
			NewbFSM.instance.init();
			NewbFSM.instance.startNewb();
			Engine.RunFrames(1);
			UINewbBubbleController bubble = UIManager.maskRoot.transform.Find("UIxinshouyindao").GetComponent<UINewbBubbleController>();
			// Step 2 talks, and the interaction mask is up.
			Assert.Equal(("2", true), (CurStep(), UIManager.interactionMask.isShow));
			Assert.Equal(("Welcome, lord", "Guide", "guide-head"), (bubble.content.text, bubble.headName_l.text, bubble.headSprite_l.spriteName));
			// Side param 1 puts the speaker on the left.
			Assert.True(bubble.side_l.activeSelf && !bubble.side_r.activeSelf);

			Tap();
			// The tap ends the talk and destroys the bubble, so it compares equal to null.
			Assert.True(bubble == null);
			Engine.RunFrames(1);
			MonsterController monster = stage.transform.Find("m-1").GetComponent<MonsterController>();
			// Step 3 placed monster m-1 under the stage and the guide moved on to step 4.
			Assert.Equal(("4", "m-1", true), (CurStep(), monster.spec.Id, monster.isRight));

			RunUntil(() => CurStep() == "5", 300);
			// Step 4 centred the camera x on the monster; the stage is at x 300 and the monster at
			// local 0.
			Assert.InRange(camera.localPosition.x, 299f, 301f);
			// Step 5 removes the monster, and the guide ends within 5 frames.
			RunUntil(() => !NewbFSM.instance.isRunning, 5);
			Assert.True(monster == null);
			Assert.Equal((null, false), (CurStep(), UIManager.interactionMask.isShow));
		}

		[Fact]
		public void CameraMoveToATargetNotInTheSceneEndsAtOnce()
		{
			ShipGuide(Step(2, 0, "Scene/Home/stage/nobody", "x", "5"), Step(3, 1, "guide-head", "newb.talk.1", "newb.name.1", "1", "0", "0"));
			NewbFSM.instance.init();
			NewbFSM.instance.startNewb();
			Engine.RunFrames(2);
			// The camera step's target is missing, so the guide is at step 3 within two frames.
			Assert.Equal("3", CurStep());
		}

		[Theory]
		[InlineData(false, "Home", null)]
		[InlineData(true, "World", "3")]
		public void LoginLoadingRunsTheGuideFromThePlayersRecordOnlyWhenItIsSwitchedOn(bool on, string scene, string step)
		{
			INewb inWorld = Step(3, 1, "guide-head", "newb.talk.1", "newb.name.1", "1", "0", "0");
			inWorld.Scene = "World";
			ShipGuide(Step(2, 1, "guide-head", "newb.talk.1", "newb.name.1", "1", "0", "0"), inWorld);
			// With record 2, the guide resumes at row 3, which lives in World.
			profile.NewbRecord = 2;
			LoadBundles("Launch");
			GameObject loading = Prefabs.Make("Loading");
			On<LoadingDoneStartSwitchAction>(loading, "Game.StartScene");
			AssetBundle.RegisterAsset("Loading", loading);
			RecordingAction switches = OnApplication<RecordingAction>("Game.SwitchScene");
			app.Variables["current_scene"] = "Login";
			LoginController login = new GameObject("Login").AddComponent<LoginController>();
			// The login screen's guide switch.
			UIToggle toggle = new GameObject("newb").AddComponent<UIToggle>();
			toggle.value = on;
			// The toggle decides whether the guide runs after login.
			login.excuteNewb(toggle);

			login.showLoading();
			Engine.RunFrames(3);
			// With the guide off the game loads Home; with it on, it loads World, the scene of the
			// next row.
			Assert.Equal(scene, Assert.Single(switches.got)["sceneName"]);
			Assert.Equal((step, on), (CurStep(), NewbFSM.instance.isRunning));
		}

		[Fact]
		public void PlainStepPansToItsAnchorUntilItsConditionHoldsTheCameraFollowsItsTargetAndTheIconWaitsForAClosedScreen()
		{
			INewb pan = Step(2, 0), icon = Step(4, 3, "NewbIkon", "newb.ikon.1");
			(pan.CameraAnchor, pan.CameraAnchorRef, pan.Condition, pan.ConditionParam) = ("stage", "x", 3, new[] { "3", "1" });
			// The icon step starts only when a screen closes.
			icon.TriggerType = (int)NewbFSM.NewbEventType.NET_CLOSE_UI;
			// The walker is a child of the stage, starting at local origin.
			GameObject walker = Prefabs.Child(ShipGuide(pan, Step(3, 0, "Scene/Home/stage/walker", "x"), icon), "walker");
			Transform camera = home.GetComponent<HomeController>().cameraTrans;
			NewbFSM.instance.init();
			NewbFSM.instance.startNewb();

			// A second's pan along x only; then the step waits for a hero in the bag.
			Engine.RunFrames(60);
			// 60 frames is 1.2 s: the camera x is 300 while y stays 0, and step 2 still waits.
			Assert.Equal((300f, 0f, "2"), (camera.localPosition.x, camera.localPosition.y, CurStep()));
			((DBag)app.Variables["DBag"]).HeroList["h-1"] = "hero-1";
			Engine.RunFrames(2);
			Assert.Equal("3", CurStep());
			walker.transform.localPosition = new Vector3(100, 50, 0);
			Engine.RunFrames(1);
			// The walker's world x is 300 + 100 = 400; the camera follows x only, so y stays 0.
			Assert.Equal((400f, 0f), (camera.localPosition.x, camera.localPosition.y));
			// Destroying the followed target ends step 3.
			Object.Destroy(walker);
			Engine.RunFrames(3);

			// The icon waits for a screen to close; a tap puts it away and ends the guide.
			Assert.Equal("4", CurStep());
			// The icon is not shown until a screen closes.
			Assert.Null(Object.FindObjectOfType<IkonController>());
			// Hiding a UI raises the close the icon waits for.
			new GameObject("UIBag").AddComponent<UIController>().hide(p => { });
			IkonController shown = Object.FindObjectOfType<IkonController>();
			Assert.Equal(("Tap here", true), (shown.tm.text, UIManager.interactionMask.isShow));
			Tap();
			Engine.RunFrames(1);
			Assert.True(shown == null);
			Assert.Equal((null, false, false), (CurStep(), NewbFSM.instance.isRunning, UIManager.interactionMask.isShow));
		}

		// The task guide.

		[Fact]
		public void GoButtonOfARunningTaskClosesTheScreensAndOpensItsPlace()
		{
			// state-1 is a type-5 guide, which opens the VIP shop.
			Table(new IState { Id = "state-1", Type = "5" });
			OnApplication<TaskGuideAction>("Game.TaskGuide");
			Transform row = ShipTasks(2).gridTrans1.Find("t-1");
			Assert.True(row.Find("buttonGo").gameObject.activeSelf);

			Click(row.Find("buttonGo"));
			// The go button closes the screens at once.
			Assert.Null(TopUI());
			Engine.RunFrames(3);
			Assert.Equal("UIVipLevel-1", Assert.Single(Popups()));
			// The shop pop-up comes from the Global bundle, with VST_SHOP as its param.
			Assert.Equal(("Global", UIVipShowType.VST_SHOP), (appPopups.got[0]["bundleName"], appPopups.got[0]["param"]));
		}

		[Fact]
		public void TaskWithoutAGuideIsNotSatisfiedAndStaysOnItsScreen()
		{
			RecordingAction guides = OnApplication<RecordingAction>("Game.TaskGuide");
			// State name "null" means the task has no guide.
			Transform row = ShipTasks(3, "null").gridTrans1.Find("t-1");
			RecordingAction unmet = On<RecordingAction>(row.gameObject, "Game.NotSatisfied");

			Click(row.Find("buttonGo"));
			Engine.RunFrames(2);
			// One NotSatisfied event on the row, no guide event, and the list stays open.
			Assert.Equal((1, 0, "UITask"), (unmet.got.Count, guides.got.Count, TopUI()));
		}

		[Theory]
		[InlineData(3, "World", null)]
		[InlineData(2, null, "task.error.condition")]
		public void DungeonTaskFromAnotherSceneGoesHomeFirstThenTravelsOnlyWhenItsLayerIsNext(int challenge, string travel, string error)
		{
			// A type-100 guide naming dungeon-1 and layer 4.
			Table(new IState { Id = "state-d", Type = "100", ConditionParam = new[] { "dungeon-1", "4" } });
			// The cached dungeon d-1 with state 3.
			app.Variables["DungeonList"] = new List<DDungeon> { new DDungeon { Id_I = "d-1", RefId = "dungeon-1", State = 3 } };
			((DCity)app.Variables["DCity"]).ChallenageState = challenge;
			// Starting in World, so the guide first switches Home.
			app.Variables["current_scene"] = "World";
			RecordingAction switches = OnApplication<RecordingAction>("Game.SwitchScene");
			RecordingAction errors = OnApplication<RecordingAction>(FrameworkEventType.COMMON_ERROR);
			OnApplication<TaskGuideAction>("Game.TaskGuide");
			GameEvent guide = LuaUtil.createGameEvent("Game.TaskGuide");
			guide.Param.Add("functionName", "state-d");

			// The switch home is under way (as ReplaceSceneAction marks it): the guide waits.
			Switching(true);
			EventManager.Instance.pushEventAndExcute(guide, appObject);
			Engine.RunFrames(5);
			// One switch, to Home, and no error while the switch is under way.
			Assert.Equal(("Home", 0), (Assert.Single(switches.got)["sceneName"], errors.got.Count));
			Switching(false);
			// With the switch done, the guide goes on.
			Engine.RunFrames(3);
			Assert.Equal(travel, switches.got.Skip(1).SingleOrDefault()?["sceneName"]);
			Assert.Equal(error, errors.got.SingleOrDefault()?["message"]);
			// CurDungeonId is set only when the guide travels.
			Assert.Equal(travel == null ? null : "d-1", app.Variables.GetValueOrDefault("CurDungeonId"));
		}
	}
}
