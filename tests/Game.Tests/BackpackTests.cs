/*
 * Exercises the backpack and equipment screens. The constructor fills spec tables by row type and
 * Id, caches a player, a hero wearing eq-1 and the bag contents in app.Variables, ships the main
 * UI and a Home root whose Game.PopUI processor pushes the screens buttons ask for. Each test
 * registers the prefabs it needs through ShipBackpack, ShipEquipScreens or ShipChipScreens, opens
 * a screen by tap or pushUI, and checks labels, the last message sent and the cached lists the
 * reply rewrote. Replies are JSON built from HeroReply, Items, ChipReply and Profile, each closed
 * by the caller.
 */
using System;
using System.Collections.Generic;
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
	/// The backpack and the hero's equipment: the backpack's tabs and item details, strengthening
	/// (one press), starring up and refining a worn item through the game server stand-in, and
	/// composing equipment from its chips.
	/// </summary>
	public class BackpackTests : GameTestBase
	{
		/// <summary>
		/// Spec tables by type name, then Id; tests take rows back out of it to compare by
		/// reference.
		/// </summary>
		private readonly Dictionary<string, Dictionary<string, object>> spec = new Dictionary<string, Dictionary<string, object>>();
		/// <summary>
		/// CurRes[0] is the gold held (1000, shown as goldNumAll) and tests lower it in place to
		/// trip gold checks; CurRes[1] is what the diamond label shows after the bag reply.
		/// </summary>
		private readonly DPlayerProfile profile = new DPlayerProfile { Id_I = "p1", Level_K = 30, CurExp = 1050, CurRes = new List<long> { 1000, 20 }, CurPower = 40, Mark = 1, TaskList = new List<DTask>() };
		// The worn sword: strengthen level 3 of quality 0, no star, on a level-20 hero.
		private readonly DEquip worn = new DEquip { Id_I = "eq-1", RefId = "equip-1", HeroId = "hero-a", Level = 3, Mark = 1 };
		/// <summary>
		/// hero and sword are changed by the refusal test; each test gets its own instance, so no
		/// change carries over.
		/// </summary>
		private readonly DHero hero;
		private readonly IEquip sword;
		/// <summary>
		/// Opens a ResPlayerProfile object up to its CurRes key; each reply appends the array and
		/// two closing braces, and the bag reply renames the key to PlayerProfile.
		/// </summary>
		private const string Profile = "\"ResPlayerProfile\": {\"Id_I\": \"p1\", \"Level_K\": 30, \"CurExp\": 1050, \"CurPower\": 40, \"Mark\": 2, \"TaskList\": [], \"CurRes\": ";

		/// <summary>
		/// Runs before every test, as xUnit makes a new instance for each.
		/// </summary>
		public BackpackTests()
		{
			LoadBundles("Global");
			Strings("{\"ui.equip.name.equip-1\": \"Iron Sword\", \"ui.common.job.1\": \"Warrior\"}");
			app.Config["spec"] = spec;
			// An empty IGiftShop table, so that spec table exists without rows.
			spec["IGiftShop"] = new Dictionary<string, object>();
			// Strengthen level 4 costs a gem and 200 gold; the first star two gems, a prop-1 and
			// 500 gold (600 the second); refining quality 0 two refine stones and 300 gold.
			sword = new IEquip { Id = "equip-1", Icon = "e1", Star = 2, Job = 1, SuitId = "null", ReinforcementUpMax = 60, NeedNum = 10, ComposePrice = new[] { 400 },
				BattleProperty = new float[] { 100, 50, 0, 0, 0, 0 }, BattleIncrease = new float[] { 10, 5 }, StarUpBattleIncrease = new float[] { 20, 0 },
				QualityNeeds = new[,] { { "prop-ref", "2" } }, QualityPrice = new[] { 300 }, QualityPriceIncreae = new[] { 100 },
				StarUpNeeds = new[,] { { "gem-1", "2", "prop-1", "1" } }, StarUpPrice = new[] { 500 }, StarUpPriceIncrease = new[] { 100 } };
			// Each row goes into the table named by its run-time type, keyed by its Id read by
			// reflection; IEquipLevelUp has only level 4, which the one-press test relies on.
			foreach (object row in new object[] { sword, new IConstant { Id = "constant-20", Value = 100000 }, new IConstant { Id = "constant-21", Value = 999 },
				new IPlayer { Id = "30", Exp1 = 100, Power = 60 }, new IPlayer { Id = "29", Exp2 = 1000 }, new IBag { Id = "ibag-equip", InitCount = 5 },
				new IProp { Id = "prop-1", Icon = "p1", Type = 1 }, new IProp { Id = "prop-ref", Icon = "stone", Type = 1 }, new IProp { Id = "prop-9", Icon = "meishicailiao-3", Type = 26 },
				new IGem { Id = "gem-1", Icon = "g1" }, new IMedica { Id = "medica-1", Icon = "m1" }, new IFood { Id = "food-1", Icon = "shicai-1" }, new IHero { Id = "h-1", MaxLevel = 80 },
				new IEquipLevelUp { Id = "4", ReinforcementPrice = new[] { 200 }, ConsumeProp = new[] { "gem-1X1", "null" } } })
			{
				if (!spec.ContainsKey(row.GetType().Name))
					spec[row.GetType().Name] = new Dictionary<string, object>();
				spec[row.GetType().Name][(string)row.GetType().GetProperty("Id").GetValue(row)] = row;
			}

			// hero-a is level 20 and wears worn, the same instance that HeroList holds.
			hero = new DHero { Id_I = "hero-a", RefId = "h-1", Level = 20, Mark = 1, Equip = new List<DEquip> { worn } };
			// The player's data as the login leaves it, and what the main screen reads.
			foreach (var (key, value) in new (string, object)[] { ("DPlayerProfile", profile), ("DGlobalProfile", new DGlobalProfile { EquipQualityLimit = 10 }),
				("DCity", new DCity { Id_I = "c1", Mark = 1 }), ("DBag", new DBag { Id_I = "b1", Mark = 1, HeroList = new Dictionary<string, string>(), DheroList = new Dictionary<string, string>() }),
				("HeroList", new List<DHero> { hero }), ("EquipList", new List<DEquip> { new DEquip { Id_I = "eq-2", RefId = "equip-1", Mark = 1 } }),
				("GemList", new List<DGem> { new DGem { Id_I = "g-1", RefId = "gem-1", GemNum = 3, Mark = 1 } }),
				("PropList", new List<DProp> { Prop("pr-1", "prop-1", 2), Prop("pr-r", "prop-ref", 1), Prop("pr-9", "prop-9", 5) }),
				("MedicaList", new List<DMedica> { new DMedica { Id_I = "md-1", RefId = "medica-1", MedicaNum = 4, Mark = 1 } }),
				("EquipChipList", new List<DChip> { new DChip { Id_I = "ch-1", RefId = "equip-1", ChipNum = 10, Mark = 1 } }),
				("FoodList", new List<DFood>()), ("HeroChipList", new List<DChip>()), ("HeroBagList", new List<DHero>()), ("isFriendHome", false), ("current_scene", "Home"),
				("world", new DWorld()), ("DungeonList", new List<DDungeon>()), ("DVip", new DVip()), ("New_Gift", false), ("Luxury_gift", false), ("Exchange_activity", false) })
				app.Variables[key] = value;
			// ShipMainUI sets UIMainController.Instance, read just below and by the gold and
			// diamond assertions.
			ShipMainUI();

			// The home scene's root, whose processor opens the screens its buttons ask for.
			GameObject home = new GameObject("Home");
			home.transform.SetParent(appObject.transform, false);
			// The Home root hands its main screen object to HomeController.
			home.AddComponent<HomeController>().mainUIObject = UIMainController.Instance.gameObject;
			app.Variables["HomeRoot"] = home;
			// Game.PopUI fired at HomeRoot is pushed by PopUIAction.
			On<PopUIAction>(home, "Game.PopUI");
		}

		/// <summary>
		/// A prop row of the bag with the given count, at Mark 1.
		/// </summary>
		private static DProp Prop(string id, string refId, int num) => new DProp { Id_I = id, RefId = refId, PropNum = num, Mark = 1 };

		private static T On<T>(GameObject target, string fireKey) where T : AbstractAction
		{
			ActionProcessor processor = target.AddComponent<ActionProcessor>();
			// The action sits on a new root object named after its fireKey, repeating on every
			// fire; each call adds another processor to target.
			T action = new GameObject(fireKey).AddComponent<T>();
			(action.fireKey, action.actionType) = (fireKey, ActionType.AT_REPEAT);
			processor.actionList = new ActionCollection();
			processor.actionList.Param.Add(new ActionCollectionItem { Action = action });
			return action;
		}

		private static void Click(Component c) => c.gameObject.SendMessage("OnClick");
		private static T Screen<T>() where T : Component => UIManager.Instance.getCurUI().GetComponent<T>();
		private T Sent<T>() where T : class => server.Received.FindLast(m => m is T) as T;
		private List<T> Cached<T>(string key) => (List<T>)app.Variables[key];
		/// <summary>
		/// Joins the labels with spaces, writing "-" for a hidden one; e.g. "130 +20 65 -" when the
		/// fourth label is hidden.
		/// </summary>
		private static string Texts(UILabel[] labels) => string.Join(" ", Array.ConvertAll(labels, l => l.gameObject.activeSelf ? l.text : "-"));
		private static bool Shown(Transform root, string child) => root.Find(child).gameObject.activeSelf;

		/// <summary>
		/// count children named name0, name1, ... each given a new T, in index order.
		/// </summary>
		private static T[] Widgets<T>(Component parent, string name, int count) where T : Component =>
			System.Linq.Enumerable.ToArray(System.Linq.Enumerable.Select(System.Linq.Enumerable.Range(0, count), i => Prefabs.Child(parent.gameObject, name + i).AddComponent<T>()));

		/// <summary>A button of a screen's prefab: the project's handler on it, pointed at the screen.</summary>
		private static T Handler<T>(GameObject button, Component screen) where T : Component
		{
			// A UIButton is added only when missing, so a button the prefab already has is kept.
			if (button.GetComponent<UIButton>() == null)
				button.AddComponent<UIButton>();
			T handler = button.AddComponent<T>();
			// Points the handler at the screen through uiRoot, else rootCtrl, as the GameObject or
			// the component by the field's type; a handler with neither field stays unset.
			System.Reflection.FieldInfo root = typeof(T).GetField("uiRoot") ?? typeof(T).GetField("rootCtrl");
			root?.SetValue(handler, root.FieldType == typeof(GameObject) ? screen.gameObject : (object)screen);
			return handler;
		}

		/// <summary>
		/// A screen's prefab (its controller and the widgets its fields name), shipped in Global,
		/// with its star rows' stars and its effect hidden with its particles, as the art has them.
		/// </summary>
		private static T Ship<T>(string name, string starPrefix = null, Func<T, Transform[]> starRows = null, Func<T, GameObject> effect = null) where T : Component
		{
			T screen = Prefabs.Make<T>(name);
			// Each star row gets five children starPrefix1 to starPrefix5, whose active state
			// tests read, e.g. xing-1 or 3.
			foreach (Transform row in starRows == null ? new Transform[0] : starRows(screen))
				for (int i = 1; i <= 5; i++)
					Prefabs.Child(row.gameObject, starPrefix + i);
			// The effect starts hidden with a ParticleSystem on it; the star-up and refine tests
			// wait for it to show and hide.
			if (effect != null)
			{
				effect(screen).AddComponent<ParticleSystem>();
				effect(screen).SetActive(false);
			}
			AssetBundle.RegisterAsset(name, screen.gameObject);
			return screen;
		}

		// Backpack tabs and details.

		/// <summary>
		/// The "UIBackpack" screen: its count and caption labels, grids, tabs, and the slots, whose
		/// detail button sits on the slot's "diban/property" part that empty slots hide.
		/// </summary>
		private UIBackpackController ShipBackpack()
		{
			UIBackpackController bag = Prefabs.Make<UIBackpackController>("UIBackpack");
			// The labels are found by key through gameObjectParam; shijigeshu is the count each
			// tab writes.
			bag.gameObjectParam = new GameObjectCollection();
			foreach (string label in new[] { "shijigeshu", "label1", "label2", "label3" })
				bag.gameObjectParam.param.Add(new GameObjectCollectionItem { key = label, obj = Prefabs.Child(bag.gameObject, label).AddComponent<UILabel>().gameObject });
			foreach (Transform grid in new[] { bag.chipGridTransform, bag.gemGridTransform, bag.medicaGridTransform, bag.propGridTransform, bag.equipGridTransform, bag.foodItemTransform, bag.foodMaterialItemTransform })
				grid.gameObject.AddComponent<UIGrid>();
			// Every non-equip item kind shares the BagItem slot with a prop-detail handler;
			// equipment uses BagEquip with an equip-detail handler.
			bag.propItemPrefab = bag.gemItemPrefab = bag.medicaItemPrefab = bag.chipItemPrefab = bag.foodItemPrefab = bag.foodMaterialItemPrefab = Slot<OpenPropDetailDelegate>("BagItem");
			bag.equipItemPrefab = Slot<OpenEquipDetailDelegate>("BagEquip");
			// Each tab's handler points at the bag; the first test taps them in this order.
			Handler<SwitchEquipToggleDelegate>(Prefabs.Child(bag.gameObject, "equipTab"), bag);
			Handler<SwitchPropToggleDelegate>(Prefabs.Child(bag.gameObject, "propTab"), bag);
			Handler<SwitchGemToggleDelegate>(Prefabs.Child(bag.gameObject, "gemTab"), bag);
			Handler<SwitchMedicaToggleDelegate>(Prefabs.Child(bag.gameObject, "medicaTab"), bag);
			AssetBundle.RegisterAsset("UIBackpack", bag.gameObject);
			return bag;
		}

		private static GameObject Slot<T>(string name) where T : Component
		{
			UIBackItemController slot = Prefabs.Make<UIBackItemController>(name);
			// The handler sits on diban/property/open, the path Open taps.
			Handler<T>(Prefabs.Child(Prefabs.Child(Prefabs.Child(slot.gameObject, "diban"), "property"), "open"), slot);
			return slot.gameObject;
		}

		private static void Open(Transform grid, int slot)
		{
			// Slots are children named by number, so Open(grid, 2) taps the child named 2.
			grid.Find(slot + "/diban/property/open").gameObject.SendMessage("OnClick");
			Engine.RunFrames(1);
		}

		[Fact]
		public void BagButtonOpensTheBackpackWhoseTabsCountTheirItemsAndWhoseSlotsOpenTheirDetail()
		{
			ShipBackpack();
			// The prop detail has no controller of its own in the project.
			AssetBundle.RegisterAsset("UIBackpackDetail-2", Prefabs.Make<UIController>("UIBackpackDetail-2").gameObject);
			// The equipment detail with its button groups by open type: king, equip, bag, buy.
			UIKingEquipDetailInfoController detail = Ship<UIKingEquipDetailInfoController>("UIKingDetailInfo-1");
			detail.type = Array.ConvertAll(new[] { "king", "equip", "bag", "buy" }, n => Prefabs.Child(detail.gameObject, n));
			On<PopUIAction>(appObject, "Game.PopUI");
			// The main screen's bag button; the scene gives it an empty text as its data.
			PopUIDelegate bagButton = new GameObject("Bag").AddComponent<PopUIDelegate>();
			(bagButton.uiName, bagButton.bundleName, bagButton.transData) = ("UIBackpack", "Global", "");

			// Through PopUIDelegate with an empty text as transData, as the main screen does it.
			Click(bagButton);
			UIBackpackController bag = Screen<UIBackpackController>();
			Engine.RunFrames(1);
			UILabel count = bag.gameObjectParam.getValue("shijigeshu").GetComponent<UILabel>();
			var counts = new List<string> { count.text };
			// The count is read after each tab tap, giving chips, then equip, prop, gem and
			// medicine.
			foreach (string tab in new[] { "equipTab", "propTab", "gemTab", "medicaTab" })
			{
				Click(bag.transform.Find(tab));
				counts.Add(count.text);
			}

			// The screen opens on the chips (none). Items are the gems, the props but cooking
			// materials (type 26) and the medicines; the medicine tab counts the gems too.
			Assert.Equal(new[] { "0", "1", "4", "1", "2" }, counts);
			// Five slots for four items, so slot 5 is the empty one the next test taps.
			Assert.Equal(5, bag.propGridTransform.childCount);
			// Slot 2 of the item grid holds prop-1, opened with reason bag.
			Open(bag.propGridTransform, 2);
			Assert.Equal("UIBackpackDetail-2", Screen<UIController>().name);
			var param = (Dictionary<string, object>)Screen<UIController>().transData;
			Assert.Equal(new object[] { spec["IProp"]["prop-1"], "bag" }, new[] { param["spec"], param["reason"] });
			// Slot 1 of the equipment grid holds eq-2, opened with openType bag.
			Open(bag.equipGridTransform, 1);
			Assert.Equal("UIKingDetailInfo-1", Screen<UIKingEquipDetailInfoController>().name);
			param = (Dictionary<string, object>)Screen<UIKingEquipDetailInfoController>().transData;
			Assert.Equal(new object[] { sword, "bag" }, new[] { param["equipInfo"], param["openType"] });
		}

		[Fact]
		public void EmptySlotOpensNothingEquipOpensInEquipModeWhileTheKingsIsSetAndCookingItemsOpenTheirDetail()
		{
			ShipBackpack();
			RecordingAction popups = On<RecordingAction>(appObject, "Game.PopUI");
			UIBackpackController bag = UIManager.pushUI("Global", "UIBackpack", "").GetComponent<UIBackpackController>();
			UIFoodMaterialItemController item = Prefabs.Make<UIFoodMaterialItemController>("UIFoodMaterialItem");
			OpenMaterialButtonDelegate button = item.gameObject.AddComponent<OpenMaterialButtonDelegate>();
			button.materialItem = item;

			// Slot 5 holds no item: nothing is pushed.
			Open(bag.propGridTransform, 5);
			Assert.Empty(popups.got);
			// Only the key counts, whatever it holds.
			app.Variables["kingEquipMod"] = false;
			// With the kingEquipMod key present, the equipment opens with openType equip instead
			// of bag.
			Open(bag.equipGridTransform, 1);
			// The item's sprite, from its table, tells a material from a food.
			item.setData("prop-9", 3);
			Click(button);
			item.setData("food-1", 1);
			Click(button);
			Engine.RunFrames(1);

			Assert.Equal(new object[] { "UIKingDetailInfo-1", "UIBackpackDetail-foodMetarial", "UIBackpackDetail-food-new" }, popups.got.ConvertAll(e => e["uiName"]));
			var param = popups.got.ConvertAll(e => (Dictionary<string, object>)e["param"]);
			Assert.Equal("equip", param[0]["openType"]);
			Assert.Same(spec["IProp"]["prop-9"], param[1]["spec"]);
			// A material's detail carries no reason; a food's carries BagType next to foodInfo.
			Assert.False(param[1].ContainsKey("reason"));
			Assert.Equal(new object[] { spec["IFood"]["food-1"], "BagType" }, new[] { param[2]["foodInfo"], param[2]["reason"] });
		}

		// Enlarge the equipment bag.

		[Fact]
		public void AddBagButtonEnlargesTheEquipmentBagAndShowsTheDiamondsLeft()
		{
			// The bag reply keeps 1000 gold and leaves 15 diamonds, which the diamond label then
			// shows.
			StartServer(("MBagOperation_1.json", "{\"ResBag\": {\"Id_I\": \"b1\", \"Mark\": 2}, " + Profile.Replace("ResPlayerProfile", "PlayerProfile") + "[1000, 15]}}"));
			Click(new GameObject("add").AddComponent<AddBagNumDelegate>());
			RunUntil(() => ((DBag)app.Variables["DBag"]).Mark == 2);
			MBagOperation sent = Sent<MBagOperation>();
			// BagRefId is ibag-equip, the IBag row of the equipment bag.
			Assert.Equal((MBagOperationConstants.ADD_BAG_NUM, "b1", "ibag-equip", "15"), (sent.OpType, sent.BagId, sent.BagRefId, UIMainController.Instance.diamondLabel.text));
		}

		// Strengthen, star up and refine.

		/// <summary>
		/// The equipment icon, the detail popup (UIBackpackDetail-3) with its buttons, and the
		/// strengthen (UIEquipUP), refine (UIEquipUPUP) and star-up (UIEquipUPUPUP) screens.
		/// </summary>
		private GameObject ShipEquipScreens()
		{
			// The icon every equipment screen puts in its anchor; its tap opens the detail.
			UIEquipIconController icon = Prefabs.Make<UIEquipIconController>("UIEquipIcon");
			icon.gameObject.AddComponent<BoxCollider>();
			icon.gameObject.AddComponent<OpenInfoEquipDetailDelegate>().uiRoot = icon.gameObject;

			UIEquipDetailController detail = Ship<UIEquipDetailController>("UIBackpackDetail-3", "xing-", d => new[] { d.starRoot });
			detail.equipAttribute = Widgets<UILabel>(detail, "attribute", 2);
			// qh, oneUp, jl and sx get the strengthen, one-press, refine and star-up handlers,
			// each pointed at the detail.
			Handler<ToEquipUpDelegate>(detail.qhButton.gameObject, detail);
			Handler<OnePressUpEquipDelegate>(detail.oneUpButton.gameObject, detail);
			Handler<OpenRefineUpDelegate>(detail.jlButton.gameObject, detail);
			Handler<OpenEquipStarUpDelegate>(detail.sxButton.gameObject, detail);

			UIEquipUpController up = Ship<UIEquipUpController>("UIEquipUP");
			// Twelve attribute labels; the strengthen test reads only the first four.
			up.equipAttribute = Widgets<UILabel>(up, "attribute", 12);
			Handler<CompleteEquipUpDelegate>(Prefabs.Child(up.gameObject, "finish"), up);

			UIEquipRefineController refine = Ship<UIEquipRefineController>("UIEquipUPUP", effect: r => r.effect);
			refine.equipAttribute = Widgets<UILabel>(refine, "attribute", 4);
			Handler<ToRefineDelegate>(refine.canStrengthen, refine);

			UIEquipStarUpController star = Ship<UIEquipStarUpController>("UIEquipUPUPUP", "xing-", u => new[] { u.starRoot1, u.starRoot2 }, u => u.effect);
			(star.needIcon, star.needNum, star.needNumAll) = (Widgets<UISprite>(star, "needIcon", 2), Widgets<UILabel>(star, "needNum", 2), Widgets<UILabel>(star, "needNumAll", 2));
			star.equipAttribute = Widgets<UILabel>(star, "attribute", 4);
			Handler<EquipStarUpDelegate>(star.canUp, star);
			(detail.equipPrefab, up.equipPrefab, refine.equipPrefab, star.equipPrefab) = (icon.gameObject, icon.gameObject, icon.gameObject, icon.gameObject);
			return icon.gameObject;
		}

		/// <summary>The detail of the worn sword, as its icon on the hero's screen opens it.</summary>
		private UIEquipDetailController OpenDetail()
		{
			// A copy of the icon, set to the worn sword of hero-a, is tapped; one frame lets the
			// detail push.
			UIEquipIconController icon = UnityEngine.Object.Instantiate(ShipEquipScreens()).GetComponent<UIEquipIconController>();
			icon.setInfo(worn, sword);
			icon.heroData = hero;
			Click(icon);
			Engine.RunFrames(1);
			return Screen<UIEquipDetailController>();
		}

		/// <summary>The reply's hero, wearing the sword as the server left it.</summary>
		private static string HeroReply(string equip, int mark) => "{\"ResHero\": {\"Id_I\": \"hero-a\", \"RefId\": \"h-1\", \"Level\": 20, \"Mark\": " + mark
			+ ", \"Equip\": [{\"Id_I\": \"eq-1\", \"RefId\": \"equip-1\", \"HeroId\": \"hero-a\", \"Mark\": " + mark + ", " + equip + "}]}, ";

		/// <summary>
		/// Builds a ResXList entry with XNum counts at Mark 2, ending in a comma so the next part
		/// follows; Items("Gem", ...) gives ResGemList with GemNum.
		/// </summary>
		private static string Items(string list, params (string id, string refId, int num)[] items) => "\"Res" + list + "List\": ["
			+ string.Join(", ", Array.ConvertAll(items, i => "{\"Id_I\": \"" + i.id + "\", \"RefId\": \"" + i.refId + "\", \"" + list + "Num\": " + i.num + ", \"Mark\": 2}")) + "], ";

		/// <summary>
		/// The icon a screen put under its anchor.
		/// </summary>
		private static UIEquipIconController Icon(Transform anchor) => anchor.GetChild(0).GetComponent<UIEquipIconController>();

		[Fact]
		public void OnePressOnTheWornItemsDetailStrengthensItThroughTheServerAndShowsTheNewLevel()
		{
			// Reply: sword at level 4, the gem down to 2 and gold to 800.
			StartServer(("MEquipOperation_" + MEquipOperationConstants.EQUIP_UP_FOR_ONEPRESSS + ".json", HeroReply("\"Level\": 4", 2) + Items("Gem", ("g-1", "gem-1", 2)) + Profile + "[800, 20]}}"));

			UIEquipDetailController detail = OpenDetail();

			// Level 3 gives +3 and the base 100 and 50 grown by 10 and 5 a level: 100 + 3 × 10 =
			// 130, 50 + 3 × 5 = 65.
			Assert.Equal("Iron Sword +3 130 65", detail.equipName.text + " " + Icon(detail.equipAnchor).reinforce.text + " " + Texts(detail.equipAttribute));
			// Worn, at level 3 of a 10-level quality band, it can be strengthened and starred up (and
			// the player holds what that costs), not refined.
			Assert.Equal(new[] { true, true, true, false, true, true, false, true }, new[] { detail.operateRoot.activeSelf, detail.qhButton.isEnabled, detail.oneUpButton.isEnabled,
				detail.jlButton.isEnabled, detail.sxButton.isEnabled, detail.qhRemind.activeSelf, detail.jlRemind.activeSelf, detail.sxRemind.activeSelf });

			Click(detail.oneUpButton);
			// Waits on the detail's own equipData, which the reply's hero replaces.
			RunUntil(() => detail.equipData.Level == 4);

			MEquipOperation sent = Sent<MEquipOperation>();
			Assert.Equal(MEquipOperationConstants.EQUIP_UP_FOR_ONEPRESSS, sent.OpType);
			Assert.Equal(new[] { "eq-1", "hero-a", "c1", "b1" }, new[] { sent.ResEquip.Id_I, sent.HeroId, sent.CityId, sent.BagId });
			// The detail's hero becomes the single hero the reply put in HeroList.
			Assert.Same(Assert.Single(Cached<DHero>("HeroList")), detail.heroData);
			Assert.Equal((4, 2, "800"), (detail.heroData.Equip[0].Level, Assert.Single(Cached<DGem>("GemList")).GemNum, UIMainController.Instance.goldLabel.text));
			// Level 4: 100 + 40 = 140 and 50 + 20 = 70.
			Assert.Equal("+4 140 70", Icon(detail.equipAnchor).reinforce.text + " " + Texts(detail.equipAttribute));
			// The table has no level 5: nothing tells the player they can pay for it.
			Assert.False(detail.qhRemind.activeSelf);
		}

		[Fact]
		public void OnePressIsRefusedUnsentAtTheCapWithoutTheGemOrGoldAndAtThePlayersOrHerosLevel()
		{
			StartServer();
			RecordingAction errors = OnApplication<RecordingAction>(FrameworkEventType.COMMON_ERROR);
			UIEquipDetailController detail = OpenDetail();

			// Each change trips a check made before the last one's.
			foreach (Action change in new Action[] { () => hero.Level = 3, () => profile.Level_K = 3, () => profile.CurRes[0] = 100,
				() => Cached<DGem>("GemList")[0].GemNum = 0, () => Cached<DGem>("GemList").Clear(), () => sword.ReinforcementUpMax = 3 })
			{
				// Changes are kept: first hero level 3 equals the sword's level 3, then player
				// level 3, 100 gold of 200, 0 gems, no gem, cap 3; so the cap is checked first and
				// the hero's level last.
				change();
				Click(detail.oneUpButton);
			}
			Engine.RunFrames(2);

			// One error for each click, in the order the changes were made.
			Assert.Equal(new object[] { "ui.equipLv.not.more.than.hero", "ui.equipLv.not.more.than.player", "ui.have.no.enough.up.gold", "ui.have.no.enough.this.gem", "ui.have.no.this.gem", "ui.equipLv.not.more.than.upLimit" },
				errors.got.ConvertAll(e => e["message"]));
			Assert.Equal(0, server.Posts);
		}

		[Fact]
		public void StrengthenButtonOpensTheStrengthenScreenForTheItemAndItsFinishButtonClosesIt()
		{
			UIEquipDetailController detail = OpenDetail();

			Click(detail.qhButton);
			Engine.RunFrames(1);

			UIEquipUpController up = Screen<UIEquipUpController>();
			// popUINumber 2 is how finish pops back to the detail.
			Assert.Equal((worn, 2), (up.equipData, up.closeDlg.popUINumber));
			// Level 4 costs 200 gold and one gem (IEquipLevelUp 4); each attribute shows its value
			// and one level's growth, 130 +10 and 65 +5.
			Assert.Equal("200 1 130 +10 65 +5", up.goldNum.text + " " + up.gemNeedNum.text + " " + string.Join(" ", Array.ConvertAll(up.equipAttribute, l => l.text), 0, 4));
			Click(up.transform.Find("finish"));
			Assert.True(up == null);
			Assert.Same(detail.gameObject, UIManager.Instance.getCurUI());
		}

		[Fact]
		public void StarUpShowsWhatTheStarCostsSendsItAndAfterTheStoneEffectShowsTheStarredItem()
		{
			// Reply: Star 1, gem-1 down to 1, prop-1 to 1, prop-ref kept and gold 500.
			StartServer(("MEquipOperation_" + MEquipOperationConstants.EQUIP_STAR_UP + ".json", HeroReply("\"Level\": 3, \"Star\": 1", 2) + Items("Gem", ("g-1", "gem-1", 1))
				+ Items("Prop", ("pr-1", "prop-1", 1), ("pr-r", "prop-ref", 1), ("pr-9", "prop-9", 5)) + Profile + "[500, 20]}}"));
			UIEquipDetailController detail = OpenDetail();

			Click(detail.sxButton);
			Engine.RunFrames(1);
			UIEquipStarUpController star = Screen<UIEquipStarUpController>();
			UIButton starUp = star.canUp.GetComponent<UIButton>();

			// StarUpNeeds asks 2 gem-1 and 1 prop-1, against 3 and 2 held.
			Assert.Equal("2 1 / 3 2", Texts(star.needNum) + " / " + Texts(star.needNumAll));
			// StarUpPrice 500 against 1000 held.
			Assert.Equal("g1 p1 500 1000", string.Join(" ", star.needIcon[0].spriteName, star.needIcon[1].spriteName, star.goldNum.text, star.goldNumAll.text));
			// StarUpBattleIncrease adds 20 to the first attribute and 0 to the second, whose
			// growth label is hidden.
			Assert.Equal("130 +20 65 -", Texts(star.equipAttribute));
			// With no star yet, starRoot2 shows the next star and starRoot1 none.
			Assert.True(Shown(star.starRoot2, "xing-1") && !Shown(star.starRoot1, "xing-1") && starUp.isEnabled);

			Click(starUp);
			// The button disables at once, so one tap sends one star-up.
			Assert.False(starUp.isEnabled);
			RunUntil(() => star.effect.activeSelf);

			Assert.Equal((MEquipOperationConstants.EQUIP_STAR_UP, 1), (Sent<MEquipOperation>().OpType, Cached<DHero>("HeroList")[0].Equip[0].Star));
			// The cache keeps what the reply lists, with its counts.
			Assert.Equal(1, Assert.Single(Cached<DGem>("GemList")).GemNum);
			Assert.Equal(new[] { 1, 1, 5 }, Cached<DProp>("PropList").ConvertAll(p => p.PropNum));
			// close stays disabled while the effect plays.
			Assert.False(star.close.isEnabled);

			// Once close is enabled the effect is hidden and the screen shows the starred item.
			RunUntil(() => star.close.isEnabled);
			Assert.True(!star.effect.activeSelf && star.equipData.Star == 1 && Shown(star.starRoot1, "xing-1"));
			// The second star costs 600 gold, more than the 500 left.
			Assert.Equal("600 500", star.goldNum.text + " " + star.goldNumAll.text);
			Assert.False(starUp.isEnabled);
		}

		[Fact]
		public void RefineNeedsItsStonesAndGoldThenSendsAndRebuildsFromTheRefinedItemWhenTheEffectIsOver()
		{
			// Reply: quality 1 at level 0, the stones gone from PropList and gold 700.
			StartServer(("MEquipOperation_" + MEquipOperationConstants.EQUIP_QUALITY_UP + ".json", HeroReply("\"Level\": 0, \"Quality\": 1", 3)
				+ Items("Prop", ("pr-1", "prop-1", 2), ("pr-9", "prop-9", 5)) + Profile + "[700, 20]}}"));
			RecordingAction errors = OnApplication<RecordingAction>(FrameworkEventType.COMMON_ERROR);
			// pr-r is taken out before the screen opens, so the first tap finds no stones.
			DProp stones = Cached<DProp>("PropList")[1];
			Cached<DProp>("PropList").Remove(stones);
			UIEquipDetailController detail = OpenDetail();

			Click(detail.jlButton);
			Engine.RunFrames(1);
			UIEquipRefineController refine = Screen<UIEquipRefineController>();
			UIButton refineButton = refine.canStrengthen.GetComponent<UIButton>();

			Assert.Equal(2, refine.closeDlg.popUINumber);
			// QualityNeeds asks 2 stones, 0 held; QualityPrice 300 against 1000 held.
			Assert.Equal("2 0 300 1000", string.Join(" ", refine.propNeedNum.text, refine.propNumAll.text, refine.goldNum.text, refine.goldNumAll.text));
			// Refined, the item counts ten levels more, at level 0 of its new quality.
			Assert.Equal("130 +70 65 +35", Texts(refine.equipAttribute));
			// No stones: the no-prop error.
			Click(refineButton);
			// Shown again, the screen finds the stones the player holds now.
			Cached<DProp>("PropList").Add(stones);
			refine.gameObject.SetActive(false);
			refine.gameObject.SetActive(true);
			Assert.Equal("1", refine.propNumAll.text);
			// One stone of two: the not-enough error.
			Click(refineButton);
			(stones.PropNum, profile.CurRes[0]) = (2, 200);
			// Two stones but 200 gold of 300: the gold error, and still nothing is sent.
			Click(refineButton);
			Assert.Equal(0, server.Posts);
			profile.CurRes[0] = 1000;
			// With 1000 gold every check passes; the button disables as the request goes out.
			Click(refineButton);
			Assert.False(refineButton.isEnabled);
			RunUntil(() => refine.effect.activeSelf);

			Assert.Equal(new object[] { "ui.have.no.this.prop", "ui.have.no.enough.this.prop", "ui.have.no.enough.refine.gold" }, errors.got.ConvertAll(e => e["message"]));
			Assert.Equal((MEquipOperationConstants.EQUIP_QUALITY_UP, 1), (Sent<MEquipOperation>().OpType, Cached<DHero>("HeroList")[0].Equip[0].Quality));
			// The stones the reply no longer lists were used up.
			Assert.Equal(new[] { "prop-1", "prop-9" }, Cached<DProp>("PropList").ConvertAll(p => p.RefId));
			// Enabled again once the effect is over and the screen is rebuilt.
			RunUntil(() => refineButton.isEnabled);
			// Quality 1 costs 300 + 100 = 400 from QualityPriceIncreae, and the replied 700 is
			// held.
			Assert.Equal("1 400 700", refine.equipData.Quality + " " + refine.goldNum.text + " " + refine.goldNumAll.text);
		}

		// Composing equipment from chips.

		/// <summary>The chip list (UIEquipChip) with its icon, the compose screen and the success popup.</summary>
		private void ShipChipScreens()
		{
			// The chip icon's stars are xing-1 to xing-5; choose is wired to the icon.
			UIEquipChipIconController icon = Ship<UIEquipChipIconController>("UIEquipChipIcon", "xing-", i => new[] { i.star });
			Handler<ChooseChipDelegate>(Prefabs.Child(icon.gameObject, "choose"), icon);
			UIEquipChipController list = Ship<UIEquipChipController>("UIEquipChip");
			list.itemPrefab = icon.gameObject;
			list.gridTransform.gameObject.AddComponent<UIGrid>();
			list.heroGirdTransform.gameObject.AddComponent<UIGrid>();
			// The compose and success star rows use bare digits 1 to 5 as children.
			UIEquipChipSyntheticController compose = Ship<UIEquipChipSyntheticController>("UIEquipChipSynthetic", "", c => new[] { c.starTrans1, c.starTrans2, c.starTrans3 });
			// The compose button sits under canCompase, which hides when composing is refused.
			Handler<ComposeChipDelegate>(Prefabs.Child(compose.canCompase.gameObject, "compose"), compose);
			UIEquipChipSuccessController success = Ship<UIEquipChipSuccessController>("UIEquipChipSuccess", "", c => new[] { c.starTransform });
			Handler<PopChipSyntheicDelegate>(Prefabs.Child(success.gameObject, "ok"), success);
		}

		/// <summary>
		/// The chip with left pieces and the new eq-9; left 0 drops the chip from the cache, 4
		/// keeps it.
		/// </summary>
		private static string ChipReply(int left) => "{\"ResChip\": {\"Id_I\": \"ch-1\", \"RefId\": \"equip-1\", \"ChipNum\": " + left + ", \"Mark\": 2}, \"ResEquip\": {\"Id_I\": \"eq-9\", \"RefId\": \"equip-1\", \"Mark\": 1}, ";

		private static void Compose(UIEquipChipSyntheticController screen) => Click(screen.canCompase.Find("compose"));

		[Fact]
		public void ChosenChipOpensItsComposeScreenWhoseButtonMakesTheEquipmentThroughTheServer()
		{
			// The reply uses all ten chips and leaves 600 gold.
			StartServer(("MChipOperation_" + MChipOperationConstants.EQUIP_CHIP + ".json", ChipReply(0) + Profile + "[600, 20]}}"));
			ShipChipScreens();
			UIEquipChipController list = UIManager.pushUI("Global", "UIEquipChip", null).GetComponent<UIEquipChipController>();
			UIEquipChipIconController icon = list.gridTransform.Find("1").GetComponent<UIEquipChipIconController>();
			// 10 held of NeedNum 10.
			Assert.Equal("10/10", icon.nowNum.text + "/" + icon.needNum.text);

			Click(icon.transform.Find("choose"));
			Engine.RunFrames(2);
			UIEquipChipSyntheticController compose = Screen<UIEquipChipSyntheticController>();
			// ComposePrice 400; ten held of ten needed.
			Assert.Equal("Iron Sword 10 10 400", string.Join(" ", compose.equipName.text, compose.hasChipNum.text, compose.needChipNum.text, compose.costMoney.text));
			Assert.True(compose.canCompase.gameObject.activeSelf && !compose.canNotCompase.gameObject.activeSelf);
			// Star 2: child 2 shown, 3 hidden.
			Assert.True(Shown(compose.starTrans1, "2") && !Shown(compose.starTrans1, "3"));

			Compose(compose);
			// eq-9 joins EquipList after eq-2.
			RunUntil(() => Cached<DEquip>("EquipList").Count == 2);
			Engine.RunFrames(1);

			MChipOperation sent = Sent<MChipOperation>();
			Assert.Equal((MChipOperationConstants.EQUIP_CHIP, "ch-1", "b1", "c1"), (sent.OpType, sent.Id, sent.BagId, sent.CityId));
			Assert.Equal(("eq-9", "600"), (Cached<DEquip>("EquipList")[1].Id_I, UIMainController.Instance.goldLabel.text));
			// The last chips were used: the chip leaves the list.
			Assert.Empty(Cached<DChip>("EquipChipList"));
			UIEquipChipSuccessController success = Screen<UIEquipChipSuccessController>();
			// liliang and fangyu show the sword's first two BattleProperty values, 100 and 50; the
			// job is ui.common.job.1.
			Assert.Equal("100 50 Warrior", string.Join(" ", success.liliang.text, success.fangyu.text, success.zhiyeLabel.text));
			Assert.False(Shown(success.starTransform, "3"));
			Click(success.transform.Find("ok"));
			// ok closes the success screen and returns to the chip list.
			Assert.Same(list.gameObject, UIManager.Instance.getCurUI());
		}

		[Fact]
		public void ComposeIsNotSentWithoutTheGoldAndWithTooFewChipsOpensNoSuccessAndKeepsTheChipsLeft()
		{
			// The reply keeps 4 chips and has a null Extension, with no profile in it.
			StartServer(("MChipOperation_" + MChipOperationConstants.EQUIP_CHIP + ".json", ChipReply(4) + "\"Extension\": null}"));
			ShipChipScreens();
			DChip chip = Cached<DChip>("EquipChipList")[0];
			(chip.ChipNum, profile.CurRes[0]) = (4, 399);
			UIManager.pushUI("Global", "UIEquipChipSynthetic", chip);
			Engine.RunFrames(1);
			UIEquipChipSyntheticController compose = Screen<UIEquipChipSyntheticController>();
			Assert.True(compose.canNotCompase.gameObject.activeSelf && !compose.canCompase.gameObject.activeSelf);

			// With 399 gold nothing is sent.
			Compose(compose);
			Engine.RunFrames(2);
			Assert.Equal(0, server.Posts);
			// The price exactly is enough; the chips are not the button's check.
			profile.CurRes[0] = 400;
			Compose(compose);
			RunUntil(() => Cached<DEquip>("EquipList").Count == 2);
			Engine.RunFrames(2);

			// Too few chips opens no success screen; compose stays on top.
			Assert.Same(compose.gameObject, UIManager.Instance.getCurUI());
			DChip left = Assert.Single(Cached<DChip>("EquipChipList"));
			// The chip is kept with the replied Mark 2 and 4 chips.
			Assert.Equal((2L, 4), (left.Mark, left.ChipNum));
		}
	}
}
