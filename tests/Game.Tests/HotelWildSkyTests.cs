/*
 * Drives the hotel summon, the wild adventure, the underground info panel and the sky land screens
 * through clicks, fired events and frames, then checks the messages the server received, the
 * stored app variables and the UI on top. The constructor fills a shared spec dictionary, a string
 * table and the app variables that every test reads. Helpers then build each screen's prefab by
 * hand, register it as a bundle asset and wire its delegates. Each test starts the server with
 * JSON replies paired with message file names, clicks, and waits with RunUntil or Engine.RunFrames
 * before asserting.
 */
using System.Collections.Generic;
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
	/// The hotel, the wild adventure and the sky land against the game server stand-in with each test's own data:
	/// the hotel's summon (HotelSummonHeroDelegate, the tavern screen, MHotelOperation, the preview
	/// cells' HeroInfoForHotelDelegate); the wild adventure (OpenWildAdventureAction, the area
	/// choice, MFoodWildBattle open, meet, give up, back home, the rules); the underground info
	/// panel's layer steps and the sky land's level icon and detail screen.
	/// </summary>
	public class HotelWildSkyTests : GameTestBase
	{
		/// <summary>
		/// Spec tables are keyed first by row type name, then by row id. Row fills this dictionary,
		/// and the same instance is placed in app.Config, so rows a test adds after construction
		/// are seen as well.
		/// </summary>
		private readonly Dictionary<string, Dictionary<string, object>> spec = new Dictionary<string, Dictionary<string, object>>();
		private readonly GameObject home;
		/// <summary>
		/// Records every COMMON_ERROR event raised during a test; the refusal tests read the error
		/// message from here.
		/// </summary>
		private readonly RecordingAction errors;
		/// <summary>
		/// These two lists are stored as HeroBagList and HeroChipList and kept as fields, so a test
		/// can count what the summon added to them.
		/// </summary>
		private readonly List<DHero> bag = new List<DHero>();
		private readonly List<DChip> chips = new List<DChip>();

		public HotelWildSkyTests()
		{
			LoadBundles("Global", "Home", "WildAdventure", "Sky", "monster-1", "MA-1");
			app.Config["spec"] = spec;
			// Only these keys are translated. Other keys, such as ui.explore.rule2 or
			// ui.common.time, appear as their key text in the expected values below.
			Strings(J("{'ui.hero.name.hero-1': 'Knight', 'ui.hero.name.hero-3': 'Sage', 'ui.explore.lefttime': 'Runs left', 'ui.explore.area3.name': 'Marsh', 'ui.explore.isgiveup': 'Give up?', 'ui.explore.rule1': 'Walk', 'ui.explore.rule6': 'Rest', 'ui.monster.name.m-1': 'Slime', 'ui.dungeon.layer.dungeon-2': 'B2'}"));
			// One shared empty array serves every list field of both hero rows.
			string[] none = new string[0];
			// Two heroes are defined: hero-1 is Knight with quality 2, and hero-3 is Sage with
			// quality 3. The summon test expects Sage for the drawn hero and Knight for the chips.
			foreach (var (id, quality) in new[] { ("hero-1", 2), ("hero-3", 3) })
				Row(id, new IHero { Id = id, Job = 1, Quality = quality, Star = 1, NeedNum = 10, PassiveSkill = "null", ActiveSkill = "null", Gift = "null", BattleProperty = new float[4], BattleIncrease = new float[4], BattleIncreaseby10 = new float[4], Fetters = none, Face = none, Equip = none, CycleSkill = none, ElementProperty = new int[2], ExtendProperty = new float[2] });
			Row("m-1", new IMonster { Id = "m-1", Type = "monster-1", Idx = 1, Volume = 1, SkillList = new[] { "null" }, NewSkillList = none, BattleProperty = new int[6], ExtendProperty = new float[7] });
			// The Home object serves as HomeRoot and as the target of the hotel's PopUI processor.
			home = Prefabs.Child(appObject, "Home");
			// Starting game state: CurRes[1] of 50 is the tavern's diamond label, DiamondHero 3
			// gives the option count 7, and RemainFoodWildTimes 2 is the adventure's runs. The
			// empty WildLevel makes the adventure open its area chooser, and SkyChallengeTimes 2
			// is the sky detail's count.
			foreach (var (key, value) in new (string, object)[] { ("DPlayerProfile", new DPlayerProfile { Id_I = "p-1", Mark = 1, Level_K = 6, CurRes = new List<long> { 1000, 50 }, DiamondHero = 3, SkyChallengeTimes = 2 }),
				("DBag", new DBag { Id_I = "bag-1", Mark = 1, HeroList = new Dictionary<string, string>(), DheroList = new Dictionary<string, string>() }), ("DCity", new DCity { Id_I = "city-1", Mark = 1 }), ("DGlobalProfile", new DGlobalProfile()),
				("DVip", new DVip { Id_I = "vip-1", Mark = 1, RemainFoodWildTimes = 2 }), ("DFoodCity", new DFoodCity { BuildingId = "food-1", Mark = 1, WildLevel = "" }),
				("HeroList", new List<DHero>()), ("HeroBagList", bag), ("HeroChipList", chips), ("DungeonList", new List<DDungeon>()), ("isFriendHome", false), ("current_scene", "Home"), ("HomeRoot", home) })
				app.Variables[key] = value;
			errors = OnApplication<RecordingAction>(FrameworkEventType.COMMON_ERROR);

			// The hero rig and the monster's rig of the Global and monster-1 bundles.
			foreach (var (name, parts) in new[] { ("RA", new[] { "A-MO-1" }), ("monster-1", new[] { "ae-3", "ae-5" }) })
			{
				// Each rig is a RoleAvatorController whose gameObjectParam maps every part name to
				// a child of that name, plus a figure child with an Animator. It is registered
				// under the rig's name: RA, and monster-1, which is the Type of the m-1 monster
				// row.
				RoleAvatorController rig = Prefabs.Make<RoleAvatorController>(name);
				rig.gameObjectParam = new GameObjectCollection();
				rig.gameObjectParam.param.AddRange(parts.Select(part => new GameObjectCollectionItem { key = part, obj = Prefabs.Child(rig.gameObject, part) }));
				Child(rig.transform, "figure", typeof(Animator));
				AssetBundle.RegisterAsset(name, rig.gameObject);
			}
		}

		/// <summary>The object at path under parent, made where missing, with the widget when one is named.</summary>
		private static GameObject Child(Transform parent, string path, System.Type widget = null)
		{
			// Walks the path one name at a time, reusing an existing child and making only the
			// missing ones. The widget goes on the last object only, and it is added again on
			// every call that names one, even when that object already existed.
			GameObject at = parent.gameObject;
			foreach (string name in path.Split('/'))
				at = at.transform.Find(name)?.gameObject ?? Prefabs.Child(at, name);
			if (widget != null)
				at.AddComponent(widget);
			return at;
		}

		private void Row(string id, object row)
		{
			// The runtime type name picks the table, so an IHero row lands in spec["IHero"]. A
			// repeated id replaces the earlier row.
			string table = row.GetType().Name;
			if (!spec.ContainsKey(table))
				spec[table] = new Dictionary<string, object>();
			spec[table][id] = row;
		}

		private DPlayerProfile Profile => (DPlayerProfile)app.Variables["DPlayerProfile"];
		private DFoodCity FoodCity => (DFoodCity)app.Variables["DFoodCity"];
		/// <summary>
		/// Lets JSON be written with single quotes inside C# strings by swapping every single quote
		/// for a double quote, so a value containing a literal apostrophe can't be written this
		/// way.
		/// </summary>
		private static string J(string json) => json.Replace('\'', '"');
		/// <summary>
		/// Returns the newest message of type T the server received, or null when none arrived.
		/// </summary>
		private T Sent<T>() where T : class => server.Received.OfType<T>().LastOrDefault();
		/// <summary>
		/// SendMessage reaches every component on the button's object that has an OnClick method.
		/// </summary>
		private static void Click(Component button) => button.SendMessage("OnClick");
		/// <summary>
		/// The screen UIManager currently reports as topmost; tests compare it before and after a
		/// push or a close.
		/// </summary>
		private static GameObject TopUI() => UIManager.Instance.getCurUI();

		/// <summary>Puts the action on a processor of the target, fired by fireKey, as a scene wires it.</summary>
		private static T On<T>(GameObject target, string fireKey) where T : AbstractAction
		{
			// The action lives on its own object named after fireKey, and the target gets a new
			// ActionProcessor listing only this action. Calling On twice for one target adds a
			// second processor rather than replacing the first.
			T action = new GameObject(fireKey).AddComponent<T>();
			action.fireKey = fireKey;
			action.actionType = ActionType.AT_REPEAT;
			target.AddComponent<ActionProcessor>().actionList = new ActionCollection { Param = { new ActionCollectionItem { Action = action } } };
			return action;
		}

		// The hotel's summon.

		/// <summary>
		/// The Home bundle's tavern screen with its recruit option (five textures, the fifth the
		/// diamond summon's, and its "in" button), and the extraction screen with its ten-summon
		/// button, result views and shown-hero item.
		/// </summary>
		private void ShipTavern()
		{
			// The tavern's grid gets a UIGrid. The five option textures are named jiuguan1 to
			// jiuguan5 so the test can tell which one the diamond option picked.
			UIPubHeroSummonController tavern = Prefabs.Make<UIPubHeroSummonController>("UIPubHeroSummon");
			tavern.gridAnchor.gameObject.AddComponent<UIGrid>();
			UIPubHeroSummonItemController option = Prefabs.Make<UIPubHeroSummonItemController>("UIPubHeroSummonItem");
			for (int i = 1; i <= 5; i++)
				option.textureList.Add(new Texture2D(8, 8) { name = "jiuguan" + i });
			Prefabs.Child(option.gameObject, "in").AddComponent<PubHeroSummonInDelegate>().root = option;
			tavern.pubHeroSummonItem = option.gameObject;
			AssetBundle.RegisterAsset("UIPubHeroSummon", tavern.gameObject);

			UIPubHeroSummonInController extraction = Prefabs.Make<UIPubHeroSummonInController>("UIPubHeroExtraction");
			UIPubHeroExtractionItemController item = Prefabs.Make<UIPubHeroExtractionItemController>("UIPubHeroExtractionItem");
			// Each extraction item carries a hero view and five star children, xing-1 to xing-5.
			item.heroObj = Prefabs.Make<UIHeroController>("UIHero").gameObject;
			for (int i = 1; i <= 5; i++)
				Prefabs.Child(item.starRoot.gameObject, "xing-" + i);
			// The ten-summon delegate is wired to the extraction screen, which serves as both its
			// UI root and its camera transform, and to the item prefab it fills result slots from.
			SummonHeroDelegate ten = Child(extraction.transform, "summonTen", typeof(SummonHeroDelegate)).GetComponent<SummonHeroDelegate>();
			(ten.isTen, ten.uiRoot, ten.heroItemPrefab, ten.cameraTrans) = (true, extraction.gameObject, item.gameObject, extraction.transform);
			(ten.summonOne, ten.summonTen) = (Child(extraction.transform, "summonOneView"), Child(extraction.transform, "summonTenView"));
			// Ten numbered slots sit under the ten-summon view; the test looks up slots 1 to 3 by
			// name.
			for (int i = 1; i <= 10; i++)
				Child(ten.summonTen.transform, i.ToString());
			// Both result views start hidden, so the ten-view turning active is the condition the
			// summon test waits on.
			foreach (GameObject view in new[] { ten.summonOne, ten.summonTen })
				view.SetActive(false);
			AssetBundle.RegisterAsset("UIPubHeroExtraction", extraction.gameObject);
			// PopUI requests fired on Home open the screens registered above.
			On<PopUIAction>(home, "Game.PopUI");
		}

		[Fact]
		public void HotelOpensTheTavernAndItsTenSummonStoresTheDrawnHeroAndChipsAndShowsEachHero()
		{
			// A single reply to the ten-summon carries bag hero h-9 of hero-3, chip c-1 of hero-1,
			// and a profile whose CurRes[1] drops from 50 to 20.
			StartServer(("MHotelOperation_2.json", J("{'Award': {'BagHeroList': [{'Id_I': 'h-9', 'RefId': 'hero-3', 'Mark': 1, 'Level': 1}], 'HeroChipList': [{'Id_I': 'c-1', 'RefId': 'hero-1', 'ChipNum': 10, 'Mark': 1}]}, 'ResPlayerProfile': {'Id_I': 'p-1', 'Mark': 2, 'Level_K': 6, 'CurRes': [1000, 20]}}")));
			app.Variables["isTime"] = false;
			ShipTavern();

			// The hotel delegate opens the tavern through Home's PopUI, and one frame lets the
			// pushed screen set itself up.
			Click(Prefabs.Child(home, "hotel").AddComponent<HotelSummonHeroDelegate>());
			Engine.RunFrames(1);
			UIPubHeroSummonController tavern = TopUI().GetComponent<UIPubHeroSummonController>();
			// The diamond label shows the profile's CurRes[1], which is 50.
			Assert.Equal(("50", "0"), (tavern.diamond.text, tavern.liQuan1.text));
			// Without a timed recruit one option, the diamond summon, with 10 - DiamondHero left.
			UIPubHeroSummonItemController option = Assert.Single(tavern.gridAnchor.GetComponentsInChildren<UIPubHeroSummonItemController>());
			// Option name 5 and texture jiuguan5 identify the diamond summon.
			Assert.Equal(("5", "jiuguan5", "7"), (option.name, option.texture.mainTexture.name, option.num.text));
			Click(option.transform.Find("in").GetComponent<PubHeroSummonInDelegate>());
			Engine.RunFrames(1);
			SummonHeroDelegate ten = TopUI().transform.Find("summonTen").GetComponent<SummonHeroDelegate>();
			Click(ten);
			// Once the ten-view is active, the reply's hero, chips and profile are expected to be
			// stored.
			RunUntil(() => ten.summonTen.activeSelf);

			MHotelOperation sent = Sent<MHotelOperation>();
			// Exactly one post is expected: a SUMMON_TEN_HERO for city-1, the id taken from DCity.
			Assert.Equal((MHotelOperationConstants.SUMMON_TEN_HERO, "city-1", 1), (sent.OpType, sent.CityId, server.Posts));
			// The bag and chip lists each gain one entry, CurRes[1] takes the reply's 20, and
			// isChip is expected to be true.
			Assert.Equal(("h-9", "c-1", 20L, true), (Assert.Single(bag).Id_I, Assert.Single(chips).Id_I, Profile.CurRes[1], ten.isChip));
			// The new hero first, then the hero the chips are of.
			string[] shown = new[] { "1", "2" }.Select(slot => ten.summonTen.transform.Find(slot).GetComponentInChildren<UIPubHeroExtractionItemController>().name.text).ToArray();
			Assert.Equal(new[] { "Sage", "Knight" }, shown);
			// Slot 3 stays empty, because the two results fill only slots 1 and 2.
			Assert.Null(ten.summonTen.transform.Find("3").GetComponentInChildren<UIPubHeroExtractionItemController>());
			// The waiting indicator is expected to be hidden once the reply is handled.
			Assert.False(UIManager.waiting.isShow);
		}

		[Fact]
		public void RefusedTenSummonRaisesTheServersErrorAndStoresAndShowsNothing()
		{
			// A 500 error reply with a message key, which the game is expected to raise as
			// COMMON_ERROR.
			StartServer(("MHotelOperation_2.json", J("{'error': {'code': '500', 'message': 'error.hotel.diamond'}}")));
			app.Variables["isTime"] = false;
			ShipTavern();
			// Pushes the extraction screen directly, skipping the tavern.
			UIManager.pushUI("Home", "UIPubHeroExtraction", null);
			SummonHeroDelegate ten = TopUI().transform.Find("summonTen").GetComponent<SummonHeroDelegate>();

			Click(ten);
			RunUntil(() => errors.got.Count > 0);
			// Extra frames give any late storing or view change time to show up before the
			// asserts.
			Engine.RunFrames(5);

			Assert.Equal("error.hotel.diamond", Assert.Single(errors.got)["message"]);
			// Nothing is added to the bag, CurRes[1] stays 50, the ten-view stays hidden and the
			// waiting indicator is off.
			Assert.Equal((0, 50L, false, false), (bag.Count, Profile.CurRes[1], ten.summonTen.activeSelf, UIManager.waiting.isShow));
		}

		[Fact]
		public void PreviewCellOfAHeroOpensItsReadOnlyInfoAndAnEmptyCellOpensNothing()
		{
			// PopUI on Home is recorded instead of carried out, so the test can read the requested
			// screen and its param.
			RecordingAction popups = On<RecordingAction>(home, "Game.PopUI");
			UIPubHeroSummonPreviewItemController cell = Prefabs.Make<UIPubHeroSummonPreviewItemController>("UIPubHeroSummonPreviewItem");
			foreach (string part in new[] { "NullWidget", "pinzhikuang" })
				Prefabs.Child(cell.gameObject, part);
			Prefabs.Child(cell.gameObject, "info").AddComponent<HeroInfoForHotelDelegate>().itemCtrl = cell;
			UIPubHeroSummonPreviewItemBarController bar = Prefabs.Child(home, "bar").AddComponent<UIPubHeroSummonPreviewItemBarController>();
			(bar.grid, bar.text, bar.itemPrefab, bar.viewCamera) = (Prefabs.Child(bar.gameObject, "grid").transform, Prefabs.Child(bar.gameObject, "text").AddComponent<UILabel>(), cell.gameObject, home.transform);
			// The soul box's bar: a listed hero the table lacks is an empty cell.
			bar.InitItem(new Dictionary<string, object> { { "tempHeroList", new List<IHero> { (IHero)spec["IHero"]["hero-3"], null } }, { "quality", 0 }, { "clickType", "UIPubHeroHunXia" } });

			// Cell 0 holds hero-3 and should open its info.
			Click(bar.grid.Find("0/info").GetComponent<HeroInfoForHotelDelegate>());
			// Called as the click calls it, so that a fault in the empty cell surfaces here.
			HeroInfoForHotelDelegate empty = bar.grid.Find("1/info").GetComponent<HeroInfoForHotelDelegate>();
			Assert.Null(Record.Exception(() => empty.onClick(empty.gameObject)));
			Engine.RunFrames(1);

			// Only the filled cell's click reached PopUI.
			Dictionary<string, object> shown = Assert.Single(popups.got);
			Dictionary<string, object> param = (Dictionary<string, object>)shown["param"];
			// The Global bundle's hero info screen is asked for hero-3, with noOperation and
			// fakeHeroes both true.
			Assert.Equal(("UIHeroInfo_now", "Global", "hero-3", true, true), (shown["uiName"], shown["bundleName"], ((DHero)param["heroData"]).RefId, param["noOperation"], param["fakeHeroes"]));
			// The empty cell shows its NullWidget child.
			Assert.True(bar.grid.Find("1/NullWidget").gameObject.activeSelf);
		}

		// The wild adventure.

		/// <summary>
		/// The Home bundle's area chooser ("UIyewaitanxian-xuanze") with its area item (sprites,
		/// labels and its choose button) and its go button.
		/// </summary>
		private GoToAdventureDelegate ShipChooser()
		{
			// Builds the area chooser and its item prefab. Each item's choose button points back
			// at the item object, and the go button points at the chooser.
			UIWildAdventureChooseController chooser = Prefabs.Make<UIWildAdventureChooseController>("UIyewaitanxian-xuanze");
			UIWildAdventureItemChooseController item = Prefabs.Make<UIWildAdventureItemChooseController>("UIWildAdventureItem");
			Prefabs.Child(item.gameObject, "choose").AddComponent<ChooseItemDelegate>().uiWildAdventureItemChooseCtrl = item.gameObject;
			chooser.itemObj = item.gameObject;
			GoToAdventureDelegate go = Prefabs.Child(chooser.gameObject, "go").AddComponent<GoToAdventureDelegate>();
			go.uiWildAdventureCtrl = chooser.gameObject;
			AssetBundle.RegisterAsset("UIyewaitanxian-xuanze", chooser.gameObject);
			// PopUI on the application object opens screens, and OpenWildAdventureAction handles
			// the open event.
			On<PopUIAction>(appObject, "Game.PopUI");
			OnApplication<OpenWildAdventureAction>("Game.OpenWildAdventure");
			return go;
		}

		/// <summary>
		/// Raises a game event of the given name on the application's object, so the actions
		/// registered for it run.
		/// </summary>
		private static void Fire(string name) => EventManager.Instance.pushEventAndExcute(LuaUtil.createGameEvent(name), FennoDex.Application.FennoDexApplication.Instance.gameObject);

		[Fact]
		public void WithoutALevelTheAdventureShowsTheAreasAndGoingToTheChosenOneOpensItsSceneWhichThenOpensStraightAway()
		{
			// The open reply leaves one run and records the level wild-3-1 for the city.
			StartServer(("MFoodWildBattle_1.json", J("{'ResVipData': {'Id_I': 'vip-1', 'Mark': 2, 'RemainFoodWildTimes': 1}, 'ResFoodCity': {'Mark': 2, 'WildLevel': 'wild-3-1'}}")));
			ShipChooser();
			// SwitchScene is recorded rather than carried out, so the test sees each requested
			// scene name in order.
			RecordingAction switches = OnApplication<RecordingAction>("Game.SwitchScene");

			Fire("Game.OpenWildAdventure");
			Engine.RunFrames(1);
			UIWildAdventureChooseController chooser = TopUI().GetComponent<UIWildAdventureChooseController>();
			// The label is the lefttime text, a space, and RemainFoodWildTimes 2.
			Assert.Equal("Runs left 2", chooser.adventureNum.text);
			// Five area items are expected, named 1 to 5.
			Assert.Equal(new[] { "1", "2", "3", "4", "5" }, chooser.grid.GetComponentsInChildren<UIWildAdventureItemChooseController>().Select(i => i.name));
			UIWildAdventureItemChooseController marsh = chooser.grid.Find("3").GetComponent<UIWildAdventureItemChooseController>();
			// Area 3 shows picture tx3, icon ui-icon-buff-3, and the name from
			// ui.explore.area3.name.
			Assert.Equal(("tx3", "ui-icon-buff-3", "Marsh"), (marsh.tu.spriteName, marsh.tubiao.spriteName, marsh.label1.text));
			Click(marsh.transform.Find("choose").GetComponent<ChooseItemDelegate>());
			Click(chooser.transform.Find("go").GetComponent<GoToAdventureDelegate>());
			RunUntil(() => switches.got.Count > 0);

			MFoodWildBattle sent = Sent<MFoodWildBattle>();
			// AttributeType carries the chosen area, 3.
			Assert.Equal((MFoodWildBattleConstants.OPEN_WILD_BATTLE, 3), (sent.OpType, sent.AttributeType));
			// The area is stored as current_attribute, and the reply's run count and level
			// overwrite the stored ones.
			Assert.Equal((3, 1, "wild-3-1"), (app.Variables["current_attribute"], ((DVip)app.Variables["DVip"]).RemainFoodWildTimes, FoodCity.WildLevel));
			Assert.Equal("WildAdventure", Assert.Single(switches.got)["sceneName"]);
			Engine.RunFrames(1);
			// The chooser is expected to be closed after the switch.
			Assert.Null(TopUI());
			// With the level now recorded, opening again goes straight into the scene.
			Fire("Game.OpenWildAdventure");
			Engine.RunFrames(1);
			// On the second open no chooser is shown, only a second switch.
			Assert.Equal(("WildAdventure", null), (switches.got[1]["sceneName"], TopUI()));
		}

		/// <summary>
		/// With no area chosen and 2 runs, the game asks for an area. With area chosen and 0 runs,
		/// it reports no more runs. Both cases keep the chooser on top.
		/// </summary>
		[Theory]
		[InlineData(false, 2, "ui.wildadventure.choosearea")]
		[InlineData(true, 0, "ui.explore.nomoretime")]
		public void GoingIsRefusedWithoutAChosenAreaOrWithoutRunsLeft(bool chosen, int runs, string error)
		{
			// No replies are configured; the test expects no post in either case.
			StartServer();
			((DVip)app.Variables["DVip"]).RemainFoodWildTimes = runs;
			ShipChooser();
			Fire("Game.OpenWildAdventure");
			Engine.RunFrames(1);
			UIWildAdventureChooseController chooser = TopUI().GetComponent<UIWildAdventureChooseController>();
			// Area 2 is chosen only in the no-runs case.
			if (chosen)
				Click(chooser.grid.Find("2/choose").GetComponent<ChooseItemDelegate>());

			Click(chooser.transform.Find("go").GetComponent<GoToAdventureDelegate>());
			Engine.RunFrames(5);

			// The area is kept even when the run is refused.
			Assert.Equal((error, 0, chosen, chooser.gameObject), (Assert.Single(errors.got)["message"], server.Posts, app.Variables.ContainsKey("current_attribute"), TopUI()));
		}

		/// <summary>
		/// The WildAdventure scene as its bundle holds it (camera, carriage, five backgrounds, the
		/// carriage's loads, the monster and chest prefabs and anchors) and the adventure screen it
		/// places, with its meet button; started on the level given (by default a level of area 3),
		/// whose layers hold a monster unless monsterOdds says otherwise.
		/// </summary>
		private WildAdventureSceneController EnterAdventure(string level = "wild-3-1", int monsterOdds = 1)
		{
			// Adds one level row with a single layer and carriage state 2; the caller sets
			// MonsterOdds. The row's id is wild-3-1 even when the level passed in is empty.
			Row("wild-3-1", new IFoodWildLevel { Id = "wild-3-1", Layer = 1, LayerType = 1, CarriageState = 2, MonsterOdds = monsterOdds });
			FoodCity.WildLevel = level;
			// The scene's UI root with its camera, which the scene camera finds by path.
			UIManager.Instance.MainUICamera = Prefabs.Child(new GameObject("UIRoot"), "Camera").AddComponent<Camera>();
			// UIMainController's private static _instance is set by reflection, so
			// UIMainController.Instance returns the MainUI prefab.
			typeof(UIMainController).GetField("_instance", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Static).SetValue(null, Prefabs.Make<UIMainController>("MainUI"));
			UIWildAdventureController screen = Prefabs.Make<UIWildAdventureController>("UIWildAdventureScene");
			// The meet delegate sits on the screen's own meet button and keeps a reference to it.
			HappenedMeetDelegate meet = screen.happenedMeetBtn.gameObject.AddComponent<HappenedMeetDelegate>();
			meet.happenedMeetBtn = screen.happenedMeetBtn;
			AssetBundle.RegisterAsset("UIWildAdventureScene", screen.gameObject);

			WildAdventureSceneController scene = Prefabs.Make<WildAdventureSceneController>("WildAdventure");
			// The scene camera gets both a tk2dCamera and a Camera.
			scene.cameraIns.gameObject.AddComponent<tk2dCamera>();
			scene.cameraIns.gameObject.AddComponent<Camera>();
			scene.BGArr = Enumerable.Range(1, 5).Select(i => Prefabs.Child(scene.gameObject, "bg" + i)).ToArray();
			scene.monsterPrefab = Prefabs.Make<UIMonsterController>("UIMonster").gameObject;
			// A copy of the built scene is what runs. Instantiating it wakes its components, it is
			// then parented under the application object and stored as WildAdventureRoot, and the
			// frame after lets it start.
			scene = Object.Instantiate(scene.gameObject).GetComponent<WildAdventureSceneController>();
			scene.transform.SetParent(appObject.transform, false);
			app.Variables["WildAdventureRoot"] = scene.gameObject;
			Engine.RunFrames(1);
			return scene;
		}

		[Fact]
		public void MeetingOnAMonsterLayerStopsTheCarriageBeforeTheRolledMonsterAndLocksTheMeetButton()
		{
			// The meet reply names m-1 as this layer's monster.
			StartServer(("MFoodWildBattle_2.json", J("{'ResFoodCity': {'Mark': 2, 'WildLevel': 'wild-3-1', 'WildMonsterId': 'm-1'}}")));
			WildAdventureSceneController scene = EnterAdventure();
			// Carriage state 2 shows the first load; area 3 its background.
			Assert.Equal((true, false), (scene.h1.activeSelf, scene.h2.activeSelf));
			// BGArr is zero-based, so area 3's background is BGArr[2].
			Assert.True(scene.BGArr[2].activeSelf && !scene.BGArr[0].activeSelf);
			UIButton button = scene.wildAdventureUI.happenedMeetBtn;

			Click(button.GetComponent<HappenedMeetDelegate>());
			// Waits until the meet button is locked, then runs three more frames for the monster
			// to load.
			RunUntil(() => !button.isEnabled);
			Engine.RunFrames(3);

			// START_ONCE_LEVEL is sent and the monster id is stored as current_monsterId.
			Assert.Equal((MFoodWildBattleConstants.START_ONCE_LEVEL, "m-1"), (Sent<MFoodWildBattle>().OpType, app.Variables["current_monsterId"]));
			UIMonsterController monster = scene.monsterAnchor.Find("m-1").GetComponent<UIMonsterController>();
			// The monster is found under monsterAnchor by its id, already loaded and tagged
			// monster.
			Assert.Equal((true, "monster"), (monster.Loaded, monster.tag));
			// The monster's effect and arrow; no chest on a monster layer.
			Assert.Equal((true, true, false), (scene.guai.Find("effect1") != null, scene.guai.Find("jiantou") != null, scene.guai.Find("chest") != null));
		}

		[Fact]
		public void AChestMetBeforeTheFirstLayerIsOpenedForTheLayersAward()
		{
			// Two replies are configured: the meet returns an empty level, and the chest's award
			// reply returns the level with prop-1X2 in WildAwardList.
			StartServer(("MFoodWildBattle_2.json", J("{'ResFoodCity': {'Mark': 2, 'WildLevel': ''}}")), ("MFoodWildBattle_3.json", J("{'ResFoodCity': {'Mark': 3, 'WildLevel': 'wild-3-1', 'WildAwardList': ['prop-1X2']}}")));
			// Area 3 is preset, as the chooser would have stored it.
			app.Variables["current_attribute"] = 3;
			// Starts with an empty level and MonsterOdds 0; the layer is then met with a chest and
			// without the first carriage load.
			WildAdventureSceneController scene = EnterAdventure("", 0);
			Assert.True(!scene.h1.activeSelf && scene.BGArr[2].activeSelf);
			// The chest's box child gets an Animator and the listener that receives its clip
			// events.
			Child(scene.chest.transform, "box", typeof(Animator)).AddComponent<AnimationEventListener>();
			UIMainController main = UIMainController.Instance;
			// Sets up power labels and a progress slider under the main screen's powerRoot,
			// IPlayer rows for level 6 (the profile's Level_K) and level 5, and constInfo set
			// through its private field.
			foreach (string label in new[] { "zuida", "xianyou", "Progress Bar" })
				Child(main.powerRoot, label, label == "Progress Bar" ? typeof(UISlider) : typeof(UILabel));
			Row("6", new IPlayer { Id = "6", Power = 60, Exp1 = 100 });
			Row("5", new IPlayer { Id = "5" });
			typeof(UIMainController).GetField("constInfo", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).SetValue(main, new IConstant { Value = 100000 });
			RecordingAction popups = OnApplication<RecordingAction>("Game.PopUI");
			Click(scene.wildAdventureUI.happenedMeetBtn.GetComponent<HappenedMeetDelegate>());
			RunUntil(() => scene.guai.Find("chest") != null);
			// The chest's open clip ends with "over1": the layer's award is asked for and shown.
			scene.guai.Find("chest/box").GetComponent<AnimationEventListener>().handleAnimationEvent("over1");
			RunUntil(() => popups.got.Count == 1);
			Assert.Equal(MFoodWildBattleConstants.END_ONCE_LEVEL, Sent<MFoodWildBattle>().OpType);
			// collectList holds the reply's award strings unchanged.
			Assert.Equal("prop-1X2", string.Join(",", (string[])((Dictionary<string, object>)popups.got[0]["param"])["collectList"]));
		}

		/// <summary>The adventure screen's give-up button, with the "CommonConfirm-2" dialog it asks through.</summary>
		private GiveUpAdventureDelegate GiveUpButton()
		{
			// The confirm dialog prefab with its Text label, opened through PopConfirmDlgAction on
			// POP_CONFIRM_DLG; the give-up delegate sits on a bare object.
			GameObject dialog = Prefabs.Make("CommonConfirm-2");
			dialog.AddComponent<ConfirmDialogue>().textLabel = Prefabs.Child(dialog, "Text").AddComponent<UILabel>();
			AssetBundle.RegisterAsset("CommonConfirm-2", dialog);
			OnApplication<PopConfirmDlgAction>(UIManager.POP_CONFIRM_DLG);
			return new GameObject("giveUp").AddComponent<GiveUpAdventureDelegate>();
		}

		[Theory]
		[InlineData(true)]
		[InlineData(false)]
		public void GivingUpAfterConfirmingEndsTheAdventureAndGoesHomeAndCancellingSendsNothing(bool confirm)
		{
			// The over reply clears the level and returns one hero at level 4, which replaces
			// HeroList.
			StartServer(("MFoodWildBattle_4.json", J("{'ResFoodCity': {'Mark': 2, 'WildLevel': ''}, 'ResHeroList': [{'Id_I': 'h-1', 'RefId': 'hero-1', 'Mark': 2, 'Level': 4}]}")));
			// A level in progress, which only a confirmed give-up clears.
			FoodCity.WildLevel = "wild-3-2";
			RecordingAction switches = OnApplication<RecordingAction>("Game.SwitchScene");

			Click(GiveUpButton());
			ConfirmDialogue dialog = TopUI().GetComponent<ConfirmDialogue>();
			Assert.Equal("Give up?", dialog.textLabel.text);
			if (confirm)
				dialog.onConfirm();
			else
				dialog.onCancel();
			// On cancel there is nothing to wait for, so the condition is true at once and the
			// frames below catch any late post.
			RunUntil(() => switches.got.Count > 0 || !confirm);
			Engine.RunFrames(5);

			// Confirm gives one post and clears the level; cancel gives no post and keeps
			// wild-3-2.
			Assert.Equal((confirm ? 1 : 0, confirm ? "" : "wild-3-2"), (server.Posts, FoodCity.WildLevel));
			Assert.Equal(confirm ? new[] { "Home" } : new string[0], switches.got.Select(e => (string)e["sceneName"]));
			if (confirm)
				Assert.Equal((MFoodWildBattleConstants.OVER_WILD_BATTLE, 4), (Sent<MFoodWildBattle>().OpType, Assert.Single((List<DHero>)app.Variables["HeroList"]).Level));
		}

		[Fact]
		public void AdventureScreenOpensTheRulesAndItsBackButtonClosesItAndGoesHome()
		{
			// The rules screen is registered under UIWildAdventureGuize and opened through PopUI
			// on the application object.
			UIWildAdventureRuleController rules = Prefabs.Make<UIWildAdventureRuleController>("UIWildAdventureGuize");
			AssetBundle.RegisterAsset("UIWildAdventureGuize", rules.gameObject);
			On<PopUIAction>(appObject, "Game.PopUI");
			RecordingAction switches = OnApplication<RecordingAction>("Game.SwitchScene");
			// The adventure screen sits under the UI attach root, disabled so Unity doesn't call
			// its Start or Update.
			UIWildAdventureController screen = Prefabs.Child(UIManager.Instance.uiMainAttach.gameObject, "UIWildAdventureScene").AddComponent<UIWildAdventureController>();
			screen.enabled = false;

			Click(Prefabs.Child(screen.gameObject, "rule").AddComponent<OpenWildAdventureRuleDelegate>());
			Engine.RunFrames(1);
			Assert.Equal("Walk\nui.explore.rule2\nui.explore.rule3\nui.explore.rule4\nui.explore.rule5\nRest\n", TopUI().GetComponent<UIWildAdventureRuleController>().content.text);
			WildAdventureBackHomeDelegate back = Prefabs.Child(screen.gameObject, "back").AddComponent<WildAdventureBackHomeDelegate>();
			back.uiWildAdventureCtrl = screen;
			Click(back);
			// The back button requests Home at once, before any frame runs.
			Assert.Equal("Home", Assert.Single(switches.got)["sceneName"]);
			Engine.RunFrames(1);

			// Unity's == reports a destroyed object as null, so this checks that the screen was
			// closed.
			Assert.True(screen == null);
		}

		// The underground info panel and the sky land.

		/// <summary>
		/// The home's underground with a layer object per dungeon (its monster in slot 1), laid out
		/// by HomeController.adjustDungeon; and the Home bundle's info panel with its hero slots,
		/// monster slot and the up and down buttons, opened for the dungeon the game stored.
		/// </summary>
		private UIUndergroundInfoController OpenUnderground(params DDungeon[] dungeons)
		{
			// Two dungeon rows, each with m-1, attribute 2, three times starting at 10 and one
			// attack entry.
			foreach (string id in new[] { "dungeon-1", "dungeon-2" })
				Row(id, new IDungeon { Id = id, Attribute = 2, MonsterList = new[] { "m-1" }, Time = new long[] { 10, 20, 30 }, AttackList = new[] { 5 } });
			(app.Variables["DungeonList"], app.Variables["idx"]) = (dungeons.ToList(), 0);
			// A Home controller with two layer objects under undergroundRoot, each holding a
			// monster in slot 1, laid out from DungeonList by adjustDungeon.
			HomeController homeCtrl = Prefabs.Make<HomeController>("Home");
			for (int layer = 1; layer <= 2; layer++)
			{
				DungeonController dungeon = Child(homeCtrl.undergroundRoot, layer.ToString(), typeof(DungeonController)).GetComponent<DungeonController>();
				dungeon.monsterRoot = Child(dungeon.transform, "monsters").transform;
				Child(dungeon.monsterRoot, "1", typeof(HomeMonsterController));
			}
			app.Variables["HomeRoot"] = homeCtrl.gameObject;
			homeCtrl.adjustDungeon();

			UIUndergroundInfoController panel = Prefabs.Make<UIUndergroundInfoController>("UIUndergroundInfo");
			panel.shangzhen.AddComponent<UIButton>();
			// Three time labels, five shadows and the dps label for the panel to fill.
			panel.time = Enumerable.Range(0, 3).Select(i => Child(panel.transform, "time" + i, typeof(UILabel)).GetComponent<UILabel>()).ToArray();
			panel.shadow = Enumerable.Range(1, 5).Select(i => Child(panel.transform, "shadow" + i)).ToArray();
			Child(panel.dpsRoot, "shuzi1", typeof(UILabel));
			// Five hero slots, each with its job and element badges, and the monster slot.
			foreach (var (root, path, widget) in new[] { (panel.iconRoot, "", typeof(Animator)), (panel.iconRoot, "/guang1", null), (panel.iconRoot, "/anchor", null), (panel.iconRoot, "/quxiao", null), (panel.iconRoot, "/zhiyedi/?", null),
				(panel.iconRoot, "/zhiyedi/zhiye", typeof(UISprite)), (panel.iconRoot, "/shuxingdi/shuxing", typeof(UISprite)), (panel.iconRoot, "/shuxingdi/Label", typeof(UILabel)), (panel.matchingRoot, "/lian", typeof(UISprite)) })
				for (int i = 1; i <= 5; i++)
					Child(root, (root == panel.matchingRoot ? "di" : "") + i + path, widget);
			// Monster slot 1's children, which the panel reaches by path.
			foreach (string part in new[] { "zhegai/1", "zhegai/2", "zhegai/3", "shunsha", "shijiandi", "Progress Bar", "anchor1", "anchor2", "anchor3", "anchor4" })
				Child(panel.mIconRoot, "1/" + part);
			Child(panel.mIconRoot, "1/gongji", typeof(UIButton));
			Child(panel.mIconRoot, "1/mingzidi1/mingzi", typeof(UILabel));
			panel.monsterRoot = Prefabs.Make<UIDungeonMonsterController>("UIDungeonMonster").gameObject;
			// Up and down buttons, each pointing back at the panel.
			Child(panel.transform, "up").AddComponent<UpundergroundinfoDelegate>().rootctrl = panel.gameObject;
			Child(panel.transform, "down").AddComponent<DownundergroundinfoDelegate>().rootctrl = panel.gameObject;
			AssetBundle.RegisterAsset("UIUndergroundInfo", panel.gameObject);
			// current_dungeon_id names the first dungeon passed in before the panel is pushed.
			app.Variables["current_dungeon_id"] = dungeons[0].Id_I;
			return UIManager.pushUI("Home", "UIUndergroundInfo", homeCtrl.underTable[1]).GetComponent<UIUndergroundInfoController>();
		}

		/// <summary>
		/// Builds a dungeon with the given layer and challenge state, state 4 and no heroes. Its
		/// ids follow the layer, so layer 2 is d-2 of dungeon-2.
		/// </summary>
		private static DDungeon Dungeon(int layer, int challenge) => new DDungeon { Id_I = "d-" + layer, RefId = "dungeon-" + layer, Layer = layer, State = 4, ChallenageState = challenge, Mark = 1, Heros = new List<DDungeonHero>(), TotalCollect = new Dictionary<string, long>() };

		[Fact]
		public void UndergroundPanelStepsDownToTheNextOpenLayerAndBackUp()
		{
			UIUndergroundInfoController panel = OpenUnderground(Dungeon(1, 1), Dungeon(2, 1));
			// On the first layer the label above is empty and the label below reads 2.
			Assert.Equal(("d-1", "", "2"), (panel.data.Id_I, panel.upL.text, panel.downL.text));

			Click(panel.transform.Find("down").GetComponent<DownundergroundinfoDelegate>());

			// After stepping down, the panel data, its rootLayer and current_dungeon_id all move
			// to d-2. The layer name is dungeon-2's string B2, and the labels read 1 above and
			// nothing below.
			Assert.Equal(("d-2", 2, "d-2", "B2", "1", ""), (panel.data.Id_I, panel.rootLayer, app.Variables["current_dungeon_id"], panel.dungeonLayer.text, panel.upL.text, panel.downL.text));
			// Expected: attribute 2's icon, zero dps and gold, and the first time label as 10
			// followed by the untranslated ui.common.time.
			Assert.Equal(("ui-icon-buff-2", "0", "0", "10ui.common.time"), (panel.attribute.spriteName, panel.dpsRoot.Find("shuzi1").GetComponent<UILabel>().text, panel.jinbi.text, panel.time[0].text));
			// No heroes: every slot shows its shadow, and the attack waits for five.
			Assert.All(panel.shadow, s => Assert.True(s.activeSelf));
			Transform monster = panel.mIconRoot.Find("1");
			// The monster slot shows m-1's name, holds a monster view at anchor1/avator, and its
			// attack button starts disabled.
			Assert.Equal(("Slime", true, false), (monster.Find("mingzidi1/mingzi").GetComponent<UILabel>().text, monster.Find("anchor1/avator").GetComponent<UIDungeonMonsterController>() != null, monster.Find("gongji").GetComponent<UIButton>().isEnabled));
			Click(panel.transform.Find("up").GetComponent<UpundergroundinfoDelegate>());
			// Up returns the panel to d-1 and layer 1.
			Assert.Equal(("d-1", 1, "", "2"), (panel.data.Id_I, panel.rootLayer, panel.upL.text, panel.downL.text));
		}

		/// <summary>
		/// Up from layer 1, down with one dungeon, and down onto an unopened layer each leave the
		/// panel on d-1. Each button is clicked twice so that a repeat can't move it either.
		/// </summary>
		[Theory]
		[InlineData("up", true)]
		[InlineData("down", false)]
		[InlineData("down", true)]
		public void UndergroundPanelStaysAboveTheFirstLayerAndOffMissingOrUnopenedLayers(string button, bool second)
		{
			UIUndergroundInfoController panel = second ? OpenUnderground(Dungeon(1, 1), Dungeon(2, ChallenageState.UNOPEN)) : OpenUnderground(Dungeon(1, 1));

			panel.transform.Find(button).SendMessage("OnClick");
			panel.transform.Find(button).SendMessage("OnClick");

			Assert.Equal(("d-1", 1, "d-1"), (panel.data.Id_I, panel.rootLayer, app.Variables["current_dungeon_id"]));
		}

		[Fact]
		public void SkyLevelIconShowsItsMonsterAndATapOpensTheDetailWhoseChallengeGoesToThePreparation()
		{
			// Adds the level row sky-2 with m-1, plus exp rows: 100 for level 1 and 300 for level
			// 2.
			Row("sky-2", new ISkyland { Id = "sky-2", Idx = 2, MonsterId = "m-1" });
			foreach (var (lv, exp) in new[] { ("1", 100L), ("2", 300L) })
				Row(lv, new ISkyExp { Id = lv, Exp2 = exp });
			UIMonsterController monsterPrefab = Prefabs.Make<UIMonsterController>("UIMonster");
			UISkyDetailController detail = Prefabs.Make<UISkyDetailController>("UISkyDetail");
			detail.monsterPrefab = monsterPrefab.gameObject;
			(detail.toggles, detail.clearFlags, detail.skillSprites) = (Enumerable.Range(1, 3).Select(i => Child(detail.transform, "toggle" + i, typeof(UIButton))).ToArray(), new GameObject[0], new UISprite[0]);
			foreach (GameObject toggle in detail.toggles)
				toggle.AddComponent<UIToggle>();
			// The challenge button points back at the detail screen.
			Child(detail.transform, "challenge").AddComponent<ToCombatPrepareDelegate>().uiRootCtrl = detail;
			AssetBundle.RegisterAsset("UISkyDetail", detail.gameObject);
			On<PopUIAction>(appObject, "Game.PopUI");
			SkyLevelItemController prefab = Prefabs.Make<SkyLevelItemController>("SkyLevelItem");
			prefab.monsterPrefab = monsterPrefab.gameObject;
			// The icon under test is an instance of the prefab, not the prefab itself.
			SkyLevelItemController icon = Object.Instantiate(prefab.gameObject).GetComponent<SkyLevelItemController>();
			// A level 2 entry with 150 exp at difficulty 1.
			DSkyland level = new DSkyland { RefId = "sky-2", Level = 2, Exp = 150, Difficulty = 1, Mark = 1 };

			// Fills the icon for the level under the application object; its monster is expected
			// to play idle.
			icon.initLevelItem(level, appObject.transform);
			Assert.Equal("idle", icon.monsterAnchor.Find("m-1").GetComponent<UIMonsterController>().baseAnimation);
			// As the sky land's Update does for a tap on a "level" collider.
			icon.onClick();
			Engine.RunFrames(1);
			UISkyDetailController shown = TopUI().GetComponent<UISkyDetailController>();
			// The expected 0.25 equals (150 - 100) / (300 - 100) from the two ISkyExp rows, and
			// the challenge count 2 is SkyChallengeTimes.
			Assert.Equal((level, "Slime", "2", "2", 0.25f), (shown.skylandData, shown.monsterName.text, shown.monsterLevel.text, shown.ownChallengeTimes.text, shown.expBar.value));
			// Only the first two difficulty toggles are enabled for this level.
			Assert.Equal(new[] { true, true, false }, shown.toggles.Select(t => t.GetComponent<UIButton>().isEnabled));
			// With the second toggle selected, the challenge is expected to store difficulty 2 and
			// the level, then open UICombatPrepare.
			shown.toggles[1].GetComponent<UIToggle>().value = true;
			shown.transform.Find("challenge").SendMessage("OnClick");

			Assert.Equal((2, level, "UICombatPrepare"), (app.Variables["skyLevel_difficulty"], app.Variables["current_level"], TopUI().name));
		}
	}
}
