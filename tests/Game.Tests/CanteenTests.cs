/*
 * Drives the canteen, kitchen, restaurant, food picker and city slot flows end to end. Each
 * screen's prefab is built by hand and registered with AssetBundle, while app.Variables and spec
 * rows are primed. Taps, events and frames are then pushed through while StartServer is handed the
 * replies as file name and JSON pairs. The constructor sets the state every test starts from: a
 * player with resources 1000 and 50, a food city with two stoves and two tables, and a recorder of
 * common errors. A Ship helper must run before the screen it registers is pushed. Assertions read
 * the newest request of a type through Sent and the topmost screen through Top.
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
	/// The canteen and its food against the game server stand-in with each test's own data: the
	/// kitchen's stoves (open, menu, cook, quick finish, give up, collect), the canteen draw's log and
	/// prize and the king-scene openers (MFoodCityOperation, MActivityOperation, MKingdomOperation);
	/// meals and food (the receive-meal entry and its bag reply, MBagOperation; the food picker and
	/// detail); the restaurant's tables, the building slot and the field dialogs (MCityOperation).
	/// </summary>
	public class CanteenTests : GameTestBase
	{
		/// <summary>
		/// Spec rows keyed first by the row's type name, then by id. The config holds this same
		/// dictionary, so rows that a test adds later through Row are still seen by the code under
		/// test.
		/// </summary>
		private readonly Dictionary<string, Dictionary<string, object>> spec = new Dictionary<string, Dictionary<string, object>>();
		/// <summary>
		/// Records every COMMON_ERROR event; tests read each event's "message" to learn why a tap
		/// sent nothing.
		/// </summary>
		private readonly RecordingAction errors;
		/// <summary>
		/// The "Home" child of the application object, also stored as HomeRoot; some tests hang
		/// their Game.PopUI recorder on it instead of on the application.
		/// </summary>
		private readonly GameObject home;

		public CanteenTests()
		{
			// Bundles load before the spec is attached, and before the strings and rows below are
			// added.
			LoadBundles("Global", "Home");
			app.Config["spec"] = spec;
			// Dinner is the restaurant's meal label; "Slot for " prefixes the slot price ("Slot
			// for 300"); the last two are the chip combine dialog's texts.
			Strings(J("{'ui.food.dinnertime': 'Dinner', 'ui.building.slot.price': 'Slot for ', 'ui.buy.equip.no.enough.money': 'No gold', 'ui.have.no.enough.chip': 'No chips'}"));
			// food-1 is the dish the kitchen shows and cooks. It carries a team buff, which is why
			// the picker's PassiveSkillFood filter lists it.
			Row("food-1", new IFood { Id = "food-1", Icon = "rice", KitchenLevel = 1, Quality = 2, MakeTime = 60, HeroBuff = new[] { "" }, NeedItemList = new string[0], TeamBuff = 0.25f });
			// food-2 carries the monster buff m-1, so the picker's EnemyFood filter lists it. The
			// picker theory shows that neither this HeroBuff value nor food-1's gives a HeroFood
			// row.
			Row("food-2", new IFood { Id = "food-2", Icon = "soup", KitchenLevel = 1, Quality = 1, MakeTime = 60, HeroBuff = new[] { "null" }, NeedItemList = new string[0], MonsterBuff = "m-1" });
			Row("hero-1", new IHero { Id = "hero-1", Quality = 2, Equip = new string[0], Face = new string[0] });
			Row("m-1", new ISkill { Id = "m-1", BuffList = new string[0] });
			Row("quality-2", new IFoodQulity { Id = "quality-2", ReduceMakeFoodTime = 0 });
			Row("constant-61", new IConstant { Id = "constant-61", Value = 60 });
			home = Prefabs.Child(appObject, "Home");
			// The profile's CurRes[1] starts at 50, and the replies replace it (10 after a quick
			// finish, 30 after a table buy). The empty lists are the very instances Cached later
			// casts and tests fill before the code reads them.
			foreach (var (key, value) in new (string, object)[] { ("DPlayerProfile", new DPlayerProfile { Id_I = "p-1", Mark = 1, Level_K = 6, CurRes = new List<long> { 1000, 50 } }),
				("DFoodCity", new DFoodCity { Mark = 1, FoodStoveList = new List<string> { "s-1", "s-2" }, FoodTableList = new List<string> { "t-0", "t-1" }, FoodBookMap = new Dictionary<string, int> { { "food-1", 3 } } }),
				("DBag", new DBag { Id_I = "bag-1", Mark = 1 }), ("DVip", new DVip { Id_I = "v-1", Mark = 1 }), ("FoodList", new List<DFood>()), ("PropList", new List<DProp>()),
				("HeroList", new List<DHero>()), ("HeroBagList", new List<DHero>()), ("HeroChipList", new List<DChip>()), ("DungeonList", new List<DDungeon>()), ("isFriendHome", false), ("current_scene", "Home"), ("HomeRoot", home) })
				app.Variables[key] = value;
			// Registered before any test step runs, so errors raised during setup helpers are
			// recorded as well.
			errors = OnApplication<RecordingAction>(FrameworkEventType.COMMON_ERROR);
			// Avatar prefab registered as "RA", with an A-MO-1 child listed in its collection; the
			// stoves build their hero figure from it, which is found later as "hero" under the
			// avatar anchor.
			RoleAvatorController avatar = Prefabs.Make<RoleAvatorController>("RA");
			avatar.gameObjectParam = new GameObjectCollection();
			avatar.gameObjectParam.param.Add(new GameObjectCollectionItem { key = "A-MO-1", obj = Prefabs.Child(avatar.gameObject, "A-MO-1") });
			AssetBundle.RegisterAsset("RA", avatar.gameObject);
		}

		/// <summary>
		/// Creates the inner table on the first row of a type. Row("food-1", new IFood {...}) lands
		/// in spec["IFood"]["food-1"], and a second row with the same type and id replaces the
		/// first.
		/// </summary>
		private void Row(string id, object row) => (spec.TryGetValue(row.GetType().Name, out var t) ? t : spec[row.GetType().Name] = new Dictionary<string, object>())[id] = row;

		/// <summary>
		/// Lets JSON be written inside C# strings with single quotes, so no value in such JSON may
		/// hold an apostrophe.
		/// </summary>
		private static string J(string json) => json.Replace('\'', '"');
		/// <summary>
		/// The last request of type T the server received, or null when there was none, which the
		/// slot theory relies on through ?.Id.
		/// </summary>
		private T Sent<T>() where T : class => server.Received.OfType<T>().LastOrDefault();
		/// <summary>
		/// Null when no screen is on the UI stack, or when the top screen lacks T.
		/// </summary>
		private static T Top<T>() where T : Component => UIManager.Instance.getCurUI()?.GetComponent<T>();
		private List<T> Cached<T>(string key) => (List<T>)app.Variables[key];
		/// <summary>
		/// Joins the pop-up param's collectList, so two awards read as "food-1X1,food-1X2".
		/// </summary>
		private static string Awards(Dictionary<string, object> popUp) => string.Join(",", (string[])((Dictionary<string, object>)popUp["param"])["collectList"]);

		/// <summary>A confirm dialog prefab of the Global bundle.</summary>
		private static void Dialog(string name) => AssetBundle.RegisterAsset(name, Prefabs.Make<ConfirmDialogue>(name).gameObject);

		/// <summary>Puts the action on a processor of the target, fired by fireKey, as a scene or a screen's prefab wires it.</summary>
		private static T On<T>(GameObject target, string fireKey) where T : AbstractAction
		{
			// The action lives on its own object named after its fire key.
			T action = new GameObject(fireKey).AddComponent<T>();
			action.fireKey = fireKey;
			// AT_REPEAT keeps the action live for every firing; the king test fires the same key
			// twice.
			action.actionType = ActionType.AT_REPEAT;
			// Each call adds a new processor to the target, so several actions on one object (the
			// bag's open and close) each keep their own list.
			target.AddComponent<ActionProcessor>().actionList = new ActionCollection { Param = { new ActionCollectionItem { Action = action } } };
			return action;
		}

		// The kitchen's stoves and the canteen draw.

		/// <summary>
		/// The "UIFood-1" screen of the Home bundle: its six stove cells named 1 to 6 and nine table
		/// cells, the stove prefab (its two faces, the timer and bar, the animator with its bubble,
		/// the hero anchor holding its shadow, the friend's name plate, a button under its face with
		/// OpenStoveDelegate), the table prefab and the food icon prefab; the quick-finish pop-up with
		/// its quick and give-up buttons.
		/// </summary>
		private void ShipKitchen()
		{
			// The stove prefab; each stove cell of the kitchen gets a copy of it.
			UIStoveController stove = Prefabs.Make<UIStoveController>("UIFood-zao");
			// The timer sits under the stove1 face, with the countdown text and the progress bar
			// below it.
			GameObject timer = Prefabs.Child(stove.stove1, "shijian");
			Prefabs.Child(Prefabs.Child(timer, "heidi"), "shuzi").AddComponent<TextMesh>();
			Prefabs.Child(timer, "ProgressBar").AddComponent<tk2dUIProgressBar>();
			// The bubble whose active state tells a finished dish from one still cooking.
			Prefabs.Child(stove.animator.gameObject, "qipao");
			stove.animator.gameObject.AddComponent<AnimationEventListener>();
			Prefabs.Child(stove.avatorAnchor.gameObject, "shadow");
			// Moves the friend's name text under a "plate" child without keeping world position.
			stove.friendNameText.transform.SetParent(Prefabs.Child(stove.gameObject, "plate").transform, false);
			stove.roleRoot = Prefabs.Make<UIHeroController>("UIRoleRoot").gameObject;
			// Tap looks for this button at "stove1/button"; the delegate is given the stove's root
			// object.
			Prefabs.Child(stove.stove1, "button").AddComponent<OpenStoveDelegate>().stoveItem = stove.gameObject;
			UIFoodController screen = Prefabs.Make<UIFoodController>("UIFood-1");
			screen.stove = stove.gameObject;
			// Cells named 1 to 6, held 0-based, so Stove(kitchen, 1) reads stoveGrid[0].
			screen.stoveGrid = Enumerable.Range(1, 6).Select(i => Prefabs.Child(screen.sGrid.gameObject, i.ToString()).transform).ToArray();
			// Nine table cells, also 0-based, but Table takes the index itself, so
			// Table(restaurant, 0) is the first table.
			screen.tableGrid = Enumerable.Range(1, 9).Select(i => Prefabs.Child(screen.tGrid.gameObject, i.ToString()).transform).ToArray();
			screen.table = Prefabs.Make<UITableItemController>("UIFood-zhuo").gameObject;
			Prefabs.Child(screen.table, "button").AddComponent<OpenTableDelegate>().tableItem = screen.table;
			screen.food = Prefabs.Make("UIFood-shiwu");
			Prefabs.Child(Prefabs.Child(screen.food, "1"), "meishitubiao").AddComponent<UISprite>();
			// Registered under the prefab's name, which the food city building pushes.
			AssetBundle.RegisterAsset(screen.name, screen.gameObject);
			// The pop-up a cooking stove opens; its quick and giveup buttons both get this
			// controller.
			UIFoodQuickFinishController quick = Prefabs.Make<UIFoodQuickFinishController>("UIFood-tanchu-1");
			Prefabs.Child(quick.gameObject, "quick").AddComponent<QuickFinishDelegate>().ctrl = quick;
			Prefabs.Child(quick.gameObject, "giveup").AddComponent<FoodGiveUpDelegate>().ctrl = quick;
			AssetBundle.RegisterAsset(quick.name, quick.gameObject);
		}

		/// <summary>The food city's kitchen ("anniu3") or restaurant ("anniu1") button tapped, and the screen once the server's stoves or tables are shown.</summary>
		private UIFoodController OpenFoodCity(string button = "anniu3", bool popUps = true)
		{
			// Ships the kitchen afresh on every call.
			ShipKitchen();
			// With popUps off, the test hangs its own recorder on Game.PopUI, so pop-ups are only
			// recorded and never built.
			if (popUps)
				On<PopUIAction>(appObject, "Game.PopUI");
			FoodCityBuildingButtonController building = new GameObject("FoodCity").AddComponent<FoodCityBuildingButtonController>();
			building.seclectButtonName = button;
			// The screen is pushed on the click, before any reply.
			building.onClick();
			UIFoodController screen = Top<UIFoodController>();
			// Waits until the one food city info request has been answered and the waiting
			// indicator is hidden again, so the stoves or tables are laid out.
			RunUntil(() => server.Posts == 1 && !UIManager.waiting.gameObject.activeSelf);
			return screen;
		}

		/// <summary>
		/// Cells are 1-based here; each cell's first child is the stove copy placed in it.
		/// </summary>
		private static UIStoveController Stove(UIFoodController kitchen, int cell) => kitchen.stoveGrid[cell - 1].GetChild(0).GetComponent<UIStoveController>();
		/// <summary>
		/// Only the stove1 face has the button, so tapping a cell that shows stove2 would find
		/// nothing.
		/// </summary>
		private static void Tap(UIStoveController stove) => stove.transform.Find("stove1/button").SendMessage("OnClick");

		/// <summary>The kitchen reply: stove 1 idle, stove 2 cooking food-1 with hero-1 for 90 more seconds, the friend slot idle.</summary>
		private (string, string) KitchenReply() => ("MFoodCityOperation_12.json", J("{'ResStoveList': [{'Id_I': 's-1', 'State': 1}, {'Id_I': 's-2', 'State': 2, 'HeroRefId': 'hero-1', 'FoodItemId': 'food-1', 'MakeEndTime': " + (app.getGlobalTime() + 90000) + "}], 'ResTableList': [], 'ResFoodStove': {'Id_I': 's-f', 'State': 1}}"));

		[Fact]
		public void KitchenShowsTheServersStovesAndACookingStoveIsFinishedAtOnceForItsDiamonds()
		{
			// The second reply answers the quick cook. It sets MakeEndTime to 1, already past, and
			// carries a newer profile with CurRes[1] at 10.
			StartServer(KitchenReply(), ("MFoodCityOperation_10.json", J("{'ResFoodStove': {'Id_I': 's-2', 'State': 2, 'HeroRefId': 'hero-1', 'FoodItemId': 'food-1', 'MakeEndTime': 1}, 'PlayerProfile': {'Id_I': 'p-1', 'Mark': 2, 'Level_K': 6, 'CurRes': [1000, 10]}}")));
			UIFoodController kitchen = OpenFoodCity();
			Assert.Equal(MFoodCityOperationConstants.FOODCITY_INFO, Sent<MFoodCityOperation>().OpType);
			UIStoveController cooking = Stove(kitchen, 2);
			// Stove 1 holds the server's s-1 and shows the animator state for an idle stove.
			Assert.Equal(("s-1", "zhizuoqian"), (Stove(kitchen, 1).foodStoveData.Id_I, Stove(kitchen, 1).animator.currentState));
			Assert.Equal(("zhizuozhong", false), (cooking.animator.currentState, cooking.animator.transform.Find("qipao").gameObject.activeSelf));
			Assert.NotNull(cooking.avatorAnchor.Find("hero"));
			// Cell 3 has no server stove, so it shows only its stove2 face.
			Assert.True(Stove(kitchen, 3).stove2.activeSelf && !Stove(kitchen, 3).stove1.activeSelf);
			// The cooking stove offers its quick finish: one diamond for each started minute of the 90 seconds left.
			Tap(cooking);
			RunUntil(() => Top<UIFoodQuickFinishController>() != null);
			UIFoodQuickFinishController quick = Top<UIFoodQuickFinishController>();
			// One frame lets the pop-up fill its labels.
			Engine.RunFrames(1);
			// stoveNum is 0-based, so cell 2 is 1. The 90 seconds left are one full minute and one
			// started minute, which makes 2 diamonds.
			Assert.Equal((1, "2"), (quick.stoveNum, quick.diamondNum.text));
			// The pop-up keeps its stove number itself rather than storing a stove in the
			// variables.
			Assert.False(app.Variables.ContainsKey("stoveCtrl"));
			quick.transform.Find("quick").SendMessage("OnClick");
			RunUntil(() => Top<UIFoodController>() != null);
			// Two frames let the reply reach the stove's animator and bubble.
			Engine.RunFrames(2);
			Assert.Equal((MFoodCityOperationConstants.KITCHEN_QUICK_COOK, 1), (Sent<MFoodCityOperation>().OpType, Sent<MFoodCityOperation>().Index));
			Assert.Equal((1L, "zhizuowan", true), (cooking.foodStoveData.MakeEndTime, cooking.animator.currentState, cooking.animator.transform.Find("qipao").gameObject.activeSelf));
			// The reply's profile replaces the local one, so CurRes[1] drops from 50 to 10.
			Assert.Equal(10, ((DPlayerProfile)app.Variables["DPlayerProfile"]).CurRes[1]);
			Assert.False(UIManager.waiting.gameObject.activeSelf);
		}

		[Fact]
		public void StoveTapsGoByPlaceAndStateAndACollectedDishIsAwardedWithItsExtraPortions()
		{
			// The collect reply: the food now counts 3 in the bag, the reply gives 3 as the dish's
			// yield, and the hero comes back with an empty HomeId at Mark 2.
			StartServer(KitchenReply(), ("MFoodCityOperation_6.json", J("{'ResFoodStove': {'Id_I': 's-2', 'State': 1}, 'ResFood': {'Id_I': 'f-1', 'RefId': 'food-1', 'FoodNum': 3, 'Mark': 1}, 'ResFoodNum': 3, "
				+ "'ResHero': {'Id_I': 'h-1', 'RefId': 'hero-1', 'HomeId': '', 'Mark': 2}, 'ResFoodCity': {'Mark': 2, 'FoodStoveList': ['s-1', 's-2'], 'FoodBookMap': {'food-1': 2}}}")));
			// The hero starts housed at b-1 with Mark 1, so the reply's Mark 2 is the newer copy.
			Cached<DHero>("HeroList").Add(new DHero { Id_I = "h-1", RefId = "hero-1", HomeId = "b-1", Mark = 1 });
			UIFoodController kitchen = OpenFoodCity("anniu3", false);
			// Recorded instead of shown, so the menu and award pop-ups are read from their
			// parameters.
			RecordingAction pops = On<RecordingAction>(appObject, "Game.PopUI");
			// The friend's slot does nothing at home while idle; an idle stove of one's own opens the menu for it.
			Tap(Stove(kitchen, 6));
			Tap(Stove(kitchen, 1));
			Engine.RunFrames(1);
			// Only the idle stove of one's own opened anything. Cell 1 is stored as stove number
			// 0.
			Assert.Equal(("UIFood-caipu1", 0), ((string)Assert.Single(pops.got)["uiName"], (int)app.Variables["current_stoveNum"]));
			Assert.Same(Stove(kitchen, 1), pops.got[0]["param"]);
			// Neither tap reached the server; still only the info request.
			Assert.Equal(1, server.Posts);
			// A stove whose dish is done is collected: one portion, then the extra two as one more award.
			Stove(kitchen, 2).foodStoveData.MakeEndTime = 1;
			Tap(Stove(kitchen, 2));
			RunUntil(() => pops.got.Count == 2);
			Assert.Equal((MFoodCityOperationConstants.KITCHEN_GETFOOD, 1), (Sent<MFoodCityOperation>().OpType, Sent<MFoodCityOperation>().Index));
			// A yield of 3 is awarded as one portion, then the remaining two as a second entry.
			Assert.Equal(("UICommonHuoDe", "food-1X1,food-1X2"), ((string)pops.got[1]["uiName"], Awards(pops.got[1])));
			Assert.Equal((1, 3), (Stove(kitchen, 2).foodStoveData.State, Cached<DFood>("FoodList").Single().FoodNum));
			// The hero who cooked it has no home any more: it goes back to the bag.
			Assert.Equal((0, "h-1"), (Cached<DHero>("HeroList").Count, Cached<DHero>("HeroBagList").Single().Id_I));
		}

		/// <summary>The stove menu "UIFood-caipu1": four grids, its dish card prefab with a detail button, the detail panel's grid and the cook button.</summary>
		private void ShipMenu()
		{
			// Three building levels, each with four foods, and table prices of diamondX10,
			// diamondX20 and diamondX30.
			foreach (int level in new[] { 1, 2, 3 })
				Row("building-" + level, new IFoodBuilding { Id = "building-" + level, FoodNum = 4, BuyTablePrice = "diamondX" + (10 * level) });
			((DFoodCity)app.Variables["DFoodCity"]).BuildingId = "building-1";
			UIfoodMenuItemController card = Prefabs.Make<UIfoodMenuItemController>("UIFood-caipu-item");
			card.canCook.AddComponent<UISprite>();
			// The card's detail button is given the card root, which it reads the dish from.
			Prefabs.Child(card.gameObject, "detail").AddComponent<ButtonDetailDelegate>().MenuItemObj = card.gameObject;
			UIFoodMenuController menu = Prefabs.Make<UIFoodMenuController>("UIFood-caipu1");
			menu.menuItem = card.gameObject;
			// The detail panel's grid lives at tanchu/xia/ScrollView/Panel/Grid.
			GameObject panel = Prefabs.Child(Prefabs.Child(Prefabs.Child(Prefabs.Child(menu.gameObject, "tanchu"), "xia"), "ScrollView"), "Panel");
			Prefabs.Child(panel, "Grid").AddComponent<UIGrid>();
			// The cook button reads the menu through menuObj.
			Prefabs.Child(menu.gameObject, "cook").AddComponent<BeginCookDelegate>().menuObj = menu.gameObject;
			AssetBundle.RegisterAsset(menu.name, menu.gameObject);
		}

		[Fact]
		public void CookingNeedsAHeroAndStartsTheChosenDishOnTheStoveTheMenuWasOpenedFor()
		{
			// The cook reply: s-1 now cooking food-1 with hero-1 for 60 seconds, and the hero
			// housed at s-1.
			StartServer(KitchenReply(), ("MFoodCityOperation_1.json", J("{'ResFoodStove': {'Id_I': 's-1', 'State': 2, 'HeroRefId': 'hero-1', 'FoodItemId': 'food-1', 'MakeEndTime': " + (app.getGlobalTime() + 60000) + "}, "
				+ "'ResHero': {'Id_I': 'h-1', 'RefId': 'hero-1', 'HomeId': 's-1', 'Mark': 2}, 'ResFoodList': []}")));
			ShipMenu();
			// numList belongs to the type, not to one delegate, so a cook from an earlier test
			// would stay in it without this clear.
			BeginCookDelegate.numList.Clear();
			UIFoodController kitchen = OpenFoodCity();
			Tap(Stove(kitchen, 1));
			RunUntil(() => Top<UIFoodMenuController>() != null);
			Engine.RunFrames(1);
			UIFoodMenuController menu = Top<UIFoodMenuController>();
			Transform card = menu.grid1.GetChild(0);
			// Only the rice dish is listed, its can-cook mark shown and lab4 hidden.
			Assert.Equal(("rice", true, false), (card.GetComponent<UIfoodMenuItemController>().DishIcon.spriteName, card.GetComponent<UIfoodMenuItemController>().canCook.activeSelf, card.GetComponent<UIfoodMenuItemController>().lab4.gameObject.activeSelf));
			Assert.Equal(1, menu.grid1.childCount);
			// The detail tap comes before cooking; the cook request later carries food-1.
			card.Find("detail").SendMessage("OnClick");
			// No hero picked: nothing is sent.
			menu.transform.Find("cook").SendMessage("OnClick");
			// Without a FoodHero the cook button only raises this error, and the post count stays
			// at the info request.
			Assert.Equal(("ui.rebirth.nohero", 1), ((string)Assert.Single(errors.got)["message"], server.Posts));
			// FoodHero is the picked hero the cook button reads.
			app.Variables["FoodHero"] = new DHero { Id_I = "h-1", RefId = "hero-1", Mark = 1 };
			menu.transform.Find("cook").SendMessage("OnClick");
			// Cooking consumes the picked hero at once, before the reply.
			Assert.False(app.Variables.ContainsKey("FoodHero"));
			RunUntil(() => Top<UIFoodController>() != null);
			MFoodCityOperation sent = Sent<MFoodCityOperation>();
			// Stove cell 1 goes out as index 0, with the hero's instance id and the dish id.
			Assert.Equal((MFoodCityOperationConstants.KITCHEN_COOK, 0, "h-1", "food-1"), (sent.OpType, sent.Index, sent.HeroId, sent.FoodItemId));
			UIStoveController stove = Stove(kitchen, 1);
			Assert.Equal((2, "hero-1"), (stove.foodStoveData.State, stove.foodStoveData.HeroRefId));
			Assert.NotNull(stove.avatorAnchor.Find("hero"));
			// The stove number is added once to the delegate's list.
			Assert.Equal(new List<int> { 0 }, app.Variables["current_stoveNumList"]);
		}

		[Fact]
		public void CanteenDrawPollsItsLogEveryFiveSecondsAndADrawnPrizeIsCollectedOnce()
		{
			// The one log entry yields "Ann won Feast (2)": Ann, prize-1 (named Feast by its
			// string key) and the 2 fill the welfare format.
			StartServer(("MActivityOperation_14.json", J("{'ResLogList': ['a!b!c!Ann!x!y!prize-1!z!w!2']}")));
			Strings(J("{'ui.canteen.prize.name.prize-1': 'Feast', 'ui.welfare.name.prize-1.2': '{0} won {1} ({2})'}"));
			// Prize value 6 gives the die sprite "dianshu_06", and level 2 comes back as the award
			// pop-up's "Lv".
			Row("prize-1", new IPrize { Id = "prize-1", Level = 2, Prize = new[] { 6 }, AwardList = new[] { "gold-1X100" } });
			// 12.6 is shown as "13" on the black diamond label, and 30 on the diamond label.
			Row("constant-45", new IConstant { Id = "constant-45", Value = 12.6f });
			Row("constant-46", new IConstant { Id = "constant-46", Value = 30 });
			// The canteen needs the main screen registered.
			MainScreen();
			UICanteenPrizeItemController prize = Prefabs.Make<UICanteenPrizeItemController>("UICanteenPrize");
			prize.iconArr = new[] { Prefabs.Child(prize.gameObject, "dice").AddComponent<UISprite>() };
			UICanteenPrizeLogItemController log = Prefabs.Make<UICanteenPrizeLogItemController>("UICanteenLog");
			log.logContent.gameObject.AddComponent<BoxCollider>();
			UICanteenController canteen = Prefabs.Make<UICanteenController>("UICanteen");
			(canteen.canteenPrizeItemObj, canteen.prizeLogItemObj, canteen.finalGetButton) = (prize.gameObject, log.gameObject, new[] { Prefabs.Child(canteen.gameObject, "get") });
			canteen.animator.gameObject.AddComponent<AnimationEventListener>();
			// The screen carries the log's timing action, pointed at the screen.
			UpdateCanteenLogAction poll = Prefabs.Child(canteen.gameObject, "poll").AddComponent<UpdateCanteenLogAction>();
			(poll.fireKey, poll.actionType, poll.rootCtrl) = ("Game.UpdateCanteenLog", ActionType.AT_REPEAT, canteen);
			canteen.gameObject.AddComponent<ActionProcessor>().actionList = new ActionCollection { Param = { new ActionCollectionItem { Action = poll } } };
			Prefabs.Child(canteen.gameObject, "collect").AddComponent<CollectCanteenAwardDelegate>().rootCtrl = canteen;
			Prefabs.Child(canteen.gameObject, "back").AddComponent<BackCanteenDelegate>().rootCtrl = canteen;
			AssetBundle.RegisterAsset(canteen.name, canteen.gameObject);
			RecordingAction pops = On<RecordingAction>(home, "Game.PopUI");
			// Pushed without parameters.
			canteen = UIManager.pushUI("Home", "UICanteen", null).GetComponent<UICanteenController>();
			// The first log request is sent when the screen opens.
			RunUntil(() => canteen.prizeLogTrans.childCount == 1);
			Assert.Equal(MActivityOperationConstants.REFRESH_DRAW_PRIZE_LOG, Sent<MActivityOperation>().OpType);
			Assert.Equal("Ann won Feast (2)", canteen.prizeLogTrans.GetChild(0).GetComponent<UICanteenPrizeLogItemController>().logContent.text);
			Assert.Equal(("30", "13", "dianshu_06"), (canteen.diamondL.text, canteen.blackdiamondL.text, canteen.canteenPrizeTrans.Find("prize-1").GetComponent<UICanteenPrizeItemController>().iconArr[0].spriteName));
			// The log is asked again five seconds after each reply.
			Engine.RunFrames(240);
			Assert.Equal(1, server.Posts);
			// The second request follows within 30 more frames.
			RunUntil(() => server.Posts == 2, 30);
			// The die shows its result; "over2" shows the collect button, which gives the prize once.
			canteen.setAwardIdList("prize-1");
			canteen.handleEvent("over2");
			Assert.True(canteen.finalGetButton[0].activeSelf);
			canteen.transform.Find("collect").SendMessage("OnClick");
			// The second tap finds the prize already taken and only raises ui.walfare.noAward.
			canteen.transform.Find("collect").SendMessage("OnClick");
			Engine.RunFrames(1);
			Assert.Equal(("UICommonHuoDe", "gold-1X100", 2), ((string)Assert.Single(pops.got)["uiName"], Awards(pops.got[0]), (int)((Dictionary<string, object>)pops.got[0]["param"])["Lv"]));
			Assert.Equal("ui.walfare.noAward", Assert.Single(errors.got)["message"]);
			// Collecting hides the button, enables bt1 again and returns the animator to its idle
			// state.
			Assert.True(!canteen.finalGetButton[0].activeSelf && canteen.bt1.isEnabled && canteen.animator.currentState == "daijiAnimation");
		}

		[Theory]
		[InlineData(true, 7, true)]
		[InlineData(false, 6, false)]
		public void KingSceneIsEnteredAboveTheKingTableLevelAndTheRivalsAreAskedForOnce(bool restaurant, int level, bool enters)
		{
			// The rivals reply lists k-2 stronger than k-3.
			StartServer(("MKingdomOperation_10.json", J("{'ResEnemyKings': [{'Id_I': 'k-2', 'KingFighting': 90, 'Mark': 1}, {'Id_I': 'k-3', 'KingFighting': 40, 'Mark': 1}], 'ResVipLvList': {'k-2': 3}}")));
			// King table 6: level 7 enters the king scene, level 6 does not.
			app.Variables["DGlobalProfile"] = new DGlobalProfile { KingTable = 6 };
			app.Variables["DKingdom"] = new DKingdom { Id_I = "k-1", Mark = 1 };
			((DPlayerProfile)app.Variables["DPlayerProfile"]).Level_K = level;
			RecordingAction scenes = OnApplication<RecordingAction>("Game.SwitchScene");
			GameObject building = new GameObject("carriage");
			// The two rows use different actions, so both openers are checked.
			_ = restaurant ? (AbstractAction)On<OpenRestaurantAction>(building, "Game.OpenKing") : On<OpenCarriageAction>(building, "Game.OpenKing");
			// Fired twice; each pass waits for either a scene switch or an error before the next.
			for (int i = 0; i < 2; i++)
			{
				EventManager.Instance.pushEventAndExcute(LuaUtil.createGameEvent("Game.OpenKing"), building);
				RunUntil(() => scenes.got.Count + errors.got.Count == i + 1);
			}
			// The rivals are asked for once, with matching type "2", even though the opener fired
			// twice.
			Assert.Equal(("2", 1), (Sent<MKingdomOperation>().MatchingType, server.Posts));
			// Rivals are kept weakest first: k-3 at 40, then k-2 at 90.
			Assert.Equal(new[] { "k-3", "k-2" }, Cached<DKingdom>("RandEnemyKings").Select(k => k.Id_I));
			Assert.Equal(enters ? 2 : 0, scenes.got.Count(e => (string)e["sceneName"] == "KingScene"));
			Assert.Equal(enters ? 0 : 2, errors.got.Count(e => (string)e["message"] == "ui.building.carriage.error"));
		}

		// Meals and food.

		[Fact]
		public void ReceiveMealEntryShowsWhileTheMealPageIsSetOpensItForThePlayerAndOnClosingTheBagTakesTheMeal()
		{
			StartServer(("MBagOperation_1.json", J("{'ResBag': {'Id_I': 'bag-1', 'Mark': 2, 'NewHero': 4}, 'ResFoodList': [{'Id_I': 'f-9', 'RefId': 'food-2', 'FoodNum': 1, 'Mark': 1}]}")));
			// An empty page address means the meal page is not set.
			DGlobalProfile global = new DGlobalProfile { EasyAccessWebUrl = "" };
			(app.Variables["DGlobalProfile"], app.Variables["WorldId"], app.Variables["PlayerId"], app.Variables["Token"]) = (global, "w-1", "p-1", "t-1");
			GameObject bag = new GameObject("UIBackpack");
			GameObject entry = Prefabs.Child(bag, "receiveMeal");
			// Open and close share one entry object, each on its own processor on the bag.
			On<OpenReceiveMealAction>(bag, "Game.OpenReceiveMeal").receiveMeal = entry;
			On<CloseReceiveMealAction>(bag, "Game.CloseReceiveMeal").receiveMeal = entry;
			entry.AddComponent<ReceiveMealDelegate>();
			// Without the meal page the entry hides, and a tap meanwhile only says so.
			EventManager.Instance.pushEventAndExcute(LuaUtil.createGameEvent("Game.OpenReceiveMeal"), bag);
			Engine.RunFrames(2);
			entry.SendMessage("OnClick");
			// The entry is hidden, and the tap still reaches the delegate, which only raises the
			// not-open message.
			Assert.Equal((false, "ui.activity.eatbtn.noet"), (entry.activeSelf, (string)Assert.Single(errors.got)["message"]));
			global.EasyAccessWebUrl = "http://meal.example/eat";
			EventManager.Instance.pushEventAndExcute(LuaUtil.createGameEvent("Game.OpenReceiveMeal"), bag);
			Engine.RunFrames(2);
			Assert.True(entry.activeSelf);
			// The OpenURL call is only seen as a console line, so output is captured and restored
			// in finally, even if the tap throws.
			System.IO.StringWriter log = new System.IO.StringWriter();
			System.IO.TextWriter console = System.Console.Out;
			System.Console.SetOut(log);
			try { entry.SendMessage("OnClick"); } finally { System.Console.SetOut(console); }
			// The page address gets worldId, playerId and accessToken from WorldId, PlayerId and
			// Token.
			Assert.Contains("OpenURL http://meal.example/eat?worldId=w-1&playerId=p-1&accessToken=t-1", log.ToString());
			GameEvent close = LuaUtil.createGameEvent("Game.CloseReceiveMeal");
			// The close waits for its delay; after 40 frames the entry is still shown and nothing
			// was sent.
			LuaUtil.setGameEventParam(close, "delay", "1");
			EventManager.Instance.pushEventAndExcute(close, bag);
			Engine.RunFrames(40);
			Assert.True(entry.activeSelf && server.Posts == 0);
			// Once the delay ends, the bag request goes out, and its reply brings food-2 into the
			// food list.
			RunUntil(() => Cached<DFood>("FoodList").Count == 1, 100);
			Assert.Equal(MBagOperationConstants.ADD_BAG_NUM, Sent<MBagOperation>().OpType);
			// The entry is hidden, and the bag takes the reply's NewHero of 4.
			Assert.Equal((false, 4), (entry.activeSelf, ((DBag)app.Variables["DBag"]).NewHero));
		}

		/// <summary>The food picker "UIChooseFood" with its row prefab and grid, and the food detail "UIBackpackDetail-food-new" with its use button.</summary>
		private void ShipFoodScreens()
		{
			UIChooseFoodController picker = Prefabs.Make<UIChooseFoodController>("UIChooseFood");
			// The picker lays its rows out as copies of this prefab in foodGrid.
			picker.foodItemPrefab = Prefabs.Make<UIChooseFoodItemController>("UIChooseFoodItem").gameObject;
			picker.foodGrid.gameObject.AddComponent<UIGrid>();
			AssetBundle.RegisterAsset(picker.name, picker.gameObject);
			UIFoodDetailController detail = Prefabs.Make<UIFoodDetailController>("UIBackpackDetail-food-new");
			// The use button gets the detail's root, through which the choice goes back to the
			// picker's opener.
			Prefabs.Child(detail.gameObject, "use").AddComponent<UseFoodDelegate>().uiRoot = detail.gameObject;
			AssetBundle.RegisterAsset(detail.name, detail.gameObject);
		}

		[Theory]
		[InlineData("PassiveSkillFood", "food-1X2")]
		[InlineData("EnemyFood", "food-2X1")]
		[InlineData("HeroFood", "")]
		[InlineData("GuardianFood", "")]
		public void FoodPickerListsTheFreeCountOfEachFoodWithTheEffectAskedForAndTheChosenOneGoesBackToTheOpener(string type, string rows)
		{
			ShipFoodScreens();
			// food-1 is held in two stacks (2 and 1), and food-2 in one.
			Cached<DFood>("FoodList").AddRange(new[] { new DFood { Id_I = "f-1", RefId = "food-1", FoodNum = 2, Mark = 1 }, new DFood { Id_I = "f-2", RefId = "food-2", FoodNum = 1, Mark = 1 }, new DFood { Id_I = "f-3", RefId = "food-1", FoodNum = 1, Mark = 1 } });
			List<string> chosen = new List<string>();
			// UsedFoods marks one food-1 as already taken, so 2 + 1 - 1 leaves "food-1X2".
			Dictionary<string, object> ask = new Dictionary<string, object> { { "FoodType", type }, { "UsedFoods", new Dictionary<string, int> { { "food-1", 1 } } } };
			// The callback is what the picker calls with the chosen food's spec id.
			UIChooseFoodController picker = UIManager.pushUI("Global", "UIChooseFood", ask, id => chosen.Add(id)).GetComponent<UIChooseFoodController>();
			List<UIChooseFoodItemController> shown = Enumerable.Range(0, picker.foodGrid.childCount).Select(i => picker.foodGrid.GetChild(i).GetComponent<UIChooseFoodItemController>()).ToList();
			Assert.Equal(rows, string.Join(",", shown.Select(r => r.foodSpec.Id + "X" + r.foodNumLabel.text)));
			// Hero and guardian filters list nothing here, so there is nothing to pick.
			if (shown.Count == 0)
				return;
			shown[0].openFoodDetail();
			UIFoodDetailController detail = Top<UIFoodDetailController>();
			// Opened from the picker, the detail is an EatFood detail: use shown, slot hidden.
			Assert.Equal(("EatFood", true, false), (detail.type, detail.useBtn.gameObject.activeSelf, detail.soltBtn.gameObject.activeSelf));
			detail.transform.Find("use").SendMessage("OnClick");
			Assert.Equal(shown[0].foodSpec.Id, Assert.Single(chosen));
		}

		[Fact]
		public void GivingUpACookingDishFreesTheStoveAndItsHero()
		{
			// The give-up reply frees s-2 and sends the hero back to b-1 at Mark 3.
			StartServer(KitchenReply(), ("MFoodCityOperation_4.json", J("{'ResFoodStove': {'Id_I': 's-2', 'State': 1}, 'ResHero': {'Id_I': 'h-1', 'RefId': 'hero-1', 'HomeId': 'b-1', 'Mark': 3}}")));
			// The hero starts housed on the cooking stove s-2.
			Cached<DHero>("HeroList").Add(new DHero { Id_I = "h-1", RefId = "hero-1", HomeId = "s-2", Mark = 1 });
			UIFoodController kitchen = OpenFoodCity();
			Tap(Stove(kitchen, 2));
			RunUntil(() => Top<UIFoodQuickFinishController>() != null);
			Top<UIFoodQuickFinishController>().transform.Find("giveup").SendMessage("OnClick");
			RunUntil(() => Top<UIFoodController>() != null);
			Assert.Equal((MFoodCityOperationConstants.KITCHEN_CANCLE_COOK, 1), (Sent<MFoodCityOperation>().OpType, Sent<MFoodCityOperation>().Index));
			// The stove is idle again, and the hero's newer copy replaces the local one.
			Assert.Equal((1, "b-1"), (Stove(kitchen, 2).foodStoveData.State, Cached<DHero>("HeroList").Single().HomeId));
		}

		// The restaurant's tables, the building slot and the field dialogs.

		/// <summary>The home scene's city with the slot's building mark, its label showing "slot".</summary>
		private HomeController City()
		{
			HomeController city = home.AddComponent<HomeController>();
			city.buildMark = Prefabs.Child(home, "BuildMark").AddComponent<BuildingController>();
			(city.buildMark.textMesh = city.buildMark.gameObject.AddComponent<TextMesh>()).text = "slot";
			return city;
		}

		/// <summary>The main screen as the home scene has it, with the labels its resource refresh writes.</summary>
		private UIMainController MainScreen()
		{
			// The level rows the main screen reads for a level-6 player.
			Row("6", new IPlayer { Id = "6", Power = 60, Exp1 = 100 });
			Row("5", new IPlayer { Id = "5", Exp2 = 0 });
			UIMainController main = Prefabs.Make<UIMainController>("MainUI");
			foreach (string label in new[] { "zuida", "xianyou" })
				Prefabs.Child(main.powerRoot.gameObject, label).AddComponent<UILabel>();
			Prefabs.Child(main.powerRoot.gameObject, "Progress Bar").AddComponent<UISlider>();
			Row("constant-20", new IConstant { Id = "constant-20", Value = 100000 });
			// constInfo and _instance are private, so both are set by reflection. The screen then
			// has its constant without running its own start.
			typeof(UIMainController).GetField("constInfo", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).SetValue(main, FennoDex.Application.FennoDexApplication.getSpecItem<IConstant>("constant-20"));
			// Code that reaches UIMainController through its static _instance finds this screen.
			typeof(UIMainController).GetField("_instance", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Static).SetValue(null, main);
			return main;
		}

		/// <summary>The restaurant opened from the food city's "anniu1" button, its tables shown from the server's reply:
		/// the first done eating with its award, the second not bought yet.</summary>
		private UIFoodController OpenRestaurant(params (string, string)[] replies)
		{
			// The replies of the test come first and the kitchen info reply last. t-0 is done
			// eating with prop-1X5 waiting, and t-1 is not bought yet.
			StartServer(replies.Append(("MFoodCityOperation_12.json", J("{'ResStoveList': [], 'ResFoodStove': {'Id_I': 's-f', 'State': 1}, 'ResTableList': [{'Id_I': 't-0', 'State': 1, "
				+ "'FoodItemId': 'food-1', 'WaitHeroTime': 1, 'DiningEndTime': 2, 'DiningAwardList': ['prop-1X5']}, {'Id_I': 't-1', 'State': 0}]}"))).ToArray());
			// Table prices rise by level: diamondX10, diamondX20, diamondX30.
			foreach (int level in new[] { 1, 2, 3 })
				Row("building-" + level, new IFoodBuilding { Id = "building-" + level, FoodNum = 4, BuyTablePrice = "diamondX" + (10 * level) });
			MainScreen();
			// anniu1 opens the restaurant view, and the test records pop-ups itself.
			return OpenFoodCity("anniu1", false);
		}

		/// <summary>
		/// 0-based, unlike Stove.
		/// </summary>
		private static UITableItemController Table(UIFoodController restaurant, int cell) => restaurant.tableGrid[cell].GetChild(0).GetComponent<UITableItemController>();

		[Fact]
		public void RestaurantTableDoneEatingGivesTheAwardItShowedWhenTapped()
		{
			UIFoodController restaurant = OpenRestaurant(("MFoodCityOperation_7.json", J("{'ResFoodTable': {'Id_I': 't-0', 'State': 1}, 'Award': {'PropList': [{'Id_I': 'pr-1', 'RefId': 'prop-1', 'PropNum': 5, 'Mark': 1}]}}")));
			RecordingAction pops = On<RecordingAction>(appObject, "Game.PopUI");
			// The meal label is the Dinner string; the kitchen view is hidden and the restaurant
			// view shown.
			Assert.Equal(("Dinner", false, true), (restaurant.mealTime.text, restaurant.kitchen.activeSelf, restaurant.restaurant.activeSelf));
			// The unbought t-1 shows its locked animation and the price 10.
			Assert.Equal(("meishi-caowei5Animation", "10"), (Table(restaurant, 1).tableAni.currentState, Table(restaurant, 1).diamondNumText.text));
			// Cell 2 has no server table.
			Assert.Equal("meishi-caowei6Animation", Table(restaurant, 2).tableAni.currentState);
			// The finished table t-0 goes out as index 0.
			Table(restaurant, 0).transform.Find("button").SendMessage("OnClick");
			RunUntil(() => pops.got.Count == 1);
			Assert.Equal((MFoodCityOperationConstants.DINING_GETAWARD, 0), (Sent<MFoodCityOperation>().OpType, Sent<MFoodCityOperation>().Index));
			Assert.Equal(("UICommonHuoDe", "prop-1X5"), ((string)pops.got[0]["uiName"], Awards(pops.got[0])));
			// The award's prop enters the prop list with its 5.
			Assert.Equal(5, Cached<DProp>("PropList").Single().PropNum);
			Assert.Equal("meishi-caowei1Animation", Table(restaurant, 0).tableAni.currentState);
		}

		[Fact]
		public void LockedTableIsBoughtOnlyOnceConfirmedAndAFreeTableOpensTheBagToServeFood()
		{
			// The buy reply unlocks t-1, and its profile sets CurRes[1] to 30.
			UIFoodController restaurant = OpenRestaurant(("MFoodCityOperation_8.json", J("{'ResFoodTable': {'Id_I': 't-1', 'State': 1}, 'PlayerProfile': {'Id_I': 'p-1', 'Mark': 2, 'Level_K': 6, 'CurRes': [1000, 30]}}")));
			OnApplication<PopConfirmDlgAction>(UIManager.POP_CONFIRM_DLG);
			Dialog("CommonConfirm-2");
			RecordingAction bag = On<RecordingAction>(home, "Game.PopUI");
			// Tapping a locked table only opens the confirm dialog; the post count stays at one
			// until onConfirm.
			Table(restaurant, 1).transform.Find("button").SendMessage("OnClick");
			Engine.RunFrames(2);
			Assert.Equal(1, server.Posts);
			Top<ConfirmDialogue>().onConfirm();
			// The bought table shows the animation of a free table.
			RunUntil(() => Table(restaurant, 1).tableAni.currentState == "meishi-caowei1Animation");
			Assert.Equal((MFoodCityOperationConstants.DINING_BUYTABLE, 1), (Sent<MFoodCityOperation>().OpType, Sent<MFoodCityOperation>().Index));
			Assert.Equal(30, ((DPlayerProfile)app.Variables["DPlayerProfile"]).CurRes[1]);
			// The bought table is free: a tap opens the bag to choose the food for it.
			Table(restaurant, 1).transform.Find("button").SendMessage("OnClick");
			Engine.RunFrames(1);
			Dictionary<string, object> param = (Dictionary<string, object>)Assert.Single(bag.got)["param"];
			Assert.Equal(("UIBackpack", "selectfood"), ((string)bag.got[0]["uiName"], (string)param["BagType"]));
			// The bag gets the table's controller, so the food chosen there can be served on it.
			Assert.Same(Table(restaurant, 1), param["tableItemCtr"]);
		}

		[Theory]
		[InlineData("1000", true)]
		[InlineData("100", false)]
		public void SlotIsOfferedAtThePriceForTheCitysBuildingCountAndBoughtOnlyWithTheGoldShown(string gold, bool bought)
		{
			StartServer(("MCityOperation_3.json", J("{'ResCity': {'Id_I': 'city-1', 'SlotType': 3, 'Mark': 2}}")));
			// Price row "2" belongs to a city with two buildings, so the slot costs 300.
			Row("2", new ISlotPrice { Id = "2", Price = new[] { 300 } });
			app.Variables["DCity"] = new DCity { Id_I = "city-1", Mark = 1, BuildingList = new List<string> { "b-1", "b-2" } };
			Dialog("CommonConfirm");
			HomeController city = City();
			On<OpenSlotAction>(home, "Game.OpenSlot");
			// Game.BuyField on the build mark is what the confirm fires when the gold is short.
			RecordingAction buyGold = On<RecordingAction>(city.buildMark.gameObject, "Game.BuyField");
			// The confirm reads the gold from the main screen's label, not from the profile.
			MainScreen().goldLabel.text = gold;
			GameEvent open = LuaUtil.createGameEvent("Game.OpenSlot");
			(open.Param["cityCtrl"], open.Param["buildingCtrl"]) = (city, city.buildMark);
			EventManager.Instance.pushEventAndExcute(open, home);
			Assert.Equal("Slot for 300", Top<ConfirmDialogue>().Text);
			Top<ConfirmDialogue>().onConfirm();
			Engine.RunFrames(1);
			// With 1000 shown, the buy is sent and the city's Mark rises to 2; with 100, only
			// BuyField fires and nothing is sent.
			if (bought)
				RunUntil(() => ((DCity)app.Variables["DCity"]).Mark == 2);
			else
				Engine.RunFrames(20);
			Assert.Equal((bought ? 1 : 0, bought ? 0 : 1), (server.Posts, buyGold.got.Count));
			Assert.Equal(bought ? "city-1" : null, Sent<MCityOperation>()?.Id);
			// A bought slot keeps its "slot" label and takes SlotType 3; otherwise the label is
			// cleared.
			Assert.Equal((bought ? 3 : 0, bought ? "slot" : ""), (city.data.SlotType, city.buildMark.textMesh.text));
			// The dialog closes either way.
			Assert.Null(UIManager.Instance.getCurUI());
		}

		[Theory]
		[InlineData(4, 1000, "No chips")]
		[InlineData(10, 100, "No gold")]
		[InlineData(10, 1000, null)]
		public void ChipCombineSaysWhatIsMissingInADialogThatOnlyCloses(int chips, long gold, string said)
		{
			Dialog("CommonConfirm");
			((IHero)spec["IHero"]["hero-1"]).NeedNum = 10;
			((IHero)spec["IHero"]["hero-1"]).HeroComposePirce = new[] { 500 };
			((DPlayerProfile)app.Variables["DPlayerProfile"]).CurRes[0] = gold;
			// A copy of the prefab, renamed so its name has no clone suffix.
			UIHeroChipSyntheticController screen = Object.Instantiate(Prefabs.Make<UIHeroChipSyntheticController>("UIHeroChipSynthetic"));
			screen.name = "UIHeroChipSynthetic";
			screen.chipData = new DChip { Id_I = "c-1", RefId = "hero-1", ChipNum = chips, Mark = 1 };
			foreach (string name in new[] { "Game.NumNotEnough", "Game.BuyField" })
				On<BuyFieldAction>(screen.gameObject, name);
			GameObject combine = Prefabs.Child(screen.gameObject, "combine");
			combine.AddComponent<ComposeFieldDelegate>().uiRoot = screen.gameObject;
			combine.SendMessage("OnClick");
			Assert.Equal(said, Top<ConfirmDialogue>()?.Text);
			// The dialog only closes.
			Top<ConfirmDialogue>()?.onCancel();
			Assert.Null(UIManager.Instance.getCurUI());
		}

		[Fact]
		public void SlotMarkShowsReadyWhileTheCitysSlotIsOpenAndBelowTheBuildingLimit()
		{
			// The limit of 3 is above the one building given later.
			app.Variables["DGlobalProfile"] = new DGlobalProfile { BuildingLimit = 3 };
			app.Variables["DCity"] = new DCity { Id_I = "city-1", Mark = 1, SlotType = 3 };
			HomeController city = City();
			On<SlotStateAction>(home, "Game.SlotState").cityObject = home;
			GameEvent start = LuaUtil.createGameEvent("Game.SlotState");
			(start.Param["cityCtrl"], start.Param["buildingCtrl"]) = (city, city.buildMark);
			EventManager.Instance.pushEventAndExcute(start, home);
			// Nothing is shown until the city's buildings are known.
			Engine.RunFrames(2);
			// Before BuildingList exists, the label keeps its starting text.
			Assert.Equal("slot", city.buildMark.textMesh.text);
			app.Variables["BuildingList"] = new List<DBuilding> { new DBuilding { Id_I = "b-1", Mark = 1 } };
			Engine.RunFrames(1);
			// One building under the limit, with the slot open, shows ready.
			Assert.Equal("ready", city.buildMark.textMesh.text);
			city.data.SlotType = 1;
			Engine.RunFrames(1);
			// SlotType 1 clears the label in the next frame.
			Assert.Equal("", city.buildMark.textMesh.text);
		}
	}
}
