/*
 * Drives the home city through its own controllers and delegates, one scene per test. The
 * constructor fills the spec tables and the player, city and hero variables the screens read. Home
 * builds the scene hierarchy and lays the given buildings into their slots, and the Ship helpers
 * register the screens that UIManager.pushUI looks up by name. Each test taps a button or sends
 * OnClick, then runs frames until the screen or the building changes. It checks the message the
 * server received (Sent), the cached BuildingList, the camera and the labels.
 */
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using com.message.thrift.city;
using com.model.bean.game.spec;
using com.model.thrift.game;
using com.model.thrift.global;
using FennoDex.Action;
using FennoDex.Event;
using FennoDex.Scene;
using FennoDex.UI;
using FennoDex.Util;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
	/// <summary>
	/// The home city and its buildings against the game server stand-in with each test's own data:
	/// the city laid out by HomeController and the home camera's glides (RightDelegate, HomeDelegate);
	/// creating, upgrading, rebuilding, choosing and setting a building; the building info screen, a
	/// tired hero's recovery countdown, collecting awards and the buildings' AI tick.
	/// </summary>
	public class BuildingTests : GameTestBase
	{
		/// <summary>
		/// Null until Home runs. Every test that touches buildings or the camera calls Home first.
		/// </summary>
		private HomeController home;
		/// <summary>
		/// The main screen Home makes. The create test reads its gold label after the server's
		/// reply.
		/// </summary>
		private UIMainController main;

		/// <summary>
		/// xUnit makes a new instance for each test, so this runs before every test and no test
		/// sees another's tables or variables.
		/// </summary>
		public BuildingTests()
		{
			app.Constant["load_from_local"] = false;
			app.Config["spec"] = new Dictionary<string, Dictionary<string, object>>();
			// Building names by key. The info screen's name label shows "Inn" and "Forge" from
			// these.
			Strings("{\"ui.building.name.building-3-1\": \"Inn\", \"ui.building.name.building-5-1\": \"Forge\"}");
			LoadBundles("Home", "Global");
			app.Variables["isFriendHome"] = false;
			app.Variables["current_scene"] = "Home";
			// The tests treat CurRes[0] as gold (1000) and CurRes[1] as diamonds (50). The gold
			// checks lower index 0, and the quick build lowers index 1.
			app.Variables["DPlayerProfile"] = new DPlayerProfile { Id_I = "p-1", Level_K = 1, CurRes = new List<long> { 1000, 50 }, Mark = 1 };
			app.Variables["DCity"] = new DCity { Id_I = "city-1", Mark = 1 };
			app.Variables["DVip"] = new DVip { Id_I = "v-1", VipLevel = 0, Mark = 1 };
			// A city of three buildings plus the one created comes to 4, inside this limit. The
			// refusal test lowers it to 2 with two buildings standing.
			app.Variables["DGlobalProfile"] = new DGlobalProfile { BuildingLimit = 4 };
			app.Variables["DBag"] = new DBag();
			// Five of prop-1 held. The rebuild screen compares them with 9 needed for building-3-1
			// and 3 for building-5-1.
			app.Variables["PropList"] = new List<DProp> { new DProp { Id_I = "pr-1", RefId = "prop-1", PropNum = 5, Mark = 1 } };
			app.Variables["HeroList"] = new List<DHero> { new DHero { Id_I = "h-1", RefId = "hero-1", Mark = 1 } };
			// Two level-1 buildings priced 300 and 200 gold, with the materials only a rebuild
			// reads. building-3-2 is the level-2 step at 800 gold. building-5-30 sits at level 30
			// for the max-level refusal.
			Table(Spec("building-3-1", 1, 300, "prop-1X9"), Spec("building-3-2", 2, 800), Spec("building-5-1", 1, 200, "prop-1X3"), Spec("building-5-30", 30, 0));
			// Read through reflection into the main screen's constInfo in Home, since that
			// screen's init never runs.
			Table(new IConstant { Id = "constant-20", Value = 100000 });
			// Player row "1", matching the profile's Level_K of 1.
			Table(new IPlayer { Id = "1", Power = 60, Exp1 = 100 });
			Table(new IHero { Id = "hero-1", Face = new string[0] });
		}

		/// <summary>
		/// Stores the rows under the type's name, such as "IBuilding", keyed by each row's Id
		/// property read by reflection. A second call for the same type replaces that whole table,
		/// and two rows with the same Id make ToDictionary throw.
		/// </summary>
		private void Table<T>(params T[] rows) => ((Dictionary<string, Dictionary<string, object>>)app.Config["spec"])[typeof(T).Name] =
			rows.ToDictionary(row => (string)typeof(T).GetProperty("Id").GetValue(row), row => (object)row);

		/// <summary>A building table row whose model ("model-" + id, with the collider the create list sizes it by) ships in "Home";
		/// only a rebuild needs its material.</summary>
		private static IBuilding Spec(string id, int level, int gold, string material = "null")
		{
			// The model's object name, "model-" plus the id, is also its asset name. A building's
			// figure is later searched for it by that name.
			GameObject model = Prefabs.Make("model-" + id);
			// A 100 by 100 collider. Per the summary, the create list sizes its entries by it.
			model.AddComponent<BoxCollider>().size = new Vector3(100, 100, 1);
			// Registered so that creating, upgrading or rebuilding a building can load this model
			// by the row's Prefab name.
			AssetBundle.RegisterAsset(model.name, model);
			// BuildAttribute 2 and BuffList 0 are the only attribute values any row carries.
			// RebuildNeedAwardList holds the material string, or "null" when none is given.
			return new IBuilding { Id = id, Level = level, Prefab = model.name, Type = 1, BuildPrice = new[] { gold, 0 }, BuildAttribute = new[] { 2 }, BuffList = new[] { 0 },
				SlotPriceList = new int[,] { { 0, 0, 0 }, { 5, 0, 0 } }, NeedAwardList = new string[0], RebuildNeedAwardList = new[] { material } };
		}

		/// <summary>
		/// OpenList is 0 to beds-1, and StayHero maps bed i to stay[i]. For example, B("b-0",
		/// "building-3-1", 0, 2, "h-1") gives OpenList [0, 1] and StayHero {0: "h-1"}. The info
		/// screen then shows h-1 in bed 0, bed 1 empty and bed 2 locked.
		/// </summary>
		private static DBuilding B(string id, string refId, int pos, int beds = 2, params string[] stay) => new DBuilding { Id_I = id, RefId = refId, Position = pos, State = 1, Mark = 1,
			OpenList = Enumerable.Range(0, beds).ToList(), StayHero = Enumerable.Range(0, stay.Length).ToDictionary(i => i, i => stay[i]) };

		/// <summary>
		/// Lets the reply JSON be written with single quotes inside C# strings. Any apostrophe
		/// inside a value would be turned into a double quote too.
		/// </summary>
		private static string J(string json) => json.Replace('\'', '"');
		/// <summary>
		/// The first message of type T the server received, or null if none came.
		/// </summary>
		private T Sent<T>() where T : class => server.Received.Find(m => m is T) as T;
		/// <summary>
		/// The screen on top of UIManager's stack, null when none is open. Several tests use null
		/// to mean every screen closed.
		/// </summary>
		private static GameObject TopUI() => UIManager.Instance.getCurUI();
		/// <summary>
		/// The list the game keeps in app.Variables. Home seeds it, and the server's replies update
		/// or extend it.
		/// </summary>
		private List<DBuilding> Cached => (List<DBuilding>)app.Variables["BuildingList"];

		/// <summary>Puts the action on a processor of target, fired by fireKey, as the scene data wires it.</summary>
		private static T Wire<T>(GameObject target, string fireKey) where T : AbstractAction
		{
			// The action gets its own object named after its key, so several actions can be wired
			// to the same target.
			T action = new GameObject(fireKey).AddComponent<T>();
			action.fireKey = fireKey;
			// AT_REPEAT keeps the action listening after it fires. The AI and buy-gold recorders
			// count more than one event or check that a second one did not come.
			action.actionType = ActionType.AT_REPEAT;
			// Each call adds a fresh processor holding just this action. The AI test wires two
			// actions to the same key on the home object this way, and both receive the event.
			target.AddComponent<ActionProcessor>().actionList = new ActionCollection { Param = { new ActionCollectionItem { Action = action } } };
			return action;
		}

		/// <summary>
		/// The Home scene as ReplaceSceneAction places it: slots "0".."3" at x 400, 700, 1000, 1300, the shop
		/// at 100, the hotel at -200, the camera under its root, the building figure with its buttons, the
		/// main screen; then the city's buildings laid out as the city update (UpdateCityAction) does.
		/// </summary>
		private HomeController Home(params DBuilding[] buildings)
		{
			// The scene root, named "Home", as the bundle name the screens are loaded from.
			GameObject root = Prefabs.Child(appObject, "Home");
			home = root.AddComponent<HomeController>();
			// The camera's y of 320 is half of this 640. Every camera position the tests expect
			// keeps y at 320.
			home.cameraSizeY = 640;
			(home.cameraTrans = Prefabs.Child(Prefabs.Child(root, "CameraRoot"), "Camera").transform).localPosition = new Vector3(0, 320, -10);
			home.cameraInst = home.cameraTrans.gameObject.AddComponent<SceneCamera>();
			home.buildingAnchor = Prefabs.Child(root, "Buildings").transform;
			// Slots "0" to "3" sit at x = 400 + 300 * i, that is 400, 700, 1000 and 1300. A glide
			// to slot 2 ends at x 1000, and a turn to slot 1 ends at 700.
			for (int i = 0; i < 4; i++)
				Prefabs.Child(home.buildingAnchor.gameObject, i.ToString()).transform.localPosition = new Vector3(400 + 300 * i, 0, 0);
			(home.shop = Prefabs.Child(root, "Shop")).transform.localPosition = new Vector3(100, 0, 0);
			(home.hotel = Prefabs.Child(root, "Hotel")).transform.localPosition = new Vector3(-200, 0, 0);
			// The shop and hotel get negative positions (-1 and -2), so they never collide with a
			// slot index in buildingTable.
			home.shop.AddComponent<BuildingController>().pos = -1;
			home.hotel.AddComponent<BuildingController>().pos = -2;
			// The build mark is a building controller too. The layout moves it under the first
			// free slot (pos 2 in the first test) or hides it when all four are built.
			home.buildMark = Prefabs.Child(root, "BuildMark").AddComponent<BuildingController>();

			// Each building is instantiated from this figure. Its builded buttons point back at
			// it, so Tap on buildedButtonCtrl acts on that building.
			BuildingController figure = Prefabs.Make<BuildingController>("Building");
			figure.buildedButtonCtrl = Prefabs.Make<BuildedButtonController>("builded");
			figure.buildedButtonCtrl.transform.SetParent(figure.transform, false);
			figure.buildedButtonCtrl.buildCtrl = figure;
			home.buildingPrefab = figure.gameObject;
			// The main screen's object stays inactive: its Start and init build the whole overlay; the tests
			// read its money labels, with the gold cap its init looks up.
			main = Prefabs.Make<UIMainController>("MainUI");
			foreach (string label in new[] { "zuida", "xianyou" })
				Prefabs.Child(main.powerRoot.gameObject, label).AddComponent<UILabel>();
			Prefabs.Child(main.powerRoot.gameObject, "Progress Bar").AddComponent<UISlider>();
			// Private field, set by reflection: the gold cap the main screen's init would have
			// looked up.
			typeof(UIMainController).GetField("constInfo", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(main, FennoDex.Application.FennoDexApplication.getSpecItem<IConstant>("constant-20"));
			// Sets the private static instance, so code that reaches the main screen through the
			// class finds this object.
			typeof(UIMainController).GetField("_instance", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, main);
			home.mainUIObject = main.gameObject;
			app.Variables["HomeRoot"] = root;
			app.Variables["SceneCtrl"] = home;
			// A copy, so the game's list can grow or change without touching the params array.
			app.Variables["BuildingList"] = new List<DBuilding>(buildings);
			// Every building is created before adjustBuilding lays out the slots and the build
			// mark.
			foreach (DBuilding b in buildings)
				home.createBuilding(b);
			home.adjustBuilding(0);
			// Closing a screen fires "Game.PopUI". This processor on the root pops it, and tests
			// check that TopUI is null afterwards.
			Wire<PopUIAction>(root, "Game.PopUI");
			// One frame lets the freshly added components start before any test taps.
			Engine.RunFrames(1);
			return home;
		}

		/// <summary>A tap on a building's button as the home scene's tap handling gives it: the button's name, then onClick.</summary>
		private static void Tap(BuildButtonController buttons, string button) { buttons.seclectButtonName = button; buttons.onClick(); }

		// The home city shows its buildings; the camera glides through it.

		[Fact]
		public void HomeCityStandsItsBuildingsInTheirSlotsAndTheRightButtonGlidesTheCameraToTheFreeSlotAtItsEnd()
		{
			// With slots 0 and 1 built, the build mark goes to slot 2.
			Home(B("b-0", "building-3-1", 0), B("b-1", "building-5-1", 1));
			Assert.Equal(new[] { "0", "1" }, home.buildingTable.Keys.OrderBy(k => k).Select(k => home.buildingTable[k].transform.parent.name));
			Assert.Equal(("2", 2), (home.buildMark.transform.parent.name, home.buildMark.pos));
			// Only slot 1's figure is searched for its model here; its name comes from Spec.
			Assert.NotNull(home.buildingTable[1].transform.Find("model-building-5-1"));

			// The Right button's click puts the camera into its right-glide state.
			new GameObject("Right").AddComponent<RightDelegate>().SendMessage("OnClick");
			Assert.IsType<CameraRightState>(home.cameraInst.fsm.getCurState());
			// After 12 frames the camera is mid-way, neither at 0 nor at its goal.
			Engine.RunFrames(12);
			Assert.InRange(home.cameraTrans.localPosition.x, 1, 999);
			Engine.RunFrames(20);

			// After 32 frames in all it rests at slot 2's x of 1000, the free slot, and the state
			// machine is left with no state.
			Assert.Equal(new Vector3(1000, 320, -10), home.cameraTrans.localPosition);
			Assert.Null(home.cameraInst.fsm.getCurState());
		}

		[Fact]
		public void ShopButtonTakesTheCameraOverFromARunningGlideAndLeavesItFree()
		{
			// Only slot 0 is built, so the right glide heads for slot 1.
			Home(B("b-0", "building-3-1", 0));
			new GameObject("Right").AddComponent<RightDelegate>().SendMessage("OnClick");
			Engine.RunFrames(10);
			// Sent while the right glide is still running, ten frames in.
			new GameObject("ToShop").AddComponent<HomeDelegate>().SendMessage("OnClick");
			Assert.IsType<CameraShopState>(home.cameraInst.fsm.getCurState());
			// Thirty frames are enough for the shop glide to reach the shop's x of 100.
			Engine.RunFrames(30);

			// The right glide was dropped, not resumed under the shop's.
			Assert.Equal((new Vector3(100, 320, -10), null), (home.cameraTrans.localPosition, home.cameraInst.fsm.getCurState()));
		}

		// Create, upgrade, rebuild, choose and set a building.

		/// <summary>The create screen of "Home": its list deep in a scroll view (an item's click handler finds the screen six
		/// parents up), list items with their click handler and selection frame, the material cells, the two build buttons.</summary>
		private void ShipCreateScreen()
		{
			// Registered by name at the end, so RebuildDelegate and the rebuild button load this
			// same object.
			UICreateBuildingController screen = Prefabs.Make<UICreateBuildingController>("UICreateBuilding");
			GameObject view = screen.gameObject;
			// Four nested levels, with tableObject placed under the last. Together with the item's
			// own placement, this gives the depth the item's click handler climbs.
			foreach (string level in new[] { "Scroll", "Panel", "Clip", "Drag" })
				view = Prefabs.Child(view, level);
			screen.tableObject.transform.SetParent(view.transform, false);
			screen.tableObject.AddComponent<UIGrid>();
			screen.gridAnchor.gameObject.AddComponent<UIGrid>();
			// Both build buttons get the same delegate with the screen as root. The tests see only
			// the active one react.
			foreach (Transform button in new[] { screen.buildButton, screen.reBuildButton })
			{
				button.gameObject.AddComponent<UIButton>();
				button.gameObject.AddComponent<RebuildButtonDelegate>().rootCtrl = screen.gameObject;
			}
			UICreateBuildingItemController item = Prefabs.Make<UICreateBuildingItemController>("UICreateBuildingItem");
			item.gameObject.AddComponent<UIButton>();
			// A 233-wide collider on each list item.
			item.gameObject.AddComponent<BoxCollider>().size = new Vector3(233, 100, 1);
			item.attributeAnchor.gameObject.AddComponent<UIGrid>();
			Prefabs.Child(item.attributeBall, "shuxingqiu").AddComponent<UISprite>();
			ChooseBuildingDelegate choose = item.gameObject.AddComponent<ChooseBuildingDelegate>();
			choose.rootCtrl = item.gameObject;
			// The selection frame "kuang". The create test checks that it turns on for the chosen
			// building.
			choose.selectFrame = Prefabs.Child(item.gameObject, "kuang");
			screen.itemPrefab = item.gameObject;
			// The cell each material is drawn in. Material() reads the label of the first cell,
			// named "0".
			screen.material = Prefabs.Make<UIBuildingUPItemController>("UIBuildingUPItem").gameObject;
			AssetBundle.RegisterAsset("UICreateBuilding", screen.gameObject);
		}

		/// <summary>
		/// Ships the create screen, then clicks the home's Build button, which pushes it.
		/// </summary>
		private UICreateBuildingController OpenCreateScreen()
		{
			ShipCreateScreen();
			new GameObject("Build").AddComponent<RebuildDelegate>().SendMessage("OnClick");
			// Waits until the create screen is on top, then gives it one more frame before the
			// tests read its list.
			RunUntil(() => TopUI() != null && TopUI().name == "UICreateBuilding");
			Engine.RunFrames(1);
			return TopUI().GetComponent<UICreateBuildingController>();
		}

		/// <summary>
		/// Finds the list item named after the building id and clicks it, as a tap on that entry
		/// would.
		/// </summary>
		private static void Choose(UICreateBuildingController screen, string refId) => screen.tableObject.transform.Find(refId).SendMessage("OnClick");
		/// <summary>
		/// The label text carries color tags around the held count, e.g. "[00FF00]5[ffffff] / 3".
		/// </summary>
		private static string Material(UICreateBuildingController screen) => screen.gridAnchor.Find("0").GetComponent<UIBuildingUPItemController>().label.text;

		[Fact]
		public void BuildButtonCreatesTheChosenBuildingInTheNextSlotAndChargesItsPrice()
		{
			// The reply's profile has 800 gold, 1000 less the 200 that building-5-1 costs. ResCity
			// raises the city's Mark to 2.
			StartServer(("MBuildingOperation_1.json", J("{'ResBuilding': {'Id_I': 'b-3', 'RefId': 'building-5-1', 'Position': 3, 'State': 1, 'Mark': 1}, " +
				"'ResCity': {'Id_I': 'city-1', 'Mark': 2}, 'ResPlayerProfile': {'Id_I': 'p-1', 'Mark': 2, 'Level_K': 1, 'CurRes': [800, 50]}}")));
			// Slots 0 to 2 are taken, so the new building has to go to slot 3.
			Home(B("b-0", "building-3-1", 0), B("b-1", "building-3-1", 1), B("b-2", "building-3-1", 2));
			UICreateBuildingController screen = OpenCreateScreen();
			// The level-1 buildings, the first one's price shown.
			Assert.Equal(new[] { "building-3-1", "building-5-1" }, screen.tableObject.GetComponentsInChildren<UICreateBuildingItemController>().Select(i => i.name));
			// The first listed building's price, 300, shows before anything is chosen.
			Assert.Equal(("300", "ui-icon-small-1"), (screen.priceLabelB.text, screen.priceIconB.spriteName));
			Assert.True(screen.buildButton.gameObject.activeSelf && !screen.reBuildButton.gameObject.activeSelf);

			Choose(screen, "building-5-1");
			Assert.Equal("200", screen.priceLabelB.text);
			Assert.True(screen.tableObject.transform.Find("building-5-1/kuang").gameObject.activeSelf);
			screen.buildButton.SendMessage("OnClick");
			// The figure appears in buildingTable under key 3 once the reply is handled.
			RunUntil(() => home.buildingTable.ContainsKey(3));
			Engine.RunFrames(1);

			MBuildingOperation sent = Sent<MBuildingOperation>();
			Assert.Equal((MBuildingOperationConstants.CREATE, "city-1", "building-5-1"), (sent.OpType, sent.CityId, sent.BuildingRefId));
			Assert.Equal(("b-3", "3"), (home.buildingTable[3].data.Id_I, home.buildingTable[3].transform.parent.name));
			// The new building is appended to the cached list after the three existing ones.
			Assert.Equal(new[] { "b-0", "b-1", "b-2", "b-3" }, Cached.Select(b => b.Id_I));
			// Every slot is built: no free slot to mark.
			Assert.False(home.buildMark.gameObject.activeSelf);
			// Both values come from the reply: the city's Mark 2 and the profile's gold of 800.
			Assert.Equal((2L, "800"), (home.data.Mark, main.goldLabel.text));
			Assert.Null(TopUI());
			// The waiting overlay is hidden again once the reply has been handled.
			Assert.False(UIManager.waiting.gameObject.activeSelf);
		}

		[Fact]
		public void BuildButtonAsksToBuyGoldWhenShortAndRefusesPastTheBuildingLimit()
		{
			// No replies are prepared. The assertions below show nothing is posted.
			StartServer();
			Home(B("b-0", "building-3-1", 0), B("b-1", "building-3-1", 1));
			RecordingAction errors = OnApplication<RecordingAction>(FrameworkEventType.COMMON_ERROR);
			UICreateBuildingController screen = OpenCreateScreen();
			// Stands in for the buy-gold screen: it records each "Game.BuyField" event the build
			// button fires.
			RecordingAction buyGold = Wire<RecordingAction>(screen.gameObject, "Game.BuyField");
			Choose(screen, "building-3-1");

			((DPlayerProfile)app.Variables["DPlayerProfile"]).CurRes[0] = 299;
			screen.buildButton.SendMessage("OnClick");
			Assert.Single(buyGold.got);
			((DPlayerProfile)app.Variables["DPlayerProfile"]).CurRes[0] = 300;
			((DGlobalProfile)app.Variables["DGlobalProfile"]).BuildingLimit = 2;
			screen.buildButton.SendMessage("OnClick");
			Engine.RunFrames(5);

			Assert.Equal("ui.building.ismax", Assert.Single(errors.got)["message"]);
			Assert.Single(buyGold.got);
			Assert.Equal(0, server.Posts);
		}

		[Fact]
		public void BuffChoiceCreatesTheBuildingWithItsChoiceAndTurnsTheCameraToIt()
		{
			// The reply places the new building at position 1, the only free slot after slot 0.
			StartServer(("MBuildingOperation_1.json", J("{'ResBuilding': {'Id_I': 'b-1', 'RefId': 'building-5-1', 'Position': 1, 'State': 1, 'Mark': 1}, 'ResCity': {'Id_I': 'city-1', 'Mark': 2}}")));
			Home(B("b-0", "building-3-1", 0));
			UICreateBuildingController screen = OpenCreateScreen();
			Choose(screen, "building-5-1");
			// The buff-choice screen, each choice under a child named after its number, opened over the create screen
			// with it as its param (no script of the repository opens it).
			UIChooseBuffController choice = Prefabs.Make<UIChooseBuffController>("UIChooseBuff");
			// Only the choice under the child named "2" gets the create delegate.
			Prefabs.Child(Prefabs.Child(choice.gameObject, "2"), "choose").AddComponent<CreateBuildingDelegate>().myRoot = choice.gameObject;
			AssetBundle.RegisterAsset("UIChooseBuff", choice.gameObject);
			// Pushed with the create screen as its param, as the summary above describes.
			UIManager.pushUI("Home", "UIChooseBuff", screen);

			TopUI().transform.Find("2/choose").SendMessage("OnClick");
			RunUntil(() => home.buildingTable.ContainsKey(1));

			MBuildingOperation sent = Sent<MBuildingOperation>();
			// The message carries the chosen building and Choice 1 from the delegate under child
			// "2".
			Assert.Equal((MBuildingOperationConstants.CREATE, "building-5-1", 1), (sent.OpType, sent.BuildingRefId, sent.Choice));
			// Laid out as a creation: the camera turns to the new building.
			Assert.Equal(("1", 700f, 2L), (home.buildingTable[1].transform.parent.name, home.cameraTrans.localPosition.x, home.data.Mark));
		}

		/// <summary>The upgrade screen of "Home" with its upgrade button, and the "CommonConfirm-2" dialog of "Global".</summary>
		private void ShipUpgradeScreen()
		{
			UIBuildingupController screen = Prefabs.Make<UIBuildingupController>("UIBuildingUP");
			Prefabs.Child(screen.gameObject, "upgrade").AddComponent<BuildingUpgradeDelegate>().uiCtrl = screen;
			AssetBundle.RegisterAsset("UIBuildingUP", screen.gameObject);
			GameObject dialog = Prefabs.Make("CommonConfirm-2");
			dialog.AddComponent<ConfirmDialogue>().textLabel = Prefabs.Child(dialog, "Text").AddComponent<UILabel>();
			AssetBundle.RegisterAsset("CommonConfirm-2", dialog);
			// Listens for the confirm request, so the upgrade screen's button pushes
			// "CommonConfirm-2" instead of posting at once.
			OnApplication<PopConfirmDlgAction>(UIManager.POP_CONFIRM_DLG);
		}

		[Fact]
		public void UpgradeButtonOpensTheUpgradeScreenAndTheConfirmedUpgradeGivesTheBuildingItsNextLevel()
		{
			// The reply raises b-0 to building-3-2 with a third open bed.
			StartServer(("MBuildingOperation_2.json", J("{'ResBuilding': {'Id_I': 'b-0', 'RefId': 'building-3-2', 'Position': 0, 'State': 1, 'Mark': 2, 'OpenList': [0, 1, 2]}}")));
			Home(B("b-0", "building-3-1", 0), B("b-1", "building-5-1", 1));
			ShipUpgradeScreen();
			BuildingController building = home.buildingTable[0];

			Tap(building.buildedButtonCtrl, "anniu2");
			RunUntil(() => TopUI() != null && TopUI().name == "UIBuildingUP");
			UIBuildingupController screen = TopUI().GetComponent<UIBuildingupController>();
			Assert.Equal((building, "building-3-2"), (screen.buildingCtrl, screen.nextBuildingInfo.Id));
			screen.transform.Find("upgrade").SendMessage("OnClick");
			// Nothing has been posted yet; the upgrade only goes out once the dialog's onConfirm
			// runs.
			Assert.Equal(0, server.Posts);
			TopUI().GetComponent<ConfirmDialogue>().onConfirm();
			RunUntil(() => building.data.RefId == "building-3-2");
			Engine.RunFrames(2);

			MBuildingOperation sent = Sent<MBuildingOperation>();
			Assert.Equal((MBuildingOperationConstants.UPGRADE, "city-1", "b-0"), (sent.OpType, sent.CityId, sent.BuildingId));
			// The cached row is updated in place: same count of 2, new RefId, three open beds.
			Assert.Equal(("building-3-2", 3, 2), (Cached[0].RefId, Cached[0].OpenList.Count, Cached.Count));
			// The same figure in its slot, with the next level's model in place of the old.
			Assert.Same(building, home.buildingTable[0]);
			// The old figure was reused, not joined by a second one in slot 0.
			Assert.Single(home.buildingAnchor.Find("0").GetComponentsInChildren(typeof(BuildingController), true));
			Assert.True(building.transform.Find("model-building-3-2") != null && building.transform.Find("model-building-3-1") == null);
			Assert.Null(TopUI());
		}

		[Fact]
		public void UpgradeIsRefusedAtLevelThirtyAndWhenTheGoldFallsShortOfTheNextLevel()
		{
			StartServer();
			// b-1 is the level-30 building; b-0 can still go to level 2 for 800 gold.
			Home(B("b-0", "building-3-1", 0), B("b-1", "building-5-30", 1));
			ShipUpgradeScreen();
			RecordingAction errors = OnApplication<RecordingAction>(FrameworkEventType.COMMON_ERROR);

			// Tapping upgrade on the level-30 building gives an error and no screen.
			Tap(home.buildingTable[1].buildedButtonCtrl, "anniu2");
			Engine.RunFrames(3);
			Assert.Null(TopUI());
			((DPlayerProfile)app.Variables["DPlayerProfile"]).CurRes[0] = 799;
			Tap(home.buildingTable[0].buildedButtonCtrl, "anniu2");
			RunUntil(() => TopUI() != null);
			// Here the screen opens, and its upgrade button refuses for the gold.
			TopUI().transform.Find("upgrade").SendMessage("OnClick");
			Engine.RunFrames(3);

			// The two errors come in the order of the two refusals.
			Assert.Equal(new object[] { "ui.building.max level", "ui.buy.equip.no.enough.money" }, errors.got.Select(e => e["message"]));
			Assert.Equal("UIBuildingUP", TopUI().name);
			Assert.Equal(0, server.Posts);
		}

		[Fact]
		public void RebuildListsBuildingsOfTheSameLevelWithTheirMaterialsAndRebuildsTheBuildingInPlace()
		{
			// The reply leaves 2 of prop-1, the 5 held less the 3 that building-5-1 needs.
			StartServer(("MBuildingOperation_3.json", J("{'ResBuilding': {'Id_I': 'b-0', 'RefId': 'building-5-1', 'Position': 0, 'State': 1, 'Mark': 2, 'OpenList': [0]}, " +
				"'ResPropList': [{'Id_I': 'pr-1', 'RefId': 'prop-1', 'PropNum': 2, 'Mark': 2}]}")));
			// Both buildings are level 1, the level the rebuild list is drawn from.
			Home(B("b-0", "building-3-1", 0), B("b-1", "building-3-1", 1));
			ShipCreateScreen();
			BuildingController building = home.buildingTable[0];

			Tap(building.buildedButtonCtrl, "anniu3");
			RunUntil(() => TopUI() != null);
			Engine.RunFrames(1);
			UICreateBuildingController screen = TopUI().GetComponent<UICreateBuildingController>();
			Assert.True(screen.isRebuid && screen.materialBack.activeSelf && screen.reBuildButton.gameObject.activeSelf && !screen.buildButton.gameObject.activeSelf);
			// The first listed building needs 9 of the 5 held.
			Assert.Equal(("300", "[FF0000]5[ffffff] / 9", false), (screen.priceLabelR.text, Material(screen), screen.reBuildButton.GetComponent<UIButton>().isEnabled));
			Choose(screen, "building-5-1");
			Engine.RunFrames(1);
			// With 5 held and 3 needed the text turns green and the button is enabled.
			Assert.Equal(("200", "[00FF00]5[ffffff] / 3", true), (screen.priceLabelR.text, Material(screen), screen.reBuildButton.GetComponent<UIButton>().isEnabled));
			screen.reBuildButton.SendMessage("OnClick");
			RunUntil(() => building.data.RefId == "building-5-1");
			Engine.RunFrames(1);

			MBuildingOperation sent = Sent<MBuildingOperation>();
			Assert.Equal((MBuildingOperationConstants.REBUILD, "city-1", "b-0", "building-5-1"), (sent.OpType, sent.CityId, sent.BuildingId, sent.BuildingRefId));
			Assert.Same(building, home.buildingTable[0]);
			// b-0 is changed in place and keeps its first place in the cached list.
			Assert.Equal(new[] { "building-5-1", "building-3-1" }, Cached.Select(b => b.RefId));
			// The prop list now holds the reply's count of 2.
			Assert.Equal(2, ((List<DProp>)app.Variables["PropList"]).Single().PropNum);
			Assert.Null(TopUI());
		}

		[Fact]
		public void SetBuildingMarksTheCityForTheHeroAndTurnsTheCameraToTheFirstBuildingWithAFreeBed()
		{
			DHero hero = new DHero { Id_I = "h-2", RefId = "hero-1", Mark = 1 };
			// Bed counts are given as 1, 1 and 2, with h-1 in bed 0 of b-0 and b-1. b-2 (pos 2,
			// first in the list) and b-1 (pos 1) have a free bed, and b-0 does not.
			Home(B("b-2", "building-3-1", 2, 1), B("b-0", "building-3-1", 0, 1, "h-1"), B("b-1", "building-5-1", 1, 2, "h-1"));
			AssetBundle.RegisterAsset("UIHeroGoHome", Prefabs.Make<UIHeroGoHomeController>("UIHeroGoHome").gameObject);
			// The hero info screen is inactive: its init builds the whole hero page; the button reads its hero.
			UIHeroInfoController info = Prefabs.Make<UIHeroInfoController>("UIHeroInfo");
			// Set directly: the button reads this hero, and the screen's init is never run.
			info.heroData = hero;
			Prefabs.Child(info.gameObject, "setBuilding").AddComponent<SetBuildingDelegate>().uiroot = info.gameObject;

			info.transform.Find("setBuilding").SendMessage("OnClick");

			Assert.All(home.buildingTable.Values, b => Assert.Same(hero, b.heroData));
			// The shop, hotel and build mark are all marked as well as the buildings.
			Assert.True(home.shop.GetComponent<BuildingController>().mark && home.hotel.GetComponent<BuildingController>().mark && home.buildMark.mark);
			// Position 1 is the first with a free bed; position 2, first in the list, also has one.
			Assert.Equal(new Vector3(700, 320, 0), home.cameraTrans.localPosition);
			// The go-home panel is stored in app.Variables and attached under the main screen's
			// attach point.
			GameObject panel = (GameObject)app.Variables["UIHeroHomeObj"];
			Assert.Same(UIManager.Instance.uiMainAttach, panel.transform.parent);
			Assert.Same(hero, panel.GetComponent<UIHeroGoHomeController>().transData);

			// isClick(false) clears the marks from buildings, shop and build mark.
			home.isClick(false);
			Assert.False(home.buildingTable.Values.Any(b => b.mark) || home.shop.GetComponent<BuildingController>().mark || home.buildMark.mark);
		}

		[Fact]
		public void QuickBuildCostsADiamondForEachStartedFiveMinutesLeft()
		{
			StartServer();
			Home(B("b-0", "building-3-1", 0));
			RecordingAction errors = OnApplication<RecordingAction>(FrameworkEventType.COMMON_ERROR);
			// The tests treat the clock in milliseconds: 3725500 later reads as 01:02:05 in the
			// recovery test.
			app.setGlobalTime(1000000000L);
			(home.buildingTable[0].data.State, home.buildingTable[0].data.UpgradeTime) = (2, 1000000000L + 899000);
			((DPlayerProfile)app.Variables["DPlayerProfile"]).CurRes[1] = 2;
			// A separate button set on the figure's "building" child, wired to the same building.
			BuildingButtonController buttons = Prefabs.Child(home.buildingTable[0].gameObject, "building").AddComponent<BuildingButtonController>();
			buttons.buildCtrl = home.buildingTable[0];
			Engine.RunFrames(1);
			Tap(buttons, "anniu2");
			Engine.RunFrames(3);
			// With 2 diamonds against 3 needed, an error comes and nothing is posted.
			Assert.Equal(("ui.confirm.error.diamondNotEnough", 0), ((string)Assert.Single(errors.got)["message"], server.Posts));
			((DPlayerProfile)app.Variables["DPlayerProfile"]).CurRes[1] = 3;
			Tap(buttons, "anniu2");
			// Waits for the single post and for the waiting overlay to be hidden after the reply.
			RunUntil(() => server.Posts == 1 && !UIManager.waiting.gameObject.activeSelf);
			MBuildingOperation sent = Sent<MBuildingOperation>();
			// The quick build goes out as a GETSTATE with UseDiamond set.
			Assert.Equal((MBuildingOperationConstants.GETSTATE, "b-0", true), (sent.OpType, sent.BuildingId, sent.UseDiamond));
		}

		// Building info, the recovery countdown, awards and the buildings' AI.

		/// <summary>The info screen of "Home": labels, the bonus line in its row, the attribute balls, five bed pages with the
		/// bed item (its recovery countdown wired as the item prefab has it), the hero figure and avatar art.</summary>
		private void ShipInfoScreen()
		{
			UIBuildingInfoController screen = Prefabs.Make<UIBuildingInfoController>("UIBuildingInfo-1");
			// The bonus label is moved under a "buffRow" object.
			screen.buffL.transform.SetParent(Prefabs.Child(screen.gameObject, "buffRow").transform, false);
			screen.attributeTrans.gameObject.AddComponent<UIGrid>();
			Prefabs.Child(screen.attributeBall, "shuxingqiu").AddComponent<UISprite>();
			// Pages "0" to "4". Bed(screen, n) finds the item under page n.
			for (int i = 0; i < 5; i++)
				Prefabs.Child(screen.pageTrans.gameObject, i.ToString());
			UIBuildingInfoItemController item = Prefabs.Make<UIBuildingInfoItemController>("UIBuildingInfoItem");
			item.roleRoot = Prefabs.Make<UIHeroController>("UIRoleRoot").gameObject;
			// The countdown's action is wired on the bed item under "Game.Recovery", and it reads
			// the recovery object and its time label.
			RecoveryAction recovery = Wire<RecoveryAction>(item.gameObject, "Game.Recovery");
			recovery.transform.SetParent(item.transform, false);
			recovery.recovery = Prefabs.Child(item.heroObj, "recovery");
			recovery.text = Prefabs.Child(recovery.recovery, "time").AddComponent<UILabel>();
			screen.infoItemPrefab = item.gameObject;
			AssetBundle.RegisterAsset("UIBuildingInfo-1", screen.gameObject);
			RoleAvatorController avatar = Prefabs.Make<RoleAvatorController>("RA");
			// The avatar art the bed's hero figure loads, registered as "RA".
			avatar.gameObjectParam = new GameObjectCollection { param = { new GameObjectCollectionItem { key = "A-MO-1", obj = Prefabs.Child(avatar.gameObject, "A-MO-1") } } };
			AssetBundle.RegisterAsset("RA", avatar.gameObject);
		}

		/// <summary>
		/// The four labels joined with spaces. On the first building the left label is empty, so
		/// the text starts with a space: " 1 2 Inn".
		/// </summary>
		private static string Labels(UIBuildingInfoController s) => string.Join(" ", s.leftL.text, s.posL.text, s.rightL.text, s.nameL.text);

		/// <summary>
		/// The first bed item found under page "bed".
		/// </summary>
		private static UIBuildingInfoItemController Bed(UIBuildingInfoController s, int bed) => s.pageTrans.Find(bed.ToString()).GetComponentInChildren<UIBuildingInfoItemController>();

		[Fact]
		public void InfoButtonShowsTheBuildingsBedsAndTheArrowsStepThroughTheCity()
		{
			// b-0 has two open beds, one taken by h-1; b-1 has one open bed.
			Home(B("b-0", "building-3-1", 0, 2, "h-1"), B("b-1", "building-5-1", 1, 1));
			ShipInfoScreen();

			Tap(home.buildingTable[0].buildedButtonCtrl, "anniu1");
			RunUntil(() => TopUI() != null && TopUI().name == "UIBuildingInfo-1");
			Engine.RunFrames(1);
			UIBuildingInfoController screen = TopUI().GetComponent<UIBuildingInfoController>();
			Assert.Equal((" 1 2 Inn", "ui-icon-buff-2"), (Labels(screen), screen.attributeTrans.Find("0/shuxingqiu").GetComponent<UISprite>().spriteName));
			Assert.Equal(("h-1", false), (Bed(screen, 0).heroData.Id_I, Bed(screen, 0).heroCtrl.isGray));
			// Bed 1 is open but empty. Bed 2 is past OpenList, so it is locked.
			Assert.True(Bed(screen, 1).emptyObj.activeSelf && Bed(screen, 2).lockObj.activeSelf);

			// The arrows of the screen.
			LeftBuildingInfoDelegate left = Prefabs.Child(screen.gameObject, "left").AddComponent<LeftBuildingInfoDelegate>();
			RightBuildingInfoDelegate right = Prefabs.Child(screen.gameObject, "right").AddComponent<RightBuildingInfoDelegate>();
			left.rootCtrl = right.rootCtrl = screen.gameObject;
			// Left of the first building and right of the last, the arrows do nothing.
			left.SendMessage("OnClick");
			Assert.Equal(" 1 2 Inn", Labels(screen));
			right.SendMessage("OnClick");
			// The second right click at the last building does nothing, so the screen stays on
			// Forge.
			right.SendMessage("OnClick");
			Engine.RunFrames(1);
			Assert.Equal("1 2  Forge", Labels(screen));
			// Forge has one open bed, so bed 0 is empty and bed 1 locked.
			Assert.True(Bed(screen, 0).emptyObj.activeSelf && Bed(screen, 1).lockObj.activeSelf);
			left.SendMessage("OnClick");
			Engine.RunFrames(1);
			// Going left again refills the screen with b-0's beds and its hero.
			Assert.Equal((" 1 2 Inn", "h-1"), (Labels(screen), Bed(screen, 0).heroData.Id_I));
		}

		[Fact]
		public void TiredHeroInTheInfoScreenCountsDownAndIsFreedWhenTheServerClockReachesItsRecovery()
		{
			app.setGlobalTime(1000000000L);
			DHero hero = ((List<DHero>)app.Variables["HeroList"])[0];
			hero.TiredState = true;
			// 3725500 ms is 3725.5 s, so the countdown shows 01:02:05 and the half second is
			// dropped.
			hero.RecoverTime = 1000000000L + 3725500;
			Home(B("b-0", "building-3-1", 0, 2, "h-1"));
			ShipInfoScreen();

			Tap(home.buildingTable[0].buildedButtonCtrl, "anniu1");
			RunUntil(() => TopUI() != null);
			UIBuildingInfoController screen = TopUI().GetComponent<UIBuildingInfoController>();
			UIBuildingInfoItemController bed = Bed(screen, 0);
			RecoveryAction countdown = bed.GetComponentInChildren<RecoveryAction>();
			// Waits for the countdown's first update to fill the label.
			RunUntil(() => countdown.text.text != "");
			Assert.Equal("01:02:05", countdown.text.text);
			Assert.True(countdown.recovery.activeSelf && bed.heroCtrl.isGray);

			// Moving the clock to the recovery time ends the countdown on the next frames.
			app.setGlobalTime(hero.RecoverTime);
			Engine.RunFrames(2);

			Assert.False(countdown.recovery.activeSelf || bed.heroCtrl.isGray);
			// The bed item records that the recovery finished.
			Assert.True(bed.recoveryFinsh);
		}

		[Fact]
		public void CollectingAwardsOpensTheCompoundScreenForRewardedHeroesAndOtherwiseCloses()
		{
			// The bag maps refId hero-7 to hero id h-7; hero-9 has no entry.
			app.Variables["DBag"] = new DBag { HeroList = new Dictionary<string, string> { { "hero-7", "h-7" } }, DheroList = new Dictionary<string, string>() };
			app.Variables["HeroBagList"] = new List<DHero>();
			((List<DHero>)app.Variables["HeroList"]).Add(new DHero { Id_I = "h-7", RefId = "hero-7", Mark = 1 });
			// Pops the award screen when it closes.
			OnApplication<PopUIAction>("Game.PopUI");
			UICommonHuoDeController award = Prefabs.Make<UICommonHuoDeController>("UICommonHuoDe");
			Prefabs.Child(award.gameObject, "collect").AddComponent<CollectAwardDelegate>().ctrl = award;
			AssetBundle.RegisterAsset("UICommonHuoDe", award.gameObject);
			UIHeroChipCompoundController compound = Prefabs.Make<UIHeroChipCompoundController>("UIHeroChipCompound");
			compound.heroInfoPrefab = Prefabs.Make<UIPubHeroExtractionItemController>("UIPubHeroExtractionItem").gameObject;
			AssetBundle.RegisterAsset("UIHeroChipCompound", compound.gameObject);

			// The reward screen's init gathers the refIds of the heroes it shows.
			GameObject first = UIManager.pushUI("Global", "UICommonHuoDe", null);
			// Only hero-7 of the two refIds is in the bag, so the compound screen gets just h-7.
			first.GetComponent<UICommonHuoDeController>().refIdList.AddRange(new[] { "hero-9", "hero-7" });
			first.transform.Find("collect").SendMessage("OnClick");
			RunUntil(() => TopUI().name == "UIHeroChipCompound");
			Assert.Equal(new[] { "h-7" }, ((List<DHero>)TopUI().GetComponent<UIController>().transData).Select(h => h.Id_I));

			UIManager.Instance.popAllUI();
			// This time the only refId, hero-9, is not in the bag, so collecting just closes the
			// screen.
			GameObject second = UIManager.pushUI("Global", "UICommonHuoDe", null);
			second.GetComponent<UICommonHuoDeController>().refIdList.Add("hero-9");
			second.transform.Find("collect").SendMessage("OnClick");
			Engine.RunFrames(2);

			Assert.Null(TopUI());
		}

		[Fact]
		public void BuildingAITicksEveryThreeSecondsForTheCity()
		{
			Home(B("b-0", "building-3-1", 0));
			// Wired before the recorder, on the same key.
			Wire<BuildingAIAction>(home.gameObject, "Game.BuildingAI");
			RecordingAction ticks = Wire<RecordingAction>(home.gameObject, "Game.BuildingAI");
			// The AI start event carries the city and a delay of "3" as strings in its params.
			GameEvent start = LuaUtil.createGameEvent("Game.BuildingAI");
			start.Param.Add("cityCtrl", home);
			start.Param.Add("delay", "3");
			EventManager.Instance.pushEventAndExcute(start, home.gameObject);
			Engine.RunFrames(140);
			// Within 140 frames the recorder has seen one event.
			Assert.Single(ticks.got);
			Engine.RunFrames(170);

			Assert.Equal(3, ticks.got.Count);
			// The third event still carries the same delay and city, so each tick passes both on.
			Assert.Equal(("3", (object)home), (ticks.got[2]["delay"], ticks.got[2]["cityCtrl"]));
		}
	}
}
