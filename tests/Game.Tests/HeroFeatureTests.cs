/*
 * Checks the home city's hero features end to end: rebirth, smelting heroes and chips, tavern
 * summon and time recruit, the preview lists, giving and replacing equipment, and placing heroes
 * in buildings and viewing them there. The constructor fills one spec table and the player's
 * variables, and the hero, bag and chip lists it installs are the same objects the game code reads
 * and changes, so each test adds its heroes to them and asserts on them afterwards. Helper methods
 * build a screen, register it as an asset and open it through its button or UIManager.pushUI.
 * Requests get their canned replies from StartServer, and RunUntil or Engine.RunFrames lets the
 * reply and the frame work finish before the assertions run.
 */
using System.Collections.Generic;
using System.Reflection;
using com.message.thrift.city;
using com.model.bean.game.spec;
using com.model.thrift.game;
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
	/// Hero features of the home city, against the game server stand-in with each
	/// test's own data: rebirth of a hero (bag button, choice, MHeroOperation HERO_REBRITH, reset);
	/// smelting heroes and chips (the smelt list's choice, auto choice, the souls shown); summon and
	/// recruit (MHotelOperation, MTimeRecruitOperation, the preview lists); giving equipment (the
	/// quality filters) and placing a hero in a building (ConfirmAddHeroAction, the building's beds).
	/// </summary>
	public class HeroFeatureTests : GameTestBase
	{
		/// <summary>
		/// Spec rows by table name, then by id. The same dictionary object goes into app.Config at
		/// construction, so rows that Row adds later, including those added inside a test, are
		/// still seen by the game.
		/// </summary>
		private readonly Dictionary<string, Dictionary<string, object>> spec = new Dictionary<string, Dictionary<string, object>>();
		/// <summary>
		/// The Home root object. It carries the test-wired actions (PopUI, ConfirmAddHero), and the
		/// city's HomeController is added to it.
		/// </summary>
		private readonly GameObject home;
		private readonly UIMainController main;
		/// <summary>
		/// Records every COMMON_ERROR event, and the tests read errors.got[i]["message"] to learn
		/// which rule refused an action.
		/// </summary>
		private readonly RecordingAction errors;
		/// <summary>
		/// Placed heroes ("HeroList"). The building test expects a hero to move from bag to here
		/// once the server confirms.
		/// </summary>
		private readonly List<DHero> heroes = new List<DHero>();
		/// <summary>
		/// Unplaced heroes ("HeroBagList"), the source of both rebirth and smelt choices.
		/// </summary>
		private readonly List<DHero> bag = new List<DHero>();
		/// <summary>
		/// Owned chips ("HeroChipList"). Their order sets the smelt list's chip item names "0", "1"
		/// and so on.
		/// </summary>
		private readonly List<DChip> chips = new List<DChip>();

		public HeroFeatureTests()
		{
			// The Global and Home bundles must be loaded before any screen is registered or pushed
			// from them.
			LoadBundles("Global", "Home");
			// Stored by reference, so rows written after this line are still visible through
			// app.Config.
			app.Config["spec"] = spec;
			// Only these strings are given text. Tests compare shown labels against them, for
			// example "Chosen {0}" becoming "Chosen 2".
			Strings("{\"ui.hero.name.hero-3\": \"Sage\", \"ui.fusion.fusionnum\": \"Chosen {0}\", \"ui.confirm.name.summonOneHero\": \"Summon one?\", \"ui.building.isMove\": \"Move here?\"}");
			// Shared empty array for the hero rows' list fields, so none of them is null.
			string[] none = new string[0];
			// Quality 2, 1 and 3; ten chips make a hero; smelting gives 50, 100 and 300 souls.
			foreach (var (id, quality, souls) in new[] { ("hero-1", 2, 50), ("hero-2", 1, 100), ("hero-3", 3, 300) })
			{
				// Each hero row has four-element battle arrays and two-element element and extend
				// arrays, and "null" is written literally for its skills and gift.
				Row(id, new IHero { Id = id, Job = 1, Quality = quality, Star = 1, NeedNum = 10, PassiveSkill = "null", ActiveSkill = "null", Gift = "null", BattleProperty = new float[4], BattleIncrease = new float[4], BattleIncreaseby10 = new float[4], Fetters = none, Face = none, Equip = none, CycleSkill = none, ElementProperty = new int[2], ExtendProperty = new float[2] });
				// Smelt rows share their id with the hero row. The souls are per whole hero, so a
				// chip gives a tenth of its hero's souls.
				Row(id, new ISmeltHero { Id = id, Num = souls });
			}
			// The rebirth cost is looked up by the hero's quality, so only quality-3 heroes
			// (hero-3) cost 30 diamonds. Rebirth tests therefore always use hero-3.
			Row("3", new IRebirthHeroDiamond { Id = "3", Num = 30 });
			Row("star-1-0", new IHeroStarUp { Id = "star-1-0" });
			// HomeRoot must be a real child of the app object, because scene actions are placed on
			// it.
			home = Prefabs.Child(appObject, "Home");
			// The player's data as the login leaves it, in the Home scene.
			foreach (var (key, value) in new (string, object)[] { ("DPlayerProfile", new DPlayerProfile { Id_I = "p-1", Mark = 1, Level_K = 6, CurRes = new List<long> { 1000, 50 } }),
				("DBag", new DBag { Id_I = "bag-1", Mark = 1, NewHero = 3 }), ("DCity", new DCity { Id_I = "city-1", Mark = 1 }), ("DKingdom", new DKingdom { Id_I = "k-1", Mark = 1 }),
				("HeroList", heroes), ("HeroBagList", bag), ("HeroChipList", chips), ("DungeonList", new List<DDungeon>()), ("isFriendHome", false), ("current_scene", "Home"), ("HomeRoot", home) })
				app.Variables[key] = value;
			// Registered after the variables are set, so errors raised by later setup steps are
			// recorded too.
			errors = OnApplication<RecordingAction>(FrameworkEventType.COMMON_ERROR);

			// The main screen as createMainUI registers it; its own frames are not under test.
			main = Prefabs.Make<UIMainController>("MainUI");
			// Assigns the private static singleton by reflection, so code that looks up the main
			// controller finds this test's instance, which the move test then hides and expects
			// shown again.
			typeof(UIMainController).GetField("_instance", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, main);
			// The avatar prefab registered as "RA" has a child named "A-MO-1" in its object table.
			// Hero models are built from it.
			RoleAvatorController avatar = Prefabs.Make<RoleAvatorController>("RA");
			avatar.gameObjectParam = new GameObjectCollection();
			avatar.gameObjectParam.param.Add(new GameObjectCollectionItem { key = "A-MO-1", obj = Prefabs.Child(avatar.gameObject, "A-MO-1") });
			AssetBundle.RegisterAsset("RA", avatar.gameObject);
			AssetBundle.RegisterAsset("UIRoleRoot", Prefabs.Make<UIHeroController>("UIRoleRoot").gameObject);
			// The shared confirm dialog. Tests read its Text and call onConfirm directly instead
			// of tapping its buttons.
			GameObject dialog = Prefabs.Make("CommonConfirm");
			dialog.AddComponent<ConfirmDialogue>().textLabel = Prefabs.Child(dialog, "Text").AddComponent<UILabel>();
			AssetBundle.RegisterAsset("CommonConfirm", dialog);
		}

		/// <summary>
		/// Files a row under its runtime type name, for example IHero rows under "IHero". A second
		/// row with the same table and id replaces the first.
		/// </summary>
		private void Row(string id, object row)
		{
			string table = row.GetType().Name;
			if (!spec.ContainsKey(table))
				spec[table] = new Dictionary<string, object>();
			spec[table][id] = row;
		}

		/// <summary>
		/// Builds a level-N, one-star, unplaced hero (empty HomeId, four zero battle buffs), adds
		/// it to the given list and returns it, so callers choose between bag and heroes.
		/// </summary>
		private static DHero Hero(string id, string refId, int level, List<DHero> list)
		{
			DHero hero = new DHero { Id_I = id, RefId = refId, Level = level, Star = 1, Mark = 1, HomeId = "", BattleBuff = new List<double> { 0, 0, 0, 0 } };
			list.Add(hero);
			return hero;
		}

		private DPlayerProfile Profile => (DPlayerProfile)app.Variables["DPlayerProfile"];
		/// <summary>
		/// Turns single quotes into double quotes so reply JSON can be written inside C# literals.
		/// For the same reason no reply text can contain an apostrophe.
		/// </summary>
		private static string J(string json) => json.Replace('\'', '"');
		/// <summary>
		/// Returns the first received message of type T, or null when none of that type was sent.
		/// The time-recruit test relies on the null.
		/// </summary>
		private T Sent<T>() where T : class => server.Received.Find(m => m is T) as T;
		/// <summary>
		/// Calls OnClick on the button's game object, the way a tap would reach each of its
		/// delegates.
		/// </summary>
		private static void Click(Component button) => button.SendMessage("OnClick");
		/// <summary>
		/// The component on whichever screen UIManager shows on top.
		/// </summary>
		private static T Top<T>() where T : Component => UIManager.Instance.getCurUI().GetComponent<T>();

		/// <summary>Puts the action on a processor of the target, fired by fireKey, as a scene wires it.</summary>
		private static T On<T>(GameObject target, string fireKey) where T : AbstractAction
		{
			// Each call adds another processor holding exactly one action, so wiring a key twice
			// on one object gives it two processors.
			ActionProcessor processor = target.AddComponent<ActionProcessor>();
			T action = new GameObject(fireKey).AddComponent<T>();
			action.fireKey = fireKey;
			action.actionType = ActionType.AT_REPEAT;
			processor.actionList = new ActionCollection();
			processor.actionList.Param.Add(new ActionCollectionItem { Action = action });
			return action;
		}

		/// <summary>
		/// Reads an award cell named by its index and returns its sprite name, a space and its
		/// count text, for example "zuanshi X30".
		/// </summary>
		private static string Cell(Transform grid, string name)
		{
			UIAwardItemController cell = grid.Find(name).GetComponent<UIAwardItemController>();
			return cell.resIconSprite.spriteName + " " + cell.resItemNum.text;
		}

		// Rebirth.

		/// <summary>
		/// The "UIRebirthHero" screen of the Global bundle: the rebirth half (choose, rebirth and
		/// reset buttons, model anchor, the two material grids) and the smelt half (four slots, each
		/// with its open and cancel buttons, and the two auto buttons).
		/// </summary>
		private UIRebrithHeroController OpenRebirth()
		{
			// The controller's prefab fields (model, award cell and effect) are filled before
			// registration, because pushing the screen instantiates from this object.
			UIRebrithHeroController screen = Prefabs.Make<UIRebrithHeroController>("UIRebirthHero");
			screen.avatorPrefab = Prefabs.Make<UIHeroController>("UIHero").gameObject;
			UIAwardItemController cell = Prefabs.Make<UIAwardItemController>("UIAwardItem");
			cell.textureNames = new StringCollection();
			// The award cell maps the "diamond" resource to the sprite name "zuanshi", and the
			// Cell comparisons expect that name.
			cell.textureNames.param.Add(new StringCollectionItem { key = "diamond", value = "zuanshi" });
			screen.itemPrefab = cell.gameObject;
			screen.rebirthEffect = Prefabs.Make("rebirthEffect");
			// Four smelt slots, matching at most four chosen kinds. Each slot's open and cancel
			// delegates point back at that slot.
			for (int i = 0; i < 4; i++)
			{
				UIHeroSmeltItemController slot = Prefabs.Make<UIHeroSmeltItemController>("slot" + i);
				slot.transform.SetParent(screen.transform, false);
				Prefabs.Child(slot.gameObject, "open").AddComponent<OpenHeroSmeltListDelegate>().rootCtrl = slot;
				Prefabs.Child(slot.gameObject, "cancel").AddComponent<CancelSmeltHeroListDelegate>().rootCtrl = slot;
				screen.itemList.Add(slot);
			}
			Prefabs.Child(screen.gameObject, "choose").AddComponent<OpenRebirthHeroListDelegate>();
			Prefabs.Child(screen.gameObject, "rebirth").AddComponent<RebrithHeroDelegate>().root = screen.gameObject;
			screen.back.gameObject.AddComponent<UIBackRebirthDelegate>().rootCtrl = screen;
			Prefabs.Child(screen.gameObject, "autoHero").AddComponent<AutoSmeltHeroDelegate>().rootCtrl = screen;
			Prefabs.Child(screen.gameObject, "autoChip").AddComponent<AutoSmeltHeroChipDelegate>().rootCtrl = screen;
			AssetBundle.RegisterAsset("UIRebirthHero", screen.gameObject);
			// The rebirth screen's hero list is built from the screen's model prefab.
			ShipHeroList(screen.avatorPrefab as GameObject);
			// The bag button opens the screen by firing Game.PopUI, and this action on the Home
			// root handles it.
			On<PopUIAction>(home, "Game.PopUI");

			PopUIHeroBagDelegate button = new GameObject("rebirthButton").AddComponent<PopUIHeroBagDelegate>();
			button.uiName = "UIRebirthHero";
			button.bundleName = "Global";
			// The click goes through the level check, so it can leave no screen on top. The null
			// return covers that case.
			Click(button);
			GameObject top = UIManager.Instance.getCurUI();
			return top == null ? null : top.GetComponent<UIRebrithHeroController>();
		}

		/// <summary>The choice the hero list's button (UIHeroCommonListDelegate) leaves before it closes the list.</summary>
		private void ChooseInList(UIRebrithHeroController screen, DHero hero)
		{
			// Opens the hero list, and one frame lets it appear before the test acts as the list
			// would.
			Click(screen.transform.Find("choose"));
			Engine.RunFrames(1);
			// Writes the chosen hero where the list leaves it, then pops the list so the rebirth
			// screen takes up the choice as it comes back to the top.
			app.Variables["reBirthHero"] = hero;
			UIManager.Instance.popUI(1);
		}

		[Fact]
		public void RebirthSendsTheChosenHeroAndShowsWhatCameBackAndTheRebornHero()
		{
			// The rebirth reply returns hero h-7 with Mark 2 and level 1, diamonds lowered to 20,
			// and one prop.
			StartServer(("MHeroOperation_10.json", J("{'ResHero': {'Id_I': 'h-7', 'RefId': 'hero-3', 'Mark': 2, 'Level': 1, 'Star': 1, 'HomeId': ''}, 'ResPlayerProfile': {'Id_I': 'p-1', 'Mark': 2, 'Level_K': 6, 'CurRes': [1000, 20]}, 'ResPropList': [{'Id_I': 'pr-1', 'RefId': 'prop-1', 'PropNum': 3, 'Mark': 1}]}")));
			DHero hero = Hero("h-7", "hero-3", 12, bag);
			hero.Materials = new Dictionary<string, long> { { "r1", 30 } };
			UIRebrithHeroController screen = OpenRebirth();
			// Opening the screen is expected to store 2 under "ui-rebirth".
			Assert.Equal(2, PlayerPrefs.GetInt("ui-rebirth"));
			// The reset button stays hidden until a hero is chosen.
			Assert.False(screen.back.gameObject.activeSelf);

			// Choosing is expected to set the list's click type to "RebirthHeroList" and store 3
			// under "ui-hero-mark".
			ChooseInList(screen, hero);
			Assert.Equal("RebirthHeroList", app.Variables["heroList_click_type"]);
			Assert.Equal(3, PlayerPrefs.GetInt("ui-hero-mark"));
			Assert.Same(hero, screen.heroData);
			Assert.True(screen.back.gameObject.activeSelf);
			Assert.NotNull(screen.avatorAnchor.Find("hero"));
			// Before rebirth the cost grid shows 30 diamonds, which is the quality-3 row's Num.
			Assert.Equal("zuanshi X30", Cell(screen.girdTrans, "0"));

			Click(screen.transform.Find("rebirth"));
			// The reply replaces the screen's hero object, so the loop ends only when the reborn
			// hero is in place.
			RunUntil(() => screen.heroData != hero);

			MHeroOperation sent = Sent<MHeroOperation>();
			Assert.Equal((MHeroOperationConstants.HERO_REBRITH, "h-7", "bag-1"), (sent.OpType, sent.HeroId, sent.BagId));
			// The reply's hero takes the old one's place in the bag instead of being added, so the
			// bag still holds exactly one hero.
			DHero reborn = Assert.Single(bag);
			Assert.Equal((2L, 1), (reborn.Mark, reborn.Level));
			Assert.Same(reborn, screen.heroData);
			// The profile is replaced from the reply: CurRes[1] goes from 1000 to 20.
			Assert.Equal(20, Profile.CurRes[1]);
			Assert.Equal("prop-1", Assert.Single((List<DProp>)app.Variables["PropList"]).RefId);
			// What the hero had been given came back; the reborn hero holds nothing.
			Assert.Equal("zuanshi X30", Cell(screen.backGirdTrans, "0"));
			Assert.Equal(0, screen.girdTrans.childCount);
			// A single rebirth effect is placed under the rebirth effect root.
			Assert.Equal(1, UIManager.Instance.uiPsRootRebirthHero.childCount);

			// Reset clears the hero, hides itself, and empties both grids, the effect root and the
			// model anchor.
			Click(screen.back);
			Engine.RunFrames(1);
			Assert.Null(screen.heroData);
			Assert.False(screen.back.gameObject.activeSelf);
			Assert.Equal((0, 0, 0), (screen.backGirdTrans.childCount, screen.girdTrans.childCount, UIManager.Instance.uiPsRootRebirthHero.childCount));
			Assert.Null(screen.avatorAnchor.Find("hero"));
		}

		[Fact]
		public void RebirthScreenOpensOnlyAboveLevelFiveAndItsHeroListOnlyAtHome()
		{
			// Level 5 is refused, so the screen needs a level of at least 6.
			Profile.Level_K = 5;
			Assert.Null(OpenRebirth());
			Assert.Equal("ui.rebirth.overlv5", Assert.Single(errors.got)["message"]);
			// Because the screen never opened, the "ui-rebirth" key is never written.
			Assert.False(PlayerPrefs.HasKey("ui-rebirth"));

			// The recorder stands in for the real PopUI action, so the test can see that no list
			// was asked for.
			RecordingAction popups = On<RecordingAction>(home, "Game.PopUI");
			// Outside "Home" the choose button does nothing: it neither pops nor sets the click
			// type.
			app.Variables["current_scene"] = "World";
			Click(new GameObject("choose").AddComponent<OpenRebirthHeroListDelegate>());
			Engine.RunFrames(1);
			Assert.Empty(popups.got);
			Assert.False(app.Variables.ContainsKey("heroList_click_type"));
		}

		[Theory]
		[InlineData(false, 50, "ui.rebirth.nohero")]
		[InlineData(true, 29, "ui.confirm.error.diamondNotEnough")]
		[InlineData(true, 30, null)]
		public void RebirthNeedsAChosenHeroAndTheDiamondsItsQualityCosts(bool chosen, long diamonds, string error)
		{
			// The empty reply only acknowledges. These cases check which rule stops the request
			// before it is sent.
			StartServer(("MHeroOperation_10.json", "{}"));
			// CurRes[1] holds the diamonds. The quality-3 cost is 30, so 29 is refused and 30
			// passes.
			Profile.CurRes[1] = diamonds;
			UIRebrithHeroController screen = OpenRebirth();
			// Without a choice, the no-hero error comes first, even though 50 diamonds would be
			// enough.
			if (chosen)
				ChooseInList(screen, Hero("h-7", "hero-3", 12, bag));

			Click(screen.transform.Find("rebirth"));

			// Only the first error counts. Null means none was raised.
			Assert.Equal(error, errors.got.Count == 0 ? null : errors.got[0]["message"]);
			// Only a request that went out waits for its reply.
			Assert.Equal(error == null, UIManager.waiting.isShow);
			// Waits for the post so the request is known to have left before the test ends.
			if (error == null)
				RunUntil(() => server.Posts == 1);
		}

		// Smelt heroes and chips.

		/// <summary>
		/// The "UIHeroSmeltList" screen of the Global bundle with its confirm button, its chip item
		/// (add one, remove one, add all) and its hero item (choose), each hero item with its avatar,
		/// stars, digits and mark toggle.
		/// </summary>
		private void ShipSmeltList()
		{
			// Each chip item's add, remove and max delegates point at that item.
			UIHeroChipListItemController chip = Prefabs.Make<UIHeroChipListItemController>("UIHeroChipItem");
			Prefabs.Child(chip.gameObject, "add").AddComponent<SelectSmeltHeroChipDelegate>().rootCtrl = chip;
			Prefabs.Child(chip.gameObject, "remove").AddComponent<CancelSmeltHeroChipDelegate>().rootCtrl = chip;
			Prefabs.Child(chip.gameObject, "max").AddComponent<SelectMaxSmeltHeroChipDelegate>().rootCtrl = chip;
			UIHeroListItemWithSmeltController item = Prefabs.Make<UIHeroListItemWithSmeltController>("UIHeroSmeltItem");
			item.roleRoot = Prefabs.Make<UIHeroController>("UIHero").gameObject;
			// The mark toggle shows whether a hero item is chosen. The smelt-list test reads it
			// and also sets it.
			item.markObj.AddComponent<UIToggle>();
			for (int i = 0; i < item.battlePropretyLabels.Length; i++)
				item.battlePropretyLabels[i] = Prefabs.Child(item.gameObject, "prop" + i).AddComponent<UILabel>();
			// Star children "xing-1" to "xing-5" give the item's star display its five slots.
			for (int i = 1; i <= 5; i++)
				Prefabs.Child(item.starRoot.gameObject, "xing-" + i);
			Prefabs.Child(item.battleFight.gameObject, "1").AddComponent<UISprite>();
			Prefabs.Child(item.gameObject, "choose").AddComponent<SelectSmeltHeroDelegate>().rootCtrl = item;
			// The list's prefabs and confirm button are wired before registration, because opening
			// a slot pushes "UIHeroSmeltList".
			UISmeltHeroListController list = Prefabs.Make<UISmeltHeroListController>("UIHeroSmeltList");
			list.heroChipItemPrefab = chip.gameObject;
			list.heroItemPrefab = item.gameObject;
			Prefabs.Child(list.gameObject, "confirm").AddComponent<ConfirmSelectSmeltHeroListDelegate>().rootCtrl = list;
			AssetBundle.RegisterAsset("UIHeroSmeltList", list.gameObject);
		}

		/// <summary>
		/// Chip items are named by their index in the chip list, which is why the tests find items
		/// with FindIndex.
		/// </summary>
		private static UIHeroChipListItemController Chip(UISmeltHeroListController list, int i) => list.heroChipGird.Find(i.ToString()).GetComponent<UIHeroChipListItemController>();

		[Fact]
		public void ChipsChosenInTheSmeltListFillTheSlotsWithTheSoulsTheyGive()
		{
			// c-2 (hero-2, six chips) becomes item 0 and c-1 (hero-1, two chips) becomes item 1.
			chips.Add(new DChip { Id_I = "c-2", RefId = "hero-2", ChipNum = 6, Mark = 1 });
			chips.Add(new DChip { Id_I = "c-1", RefId = "hero-1", ChipNum = 2, Mark = 1 });
			ShipSmeltList();
			UIRebrithHeroController screen = OpenRebirth();

			Click(screen.itemList[0].transform.Find("open"));
			Engine.RunFrames(1);
			UISmeltHeroListController list = Top<UISmeltHeroListController>();
			// The list opens on the hero tab.
			Assert.True(list.heroToggle.value);
			Assert.Equal(("6", "0"), (Chip(list, 0).chipNum.text, Chip(list, 0).seletChipNum.text));
			// Max picks all of c-1's two chips. c-2 gets three adds and one remove, so it ends at
			// 2.
			Click(Chip(list, 1).transform.Find("max"));
			for (int i = 0; i < 3; i++)
				Click(Chip(list, 0).transform.Find("add"));
			Click(Chip(list, 0).transform.Find("remove"));
			Assert.Equal(("2", "2"), (Chip(list, 0).seletChipNum.text, Chip(list, 1).seletChipNum.text));
			// Two kinds are chosen, so the label reads "Chosen 2".
			Assert.Equal("Chosen 2", list.selectState.text);

			Click(list.transform.Find("confirm"));
			// Confirm writes entries of the form "c-<refId>X<count>", with hero-1 before hero-2 in
			// this case, and closes the list.
			Assert.Equal(new List<string> { "c-hero-1X2", "c-hero-2X2" }, app.Variables["smeltHeroList"]);
			Assert.Same(screen.gameObject, UIManager.Instance.getCurUI());
			// Ten chips make a hero: two of hero-1 (50 souls a hero) give 10, two of hero-2 (100) give 20.
			Assert.Equal("30", screen.heroSoulNum.text);
			UIHeroSmeltItemController slot = screen.itemList[0];
			Assert.True(slot.heroChipItem.activeSelf && slot.isChip);
			// Slot 0 shows the quality-2 kind hero-1 with the frame "pinzhik2".
			Assert.Equal(("hero-1", "pinzhik2"), (slot.refId, slot.qualityFrame.spriteName));
			// With only two kinds chosen, the third slot shows its empty state.
			Assert.True(screen.itemList[2].resItem.activeSelf);

			// Cancelling slot 0 removes hero-1's 10 souls, which leaves 20, and the slot goes back
			// to empty.
			Click(slot.transform.Find("cancel"));
			Assert.Equal("20", screen.heroSoulNum.text);
			Assert.Equal(new List<string> { "c-hero-2X2" }, screen.smeltHeroList);
			Assert.True(slot.resItem.activeSelf);
		}

		[Fact]
		public void SmeltListTakesUpTheEarlierChoiceAndChoosesAtMostFourHeroesAndChipKinds()
		{
			// Each hero kind gets one bag hero and five chips.
			foreach (string refId in new[] { "hero-1", "hero-2", "hero-3" })
			{
				Hero("h-" + refId, refId, 1, bag);
				chips.Add(new DChip { Id_I = "c-" + refId, RefId = refId, ChipNum = 5, Mark = 1 });
			}
			// A second hero-2 hero, of the same kind as an earlier choice.
			Hero("h-x", "hero-2", 1, bag);
			LuaUtil.updateSortTable();
			ShipSmeltList();
			UIRebrithHeroController screen = OpenRebirth();
			// The earlier choice is set after the screen opens and before the list is. It already
			// fills all four kinds: two heroes and two chip kinds.
			app.Variables["smeltHeroList"] = new List<string> { "hero-1X1", "hero-2X1", "c-hero-1X1", "c-hero-2X3" };

			Click(screen.itemList[0].transform.Find("open"));
			Engine.RunFrames(1);
			UISmeltHeroListController list = Top<UISmeltHeroListController>();
			Dictionary<string, UIHeroListItemWithSmeltController> items = new Dictionary<string, UIHeroListItemWithSmeltController>();
			foreach (UIHeroListItemWithSmeltController item in list.heroGird.GetComponentsInChildren<UIHeroListItemWithSmeltController>())
				items[item.heroData.Id_I] = item;
			UIToggle Mark(string id) => items[id].markObj.GetComponent<UIToggle>();
			// Four bag heroes are listed. h-hero-1 is marked from the earlier choice, and hero-3
			// was not chosen, so its mark is off.
			Assert.Equal((4, true, false), (items.Count, Mark("h-hero-1").value, Mark("h-hero-3").value));
			// The earlier "c-hero-2X3" shows as three chosen on hero-2's chip item.
			Assert.Equal("3", Chip(list, chips.FindIndex(c => c.RefId == "hero-2")).seletChipNum.text);

			// A fifth kind is refused, and the hero's mark, which its tap turned on, goes off again.
			UIHeroChipListItemController chip3 = Chip(list, chips.FindIndex(c => c.RefId == "hero-3"));
			Click(chip3.transform.Find("add"));
			// The mark is set by hand first, so the refusal must turn it off again.
			Mark("h-hero-3").value = true;
			Click(items["h-hero-3"].transform.Find("choose"));
			// Neither the hero-3 chip nor the hero-3 hero enters, and the table stays at four.
			Assert.Equal(("0", false, 4), (chip3.seletChipNum.text, Mark("h-hero-3").value, list.selectTable.Count));

			// Two heroes of one kind are one choice: the second takes it back out.
			Click(items["h-x"].transform.Find("choose"));
			// The freed place lets hero-3 in, which leaves hero-1, hero-3 and both chip kinds.
			Click(items["h-hero-3"].transform.Find("choose"));
			Assert.Equal(new SortedSet<string> { "hero-1", "hero-3", "c-hero-1", "c-hero-2" }, new SortedSet<string>(list.selectTable.Keys));
			Assert.Equal("Chosen 4", list.selectState.text);
		}

		[Fact]
		public void AutoSmeltChoosesFreeFirstLevelHeroesOfTheLowQualitiesOnceAKindAndEveryChipOfTheLowestFirst()
		{
			// Only h-a (hero-1) and h-c (hero-2) qualify. h-b repeats h-a's kind, h-d is level 3,
			// and h-e is quality 3.
			foreach (var (id, refId, level) in new[] { ("h-a", "hero-1", 1), ("h-b", "hero-1", 1), ("h-c", "hero-2", 1), ("h-d", "hero-2", 3), ("h-e", "hero-3", 1) })
				Hero(id, refId, level, bag);
			// Chips of hero-3 number zero, so only hero-1 (2) and hero-2 (6) can be chosen.
			foreach (var (refId, count) in new[] { ("hero-3", 0), ("hero-1", 2), ("hero-2", 6) })
				chips.Add(new DChip { Id_I = "c-" + refId, RefId = refId, ChipNum = count, Mark = 1 });
			LuaUtil.updateSortTable();
			ShipSmeltList();
			UIRebrithHeroController screen = OpenRebirth();

			Click(screen.transform.Find("autoHero"));
			Assert.Equal(new List<string> { "hero-1X1", "hero-2X1" }, app.Variables["smeltHeroList"]);
			// Worked example: 50 for hero-1 plus 100 for hero-2 gives 150.
			Assert.Equal("150", screen.heroSoulNum.text);
			Assert.Equal((false, "hero-2"), (screen.itemList[1].isChip, screen.itemList[1].refId));
			// Two kinds fill two slots, and the third stays empty.
			Assert.True(screen.itemList[2].resItem.activeSelf);

			Click(screen.transform.Find("autoChip"));
			// Auto chip replaces the hero choice, so the list holds only chips. hero-2 (quality 1)
			// comes before hero-1 (quality 2), each with all its chips.
			Assert.Equal(new List<string> { "c-hero-2X6", "c-hero-1X2" }, screen.smeltHeroList);
			// Worked example: 6 × 100 / 10 = 60 plus 2 × 50 / 10 = 10 gives 70. The 150 from
			// heroes is gone.
			Assert.Equal("70", screen.heroSoulNum.text);
			Click(screen.itemList[0].transform.Find("open"));
			Engine.RunFrames(1);
			UISmeltHeroListController list = Top<UISmeltHeroListController>();
			// With only chips chosen, the list opens on the chip tab and carries the count 2 for
			// hero-1.
			Assert.Equal((true, false, 2), (list.chipToggle.value, list.heroToggle.value, list.selectTable["c-hero-1"]));
		}

		// Summon and recruit.

		/// <summary>The tavern's summon screen: its summon-one button with the result view and the shown-hero item.</summary>
		private SummonHeroDelegate SummonButton()
		{
			// The summon root hangs under the UI attach point, and the confirm action is wired on
			// it under Game.SummonOneHero.
			GameObject root = Prefabs.Child(UIManager.Instance.uiAttach.gameObject, "UIPubHeroSummon");
			On<SummonOneHeroConfirmAction>(root, "Game.SummonOneHero");
			UIPubHeroExtractionItemController item = Prefabs.Make<UIPubHeroExtractionItemController>("UIPubHeroExtractionItem");
			item.heroObj = Prefabs.Make<UIHeroController>("UIHero").gameObject;
			for (int i = 1; i <= 5; i++)
				Prefabs.Child(item.starRoot.gameObject, "xing-" + i);
			SummonHeroDelegate button = Prefabs.Child(root, "summon").AddComponent<SummonHeroDelegate>();
			(button.uiRoot, button.heroItemPrefab, button.cameraTrans) = (root, item.gameObject, root.transform);
			(button.summonOne, button.summonTen) = (Prefabs.Child(root, "summonOne"), Prefabs.Child(root, "summonTen"));
			// The summon-one view has a child "1" that receives the shown hero item. The view
			// starts hidden, and the test waits for it to appear.
			Prefabs.Child(button.summonOne, "1");
			button.summonOne.SetActive(false);
			return button;
		}

		[Fact]
		public void ConfirmedSingleSummonStoresTheDrawnHeroAndShowsItOnce()
		{
			// The summon reply gives hero h-9 (hero-3) in BagHeroList and sets CurRes[1] to 40.
			StartServer(("MHotelOperation_1.json", J("{'Award': {'BagHeroList': [{'Id_I': 'h-9', 'RefId': 'hero-3', 'Mark': 1, 'Level': 1}]}, 'ResPlayerProfile': {'Id_I': 'p-1', 'Mark': 2, 'Level_K': 6, 'CurRes': [1000, 40]}}")));
			SummonHeroDelegate summon = SummonButton();

			Click(summon);
			Engine.RunFrames(1);
			ConfirmDialogue dialog = Top<ConfirmDialogue>();
			// The first tap only asks for confirmation. Nothing has been posted yet.
			Assert.Equal("Summon one?", dialog.Text);
			Assert.Equal(0, server.Posts);
			// Confirming and tapping again sends exactly one request. The test waits until the
			// result view turns on.
			dialog.onConfirm();
			Click(summon);
			RunUntil(() => summon.summonOne.activeSelf);

			MHotelOperation sent = Sent<MHotelOperation>();
			Assert.Equal((MHotelOperationConstants.SUMMON_HERO, "city-1"), (sent.OpType, sent.CityId));
			Assert.Equal(1, server.Posts);
			// The drawn hero goes into the bag, not into the placed-hero list.
			Assert.Equal("h-9", Assert.Single(bag).Id_I);
			Assert.Equal(40, Profile.CurRes[1]);
			UIPubHeroExtractionItemController shown = summon.summonOne.transform.Find("1").GetComponentInChildren<UIPubHeroExtractionItemController>();
			// The shown name comes from the string table ("Sage"), and the quality-3 frame is
			// "pinzhik3-1".
			Assert.Equal(("Sage", "pinzhik3-1"), (shown.name.text, shown.quilatyKuang.spriteName));
			Assert.False(summon.isChip || summon.isReset);
			// After the result is shown, no screen is left on top.
			Assert.Null(UIManager.Instance.getCurUI());
		}

		[Theory]
		[InlineData("2", 1, 1, true)]
		[InlineData("3", 0, 1, false)]
		[InlineData("4", 1, 0, true)]
		public void TimeRecruitSlotsAskTheServerWhetherTheirActivityIsOnAndOtherSlotsOpenAtOnce(string slot, int state, int posts, bool opens)
		{
			// The reply's State is the activity state. 1 lets the slot open, and 0 keeps it shut.
			StartServer(("MTimeRecruitOperation_1.json", J("{'TimeRecruit': {'State': " + state + "}}")));
			RecordingAction popups = On<RecordingAction>(home, "Game.PopUI");
			// The slot's object name decides its path. In these cases, "2" and "3" ask the server
			// and "4" does not.
			UIPubHeroSummonItemController item = Prefabs.Child(home, slot).AddComponent<UIPubHeroSummonItemController>();
			Prefabs.Child(item.gameObject, "in").AddComponent<PubHeroSummonInDelegate>().root = item;

			Click(item.transform.Find("in"));
			// Only the slots that ask the server wait for the post.
			if (posts == 1)
				RunUntil(() => server.Posts == 1);
			// The loopback reply is in well within this time.
			System.Threading.Thread.Sleep(200);
			// A few frames let the reply's handling and any pop happen.
			Engine.RunFrames(5);

			MTimeRecruitOperation sent = Sent<MTimeRecruitOperation>();
			// A slot that asks sends "activity-<slot>" with AcType 1 and ADJUST_STATE. Otherwise
			// nothing is sent, and the null-conditional reads give (null, 0, 0).
			Assert.Equal(posts == 1 ? ("activity-" + slot, 1, MTimeRecruitOperationConstants.ADJUST_STATE) : (null, 0, 0), (sent?.TimeRecruitName, sent?.AcType ?? 0, sent?.OpType ?? 0));
			Assert.Equal(opens ? 1 : 0, popups.got.Count);
			if (opens)
				Assert.Equal(("UIPubHeroExtraction", "Home", item, posts == 1), (popups.got[0]["uiName"], popups.got[0]["bundleName"], popups.got[0]["param"], app.Variables["isTime"]));
		}

		[Fact]
		public void PreviewButtonsOpenThePreviewWithTheServersListOrTheSoulBoxsHeroes()
		{
			// The tavern's preview list comes from this reply. The soul box's list comes from
			// ISoulBox row "1" instead.
			StartServer(("MHotelOperation_4.json", J("{'PreviewHeroList': ['hero-1', 'hero-3']}")));
			Row("1", new ISoulBox { Id = "1", List0 = new[] { "hero-2" } });
			RecordingAction popups = On<RecordingAction>(home, "Game.PopUI");
			HeroSummonPreviewDelegate tavern = Prefabs.Child(home, "tavernPreview").AddComponent<HeroSummonPreviewDelegate>();
			tavern.uiRoot = Prefabs.Child(home, "UIPubHeroSummon");
			OpenSoulHeroPreviewDelegate souls = Prefabs.Child(home, "soulPreview").AddComponent<OpenSoulHeroPreviewDelegate>();
			souls.uiRoot = Prefabs.Child(home, "UIPubHeroHunXia");

			Click(tavern);
			// The tavern button pops only after the reply, so the soul button is tapped after
			// that. This fixes the order of popups.got.
			RunUntil(() => popups.got.Count == 1);
			Click(souls);
			Engine.RunFrames(1);

			// Only the tavern posts. A single MHotelOperation is expected, with PREVIEW_HEROLIST.
			Assert.Equal(MHotelOperationConstants.PREVIEW_HEROLIST, Sent<MHotelOperation>().OpType);
			var (fromServer, fromBox) = ((Dictionary<string, object>)popups.got[0]["param"], (Dictionary<string, object>)popups.got[1]["param"]);
			Assert.Equal(new List<string> { "hero-1", "hero-3" }, fromServer["previewList"]);
			// Each preview is given the name of the root that opened it.
			Assert.Equal("UIPubHeroSummon", fromServer["uiRootName"]);
			Assert.Equal(new List<string> { "hero-2" }, fromBox["previewList"]);
			Assert.Equal("UIPubHeroHunXia", fromBox["uiRootName"]);
			Assert.All(popups.got, e => Assert.Equal("UIPubHeroSummonPreview", e["uiName"]));
			// No request remains waiting once both previews are open.
			Assert.False(UIManager.waiting.isShow);
		}

		// Give equipment and place a hero in a building.

		/// <summary>The home city: HomeController on the Home root with its camera, and the buildings b-1 and b-2 at positions 0 and 1.</summary>
		private HomeController City()
		{
			// The city controller is added to the Home root itself, so events pushed on home reach
			// it.
			HomeController city = home.AddComponent<HomeController>();
			city.cameraInst = Prefabs.Make("SceneCamera").AddComponent<SceneCamera>();
			city.setData((DCity)app.Variables["DCity"]);
			List<DBuilding> buildings = new List<DBuilding>();
			for (int pos = 0; pos < 2; pos++)
			{
				// Both buildings open beds 0 to 2 and start empty. Their ids are b-1 and b-2, at
				// positions 0 and 1.
				DBuilding data = new DBuilding { Id_I = "b-" + (pos + 1), RefId = "building-1", Position = pos, Mark = 1, OpenList = new List<int> { 0, 1, 2 }, StayHero = new Dictionary<int, string>() };
				buildings.Add(data);
				BuildingController building = Prefabs.Make("building" + pos).AddComponent<BuildingController>();
				(building.homeRoot, building.data) = (city, data);
				// The table is keyed by position, and the sent request carries this position (1
				// for b-2).
				city.buildingTable[pos] = building;
			}
			app.Variables["BuildingList"] = buildings;
			return city;
		}

		[Fact]
		public void ConfirmedMoveSendsTheHeroToTheBuildingAndTheCityTakesUpTheReply()
		{
			// The move reply brings the hero with HomeId b-2 and Mark 2, the city with Mark 2, and
			// b-2 with h-5 in bed 0.
			StartServer(("MHeroOperation_3.json", J("{'ResHero': {'Id_I': 'h-5', 'RefId': 'hero-1', 'Mark': 2, 'HomeId': 'b-2'}, 'ResCity': {'Id_I': 'city-1', 'Mark': 2}, 'ResBuilding': {'Id_I': 'b-2', 'RefId': 'building-1', 'Position': 1, 'Mark': 2, 'OpenList': [0, 1, 2], 'StayHero': {'0': 'h-5'}}}")));
			DHero hero = Hero("h-5", "hero-1", 3, bag);
			HomeController city = City();
			BuildingController target = city.buildingTable[1];
			// As the hero info's go-home button (SetBuildingDelegate) leaves the city while the hero is placed.
			target.selectHeroData = hero;
			// The move mode is on and the main screen hidden. Confirming is expected to undo both.
			city.cameraInst.isMoveHero = true;
			main.gameObject.SetActive(false);
			On<ConfirmAddHeroAction>(home, "Game.ConfirmAddHero");
			GameEvent e = LuaUtil.createGameEvent("Game.ConfirmAddHero");
			// The event's "param" is the target building.
			e.Param.Add("param", target);

			EventManager.Instance.pushEventAndExcute(e, home);
			ConfirmDialogue dialog = Top<ConfirmDialogue>();
			Assert.Equal("Move here?", dialog.Text);
			dialog.onConfirm();
			Assert.True(main.gameObject.activeSelf);
			Assert.False(city.cameraInst.isMoveHero);
			// Waits until the request's wait indicator goes off, which means the reply has been
			// handled.
			RunUntil(() => !UIManager.waiting.isShow);

			MHeroOperation sent = Sent<MHeroOperation>();
			Assert.Equal((MHeroOperationConstants.HEROTOBUILDING, "city-1", 1, "h-5"), (sent.OpType, sent.CityId, sent.Pos, sent.ResHero.Id_I));
			// The hero leaves the bag and is added to the placed list with the reply's HomeId and
			// Mark.
			Assert.Empty(bag);
			Assert.Equal(("b-2", 2L), (Assert.Single(heroes).HomeId, heroes[0].Mark));
			Assert.Equal(2L, city.data.Mark);
			// The city's data is the object stored in the variables, and its Mark is 2 from the
			// reply.
			Assert.Same(app.Variables["DCity"], city.data);
			// The building's data is the same object as the list entry for b-2, and it has the
			// reply's bed.
			Assert.Same(((List<DBuilding>)app.Variables["BuildingList"]).Find(b => b.Id_I == "b-2"), target.data);
			Assert.Equal("h-5", target.data.StayHero[0]);
			Assert.Null(UIManager.Instance.getCurUI());
		}

		/// <summary>A screen's quality filter button three levels below it, with its "quality-0" to "quality-2" toggles.</summary>
		private static void Filter<T>(UIController screen) where T : FennoDex.Delegate.UIDelegate
		{
			// The path filter/bar/button is the one the tests later look up to tap.
			T filter = Prefabs.Child(Prefabs.Child(Prefabs.Child(screen.gameObject, "filter"), "bar"), "button").AddComponent<T>();
			filter.gameObjectParam = new GameObjectCollection();
			// Three toggles, "quality-0" to "quality-2", each a direct child of the screen, so the
			// tests can set them by name.
			for (int i = 0; i <= 2; i++)
				filter.gameObjectParam.param.Add(new GameObjectCollectionItem { key = "quality-" + i, obj = Prefabs.Child(screen.gameObject, "quality-" + i).AddComponent<UIToggle>().gameObject });
		}

		/// <summary>
		/// Reads each grid cell in name order "0".."n-1" and returns the id of the DHero or DEquip
		/// found under "data" in its transData.
		/// </summary>
		private static List<string> Listed(Transform grid)
		{
			List<string> ids = new List<string>();
			for (int i = 0; i < grid.childCount; i++)
			{
				object data = ((Dictionary<string, object>)grid.Find(i.ToString()).GetComponent<UIController>().transData)["data"];
				ids.Add(data is DHero ? ((DHero)data).Id_I : ((DEquip)data).Id_I);
			}
			return ids;
		}

		[Fact]
		public void GiveAndReplaceScreensListBestQualityFirstAndTheFilterKeepsTheCheckedQualities()
		{
			// Qualities by kind: hero-1 2, hero-2 1, hero-3 3. h-1 and h-4 share quality 2 with
			// levels 4 and 7.
			foreach (var (id, refId, level) in new[] { ("h-1", "hero-1", 4), ("h-2", "hero-2", 9), ("h-3", "hero-3", 2), ("h-4", "hero-1", 7) })
				Hero(id, refId, level, heroes);
			// equip-a and equip-b are type 1, and equip-c is type 2.
			foreach (var (id, type, quality) in new[] { ("equip-a", 1, 2), ("equip-b", 1, 3), ("equip-c", 2, 3) })
				Row(id, new IEquip { Id = id, Type = type, EquipType = 1, Quality = quality });
			// e-1 and e-4 are both equip-a. e-4 also carries Quality 1 and level 1 on the item
			// itself.
			app.Variables["EquipList"] = new List<DEquip> { new DEquip { Id_I = "e-1", RefId = "equip-a", Level = 3 }, new DEquip { Id_I = "e-2", RefId = "equip-b" }, new DEquip { Id_I = "e-3", RefId = "equip-c" }, new DEquip { Id_I = "e-4", RefId = "equip-a", Quality = 1, Level = 1 } };
			UIEquipGiveController give = Prefabs.Make<UIEquipGiveController>("UIEquipGive");
			UIInfoEquipGiveController replace = Prefabs.Make<UIInfoEquipGiveController>("UIEquipReplace");
			(give.itemPrefab, replace.itemPrefab) = (Prefabs.Make<UIEquipGiveItemController>("UIEquipGiveItem").gameObject, Prefabs.Make<UIInfoEquipGiveItemController>("UIInfoEquipGiveItem").gameObject);
			give.gridTrans.gameObject.AddComponent<UIGrid>();
			replace.gridTrans.gameObject.AddComponent<UIGrid>();
			Filter<HeroFiltGiveEquipDelegate>(give);
			Filter<HeroFiltInfoGiveEquipDelegate>(replace);
			AssetBundle.RegisterAsset("UIEquipGive", give.gameObject);
			AssetBundle.RegisterAsset("UIEquipReplace", replace.gameObject);

			give = UIManager.pushUI("Global", "UIEquipGive", new DEquip { Id_I = "e-9", RefId = "equip-a" }).GetComponent<UIEquipGiveController>();
			Engine.RunFrames(1);
			// Best quality first: h-3 (3), then h-4 (level 7) before h-1 (level 4), both quality
			// 2, then h-2 (1).
			Assert.Equal(new List<string> { "h-3", "h-4", "h-1", "h-2" }, Listed(give.gridTrans));
			give.transform.Find("quality-1").GetComponent<UIToggle>().value = true;
			Click(give.transform.Find("filter/bar/button"));
			// With "quality-1" checked, only the quality-2 heroes h-4 and h-1 remain, in the same
			// order.
			Assert.Equal(new List<string> { "h-4", "h-1" }, Listed(give.gridTrans));
			Assert.Same(heroes[3], give.gridTrans.Find("0").GetComponent<UIEquipGiveItemController>().data);

			// Only items of the worn one's slot can take its place.
			replace = UIManager.pushUI("Global", "UIEquipReplace", new DEquip { Id_I = "e-0", RefId = "equip-a" }).GetComponent<UIInfoEquipGiveController>();
			Engine.RunFrames(1);
			// The worn item is equip-a (type 1), so e-3 (equip-c, type 2) is left out. e-2
			// (quality 3) leads, then e-4 before e-1.
			Assert.Equal(new List<string> { "e-2", "e-4", "e-1" }, Listed(replace.gridTrans));
			replace.transform.Find("quality-1").GetComponent<UIToggle>().value = true;
			Click(replace.transform.Find("filter/bar/button"));
			// The same toggle keeps only the two equip-a items.
			Assert.Equal(new List<string> { "e-4", "e-1" }, Listed(replace.gridTrans));
		}

		[Fact]
		public void BuildingBedsShowTheirHeroesAndAHerosButtonOpensItsInfoToPageThroughThem()
		{
			Hero("h-1", "hero-1", 4, heroes);
			Hero("h-2", "hero-2", 4, heroes);
			HomeController city = City();
			// Building b-1 has h-1 in bed 0 and h-2 in bed 1. Bed 2 is open and empty, and beds 3
			// and 4 are not in OpenList.
			city.buildingTable[0].data.StayHero = new Dictionary<int, string> { { 0, "h-1" }, { 1, "h-2" } };
			Row("building-1", new IBuilding { Id = "building-1", Type = 1, BuildAttribute = new int[0] });
			RecordingAction popups = On<RecordingAction>(home, "Game.PopUI");
			UIBuildingInfoItemController bed = Prefabs.Make<UIBuildingInfoItemController>("UIBuildingInfoItem");
			bed.roleRoot = Prefabs.Make<UIHeroController>("UIHero").gameObject;
			Prefabs.Child(bed.heroObj, "info").AddComponent<HeroInfoForBuildingDelegate>();
			UIBuildingInfoController screen = Prefabs.Make<UIBuildingInfoController>("UIBuildingInfo");
			screen.infoItemPrefab = bed.gameObject;
			screen.attributeTrans.gameObject.AddComponent<UIGrid>();
			Prefabs.Child(screen.buffL.gameObject, "buff").transform.SetParent(screen.transform, false);
			// Five page children "0" to "4", one per bed index. Each receives a bed item.
			for (int i = 0; i < 5; i++)
				Prefabs.Child(screen.pageTrans.gameObject, i.ToString());
			AssetBundle.RegisterAsset("UIBuildingInfo", screen.gameObject);

			screen = UIManager.pushUI("Global", "UIBuildingInfo", city.buildingTable[0]).GetComponent<UIBuildingInfoController>();
			Engine.RunFrames(1);
			UIBuildingInfoItemController Bed(int i) => screen.pageTrans.Find(i.ToString()).GetComponentInChildren<UIBuildingInfoItemController>();

			// Bed 1 shows h-2, bed 2 shows the empty state, and bed 3 is locked because 3 is not
			// in OpenList.
			Assert.Equal((true, false, false), (Bed(1).heroObj.activeSelf, Bed(1).emptyObj.activeSelf, Bed(1).lockObj.activeSelf));
			Assert.Equal((false, true, false), (Bed(2).heroObj.activeSelf, Bed(2).emptyObj.activeSelf, Bed(2).lockObj.activeSelf));
			Assert.True(Bed(3).lockObj.activeSelf);
			Assert.NotNull(Bed(1).avatorAnchor.GetComponentInChildren<UIHeroController>());
			Click(Bed(1).heroObj.transform.Find("info"));
			Engine.RunFrames(1);

			// The info button pops "UIHeroInfo_now" with the bed's hero, reason "building", its
			// bed index and the building's heroes in bed order, so the info screen can page
			// through them.
			Dictionary<string, object> info = (Dictionary<string, object>)Assert.Single(popups.got)["param"];
			Assert.Equal("UIHeroInfo_now", popups.got[0]["uiName"]);
			Assert.Equal(("h-2", "building", 1), (((DHero)info["heroData"]).Id_I, info["reason"], info["index"]));
			Assert.Equal(new List<DHero> { heroes[0], heroes[1] }, info["showList"]);
			// The open building screen is also stored as a variable.
			Assert.Same(screen, app.Variables["current_buidingInfoCtrl"]);
		}
	}
}
