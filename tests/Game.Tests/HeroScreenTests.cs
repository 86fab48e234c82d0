/*
 * Hero-screen tests that build a shared spec table and a set of player variables, register prefab
 * art as bundle assets, then drive the screens by clicking buttons and running engine frames. The
 * profile, bag and the three hero and chip lists are the same objects the screens read and change
 * through app.Variables, so the assertions read them straight from the test's fields. The
 * constructor loads the bundles and strings, fills the spec, ships the art and then creates the
 * main screen. Each test ships the screens it opens before its first click, and tests that post
 * start the server with the reply files they need.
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
	/// The hero screens of the home city: the bag hero list with its filters and the team slot
	/// picker, the hero info screen paged left and right, breaking a hero to its next level, the
	/// star-up screen, composing a hero from its chips and merging (devouring) one hero into
	/// another, each through the game server stand-in with the test's own replies.
	/// </summary>
	public class HeroScreenTests : GameTestBase
	{
		/// <summary>
		/// Rows keyed first by row type name, then by id; Row fills it, and the same dictionary is
		/// app.Config["spec"], so rows added after that assignment are still seen.
		/// </summary>
		private readonly Dictionary<string, Dictionary<string, object>> spec = new Dictionary<string, Dictionary<string, object>>();
		/// <summary>
		/// Stored as app.Variables["DPlayerProfile"], so a test can set CurRes[0] here and the
		/// screens see the new gold at once, as in the 1169 and 1170 cases at the end.
		/// </summary>
		private readonly DPlayerProfile profile = new DPlayerProfile { Id_I = "p1", NickName_K = "Ann", Level_K = 10, CurExp = 950, CurRes = new List<long> { 5000, 100 }, CurSkillPoint = 10, TaskList = new List<DTask>(), Mark = 1 };
		/// <summary>
		/// HeroChipList maps a hero's ref id to its chip id; ChipCell adds "hero-b" to "c-b".
		/// NewHero starts at 2, and a compose reply raises it to 3.
		/// </summary>
		private readonly DBag bag = new DBag { Id_I = "bag-1", NewHero = 2, HeroChipList = new Dictionary<string, string>() };
		/// <summary>
		/// The screens reorder and replace entries in this list in place, so assertions on it show
		/// what a screen did to the player's heroes.
		/// </summary>
		private readonly List<DHero> heroes = new List<DHero>();
		/// <summary>
		/// Heroes in the bag rather than in a building; a composed hero lands here.
		/// </summary>
		private readonly List<DHero> bagHeroes = new List<DHero>();
		/// <summary>
		/// A chip whose replied ChipNum is 0 is dropped from this list.
		/// </summary>
		private readonly List<DChip> chips = new List<DChip>();
		private readonly GameObject home;
		/// <summary>
		/// Set by ShipArt and used as the avatar prefab by the list, info, break, compose and merge
		/// screens.
		/// </summary>
		private GameObject heroPrefab;

		public HeroScreenTests()
		{
			LoadBundles("Global", "Home");
			// Only these keys have text; other keys, such as the error messages, are asserted by
			// their key.
			Strings("{\"ui.hero.name.hero-a\": \"Aria\", \"ui.hero.name.hero-b\": \"Bran\", \"ui.hero.name.hero-c\": \"Cole\", \"ui.devour.hero\": \"Merge them?\", \"ui.hero.herostate.dungeon\": \"In dungeon\"}");
			app.Config["spec"] = spec;
			// A single empty array shared by every hero row for the fields the tests never fill.
			string[] none = new string[0];
			// Aria is a quality-3 warrior, Bran a quality-2 wizard, Cole a quality-1 priest.
			foreach (var (id, quality, job) in new[] { ("hero-a", 3, 1), ("hero-b", 2, 2), ("hero-c", 1, 3) })
				Row(id, new IHero { Id = id, Quality = quality, Job = job, Star = quality, BreakLvLimit = 2, Gift = "null", ActiveSkill = "null", PassiveSkill = "null", HideSkill = "null",
					NeedNum = 10, HeroComposePirce = new[] { 300 }, QualityValue = 10 * quality, StarValue = 20, BattleProperty = new float[] { 10 * quality, 5, 100, 5, 0, 0 },
					BattleIncrease = new float[6], BattleIncreaseby10 = new float[6], ExtendProperty = new float[7], ElementProperty = new int[5], Fetters = none, Face = none, Equip = none, CycleSkill = none });
			// Star-up ids are "star-{star}-{break level}". Bran at three stars and break level 1
			// maps to "star-3-1", which the star-up theory asserts.
			for (int star = 1; star <= 5; star++)
				for (int qh = 0; qh <= 2; qh++)
					Row("star-" + star + "-" + qh, new IHeroStarUp { Id = "star-" + star + "-" + qh, StarUpProp = new[] { "prop-star", (star + qh).ToString() }, Gold = 100 });
			// Experience rows for levels 1 to 20, with Exp2 growing as 100 × level.
			for (int level = 1; level <= 20; level++)
				Row(level.ToString(), new IHeroExp { Id = level.ToString(), Exp1 = 100, Exp2 = 100 * level });
			foreach (int qh in new[] { 1, 2 })
			{
				// Break rows for break levels 1 and 2. Breaking Aria from +1 to +2 shows row "2":
				// ten chips and 2000 gold, shown as "5/10" with five chips held.
				Row(qh.ToString(), new IHeroBreak { Id = qh.ToString(), BreakProp = new[] { "prop-break", "3" }, ChipNum = 5 * qh, Gold = 1000 * qh });
				// Extra-property rows exist only under ids beginning "3-1-0-" for break levels 1
				// and 2.
				Row("3-1-0-" + qh, new IHeroBreakExProperty { Id = "3-1-0-" + qh, TotalExtendProperty = new float[7] });
			}
			Row("constant-20", new IConstant { Id = "constant-20", Value = 999999 });
			// Player rows for levels 9 and 10; the profile sits at level 10, the cap the last test
			// runs into.
			Row("9", new IPlayer { Id = "9", Exp2 = 900 });
			Row("10", new IPlayer { Id = "10", Exp1 = 100, Power = 60 });
			spec["IGiftShop"] = new Dictionary<string, object>();
			// The profile, bag and lists are placed here by reference, so what the screens do to
			// them is what the assertions read.
			foreach (var (key, value) in new (string, object)[] { ("DPlayerProfile", profile), ("DKingdom", new DKingdom { Id_I = "k1" }), ("DCity", new DCity { Id_I = "c1" }), ("DBag", bag),
				("HeroList", heroes), ("HeroBagList", bagHeroes), ("HeroChipList", chips), ("PropList", new List<DProp>()), ("BuildingList", new List<DBuilding>()),
				("DungeonList", new List<DDungeon>()), ("isFriendHome", false), ("current_scene", "Home"), ("DVip", new DVip()), ("world", new DWorld()),
				("New_Gift", false), ("Luxury_gift", false), ("Exchange_activity", false) })
				app.Variables[key] = value;
			// Registers the MainUI asset and the camera and dialog objects before the main screen
			// is created below.
			ShipArt();
			// The Home scene: its root with the home controller, the main screen, and the action that opens screens.
			home = new GameObject("Home");
			home.transform.SetParent(appObject.transform, false);
			app.Variables["HomeRoot"] = home;
			// The same PopUIAction is wired twice, on the Home root and on the application, under
			// the fire key "Game.PopUI".
			On<PopUIAction>(home, "Game.PopUI");
			OnApplication<PopUIAction>("Game.PopUI");
			UIMainController.createMainUI();
			// One frame runs between creating the main screen and calling init on it.
			Engine.RunFrames(1);
			UIMainController.Instance.init();
			home.AddComponent<HomeController>().mainUIObject = UIMainController.Instance.gameObject;
		}

		private void Row(string id, object row)
		{
			// The type's table is made only the first time; a later row with the same id replaces
			// the earlier one.
			spec.TryAdd(row.GetType().Name, new Dictionary<string, object>());
			spec[row.GetType().Name][id] = row;
		}

		/// <summary>A hero of the player's kingdom, living in building b1 unless said otherwise.</summary>
		private static DHero Hero(string id, string refId, int level, int star = 1, int qh = 0, string homeId = "b1", long mark = 1) => new DHero
		{
			Id_I = id, RefId = refId, OwnerId_K = "k1", Level = level, CurExp = 100 * level - 50, Star = star, QhLevel = qh, HomeId = homeId, DungeonId = "", Mark = mark,
			FightForce = 100 * level, RemainHpPercent = 1, Equip = new List<DEquip>(), BattleBuff = new List<double> { 0, 0, 0, 0, 0, 0 },
			ElementBuff = new List<int> { 0, 0, 0, 0, 0 }, ExtendBuff = new List<double> { 0, 0, 0, 0, 0, 0, 0 },
		};

		/// <summary>
		/// Makes count labelled children named name plus index from first, for example "ShuZhi1" to
		/// "ShuZhi6".
		/// </summary>
		private static UILabel[] Labels(GameObject parent, string name, int count, int first = 0) =>
			Enumerable.Range(first, count).Select(i => Prefabs.Child(parent, name + i).AddComponent<UILabel>()).ToArray();

		/// <summary>The star row's children "1" to "5" (or prefix + number).</summary>
		private static void Stars(Transform root, string prefix = "") => Enumerable.Range(1, 5).ToList().ForEach(i => Prefabs.Child(root.gameObject, prefix + i));

		/// <summary>The art and scene objects the screens reach: avatars, head-texture roots, UI camera, confirm dialog, main screen.</summary>
		private void ShipArt()
		{
			// The avatar prefab carries two keyed parts in its gameObjectParam collection.
			RoleAvatorController avatar = Prefabs.Make<RoleAvatorController>("RA");
			avatar.gameObjectParam = new GameObjectCollection();
			foreach (string part in new[] { "A-MO-1", "ae-3" })
				avatar.gameObjectParam.param.Add(new GameObjectCollectionItem { key = part, obj = Prefabs.Child(avatar.gameObject, part) });
			AssetBundle.RegisterAsset("RA", avatar.gameObject);
			// The role and kingdom roots each need a "cameraAnchor" child.
			heroPrefab = Prefabs.Make<UIHeroController>("UIRoleRoot").gameObject;
			Prefabs.Child(heroPrefab, "cameraAnchor");
			AssetBundle.RegisterAsset("UIRoleRoot", heroPrefab);
			GameObject king = Prefabs.Make<UIKingdomController>("UIKingdomRoot").gameObject;
			Prefabs.Child(king, "cameraAnchor");
			AssetBundle.RegisterAsset("UIKingdomRoot", king);
			new GameObject("Cache");
			Prefabs.Child(new GameObject("UIRoot"), "Camera").AddComponent<Camera>();
			// Tests read the dialog's textLabel and call onConfirm to accept it.
			GameObject dialog = Prefabs.Make("CommonConfirm");
			dialog.AddComponent<ConfirmDialogue>().textLabel = Prefabs.Child(dialog, "Text").AddComponent<UILabel>();
			AssetBundle.RegisterAsset("CommonConfirm", dialog);
			// The main screen needs two labels, a progress bar under its power root, children "0"
			// to "15" under the VIP level parent and a collider on its icon; goldLabel is read
			// after server replies.
			UIMainController main = Prefabs.Make<UIMainController>("MainUI");
			foreach (string part in new[] { "zuida", "xianyou" })
				Prefabs.Child(main.powerRoot.gameObject, part).AddComponent<UILabel>();
			Prefabs.Child(main.powerRoot.gameObject, "Progress Bar").AddComponent<UISlider>();
			for (int i = 0; i <= 15; i++)
				Prefabs.Child(main.vipLevelParent.gameObject, i.ToString());
			main.icon.AddComponent<BoxCollider>();
			AssetBundle.RegisterAsset("MainUI", main.gameObject);
			Prefabs.Child(UIManager.Instance.uiMainAttach.gameObject, "UIChat").AddComponent<UIChatController>();
		}

		/// <summary>Puts the action on a processor of the target, fired by fireKey, as a scene wires it.</summary>
		private static T On<T>(GameObject target, string fireKey) where T : AbstractAction
		{
			// The action lives on its own object named after the fire key. AT_REPEAT lets it fire
			// on every raise, which the second merge and the repeated begin clicks depend on.
			T action = new GameObject(fireKey).AddComponent<T>();
			(action.fireKey, action.actionType) = (fireKey, ActionType.AT_REPEAT);
			// Each call adds another ActionProcessor to the target that holds only this action.
			target.AddComponent<ActionProcessor>().actionList = new ActionCollection { Param = { new ActionCollectionItem { Action = action } } };
			return action;
		}

		/// <summary>Clicks the button and runs the frames the events it raises are handled in.</summary>
		private static void Click(GameObject button)
		{
			button.SendMessage("OnClick");
			// Two frames pass, so handlers of events raised by the click have run before the
			// assertions.
			Engine.RunFrames(2);
		}

		/// <summary>
		/// Null when no screen is open or the top screen lacks T.
		/// </summary>
		private static T Screen<T>() where T : Component => UIManager.Instance.getCurUI()?.GetComponent<T>();

		/// <summary>
		/// Only the first message of type T; the merge test uses OfType to reach the second one.
		/// </summary>
		private T Sent<T>() where T : class => server.Received.Find(m => m is T) as T;

		private void ShipHeroList() => ShipHeroList(heroPrefab);

		/// <summary>
		/// Names in grid order, which is the order the list sorted and filtered the heroes into.
		/// </summary>
		private static string[] Listed(UIHeroListController list) =>
			list.gridTrans.GetComponentsInChildren<UIHeroCommonListItemController>().Select(i => i.name.text).ToArray();

		/// <summary>The "UIHeroInfo_now" screen with the widgets its fields name and its left ("zuo") and right ("you") arrows.</summary>
		private void ShipHeroInfo()
		{
			// Five element rows, each with a "wenzi" label and a "shuzi" label under "shuzidi".
			UIHeroInfoController info = Prefabs.Make<UIHeroInfoController>("UIHeroInfo_now");
			for (int i = 1; i <= 5; i++)
			{
				GameObject element = Prefabs.Child(info.elementRoot, i.ToString());
				Prefabs.Child(element, "wenzi").AddComponent<UILabel>();
				Prefabs.Child(Prefabs.Child(element, "shuzidi"), "shuzi").AddComponent<UILabel>();
			}
			Stars(info.starRoot);
			Labels(info.attributeRoot, "ShuZhi", 6, 1);
			// extend0 to extend6 make up the seven second-level attribute labels.
			info.LevelTwoAttribute = Labels(info.gameObject, "extend", 7);
			Prefabs.Child(info.backpackRoot.gameObject, "QuZhu").AddComponent<UIButton>();
			info.quzhuRoot.gameObject.AddComponent<UIButton>();
			Prefabs.Child(info.normalRoot.gameObject, "tupo").AddComponent<UIButton>();
			Prefabs.Child(info.normalRoot.gameObject, "shengxing");
			info.eatExpButton.AddComponent<BoxCollider>();
			info.fetterTrans.gameObject.AddComponent<UIGrid>();
			info.girdTrans.gameObject.AddComponent<UIGrid>();
			info.avatorPrefab = heroPrefab;
			info.skillItemObj = Prefabs.Make<UISkillController>("UISkill").gameObject;
			// Both arrow delegates hold the screen root and both arrows, so each can show or hide
			// the other.
			HeroInfoLeftDelegate left = info.zuo.AddComponent<HeroInfoLeftDelegate>();
			(left.uiRoot, left.leftButton, left.rightButton) = (info.gameObject, info.zuo, info.you);
			HeroInfoRightDelegate right = info.you.AddComponent<HeroInfoRightDelegate>();
			(right.uiRoot, right.leftButton, right.rightButton) = (info.gameObject, info.zuo, info.you);
			AssetBundle.RegisterAsset("UIHeroInfo_now", info.gameObject);
		}

		// Hero list and info.

		[Fact]
		public void BagButtonListsTheHeroesBestFirstAndAHeroOpensItsInfoPagedLeftAndRight()
		{
			ShipHeroList();
			ShipHeroInfo();
			// Added in the order h3, h1, h2; opening the bag sorts the shared list to h1, h2, h3,
			// the highest level first.
			heroes.AddRange(new[] { Hero("h3", "hero-c", 5), Hero("h1", "hero-a", 20, 5, 1), Hero("h2", "hero-b", 8, 2) });
			Click(new GameObject("Bag").AddComponent<OpenHeroBagListDelegate>().gameObject);
			UIBagHeroListController list = Screen<UIBagHeroListController>();
			Assert.Equal("MainBagHero", app.Variables["heroList_click_type"]);
			// The stored mark is 2, the same as the bag's NewHero.
			Assert.Equal(2, PlayerPrefs.GetInt("ui-hero-mark"));
			Assert.Equal("3", list.heroNum.text);
			Assert.Equal(new[] { "Aria", "Bran", "Cole" }, Listed(list));
			Assert.Equal(new[] { "h1", "h2", "h3" }, heroes.Select(h => h.Id_I));
			// Row "1" is Bran, the middle hero, so both arrows show.
			Click(list.gridTrans.Find("1/button").gameObject);
			UIHeroInfoController info = Screen<UIHeroInfoController>();
			Assert.Equal(("Bran", "8", true, true), (info.nameLabel.text, info.curLvUp.text, info.zuo.activeSelf, info.you.activeSelf));
			// Stepping on finds the stored copy of the last hero, newer than the list's.
			heroes[2] = Hero("h3", "hero-c", 6, mark: 2);
			Click(info.you);
			Assert.Equal(("Cole", "6", false), (info.nameLabel.text, info.curLvUp.text, info.you.activeSelf));
			// Two steps left from index 2 reach index 0, where the left arrow hides.
			Click(info.zuo);
			Click(info.zuo);
			Assert.Equal(("Aria", 0, false, true), (info.nameLabel.text, info.heroIndex, info.zuo.activeSelf, info.you.activeSelf));
			// Aria has five stars and two tens of levels for one break: the break button shows, enabled.
			Assert.True(info.normalRoot.Find("tupo").gameObject.activeSelf && info.normalRoot.Find("tupo").GetComponent<UIButton>().isEnabled);
			// Another player's hero, in neither hero list, stays shown when its screen shows again as a covering screen closes.
			info = UIManager.pushUI("Global", "UIHeroInfo_now", new Dictionary<string, object> { { "heroData", Hero("r1", "hero-b", 12) }, { "reason", "showHeroInfo" } }).GetComponent<UIHeroInfoController>();
			Engine.RunFrames(1);
			info.gameObject.SetActive(false);
			info.gameObject.SetActive(true);
			Assert.Equal(("r1", "12"), (info.heroData.Id_I, info.curLvUp.text));
		}

		[Fact]
		public void JobTogglesAndTheBagToggleFilterTheListAndItsCount()
		{
			ShipHeroList();
			heroes.AddRange(new[] { Hero("h1", "hero-a", 20), Hero("h2", "hero-b", 8), Hero("h3", "hero-c", 5), Hero("h4", "hero-b", 9) });
			bagHeroes.Add(Hero("h5", "hero-c", 1, homeId: ""));
			app.Variables["heroList_click_type"] = "MainBagHero";
			UIManager.pushUI("Global", "UIBagHeroList", null);
			UIBagHeroListController list = Screen<UIBagHeroListController>();
			Engine.RunFrames(1);
			// With jobToggles[2] on, only Bran's job is left, so the list shows both Bran heroes,
			// h4 (level 9) before h2 (level 8).
			list.jobToggles[0].value = false;
			list.jobToggles[2].value = true;
			Click(list.jobToggles[2].gameObject);
			Assert.Equal(new[] { "Bran", "Bran" }, Listed(list));
			Assert.Equal(new[] { "h4", "h2" }, list.showList.Select(h => h.Id_I));
			// The count stays 4, the whole hero list, not the two shown.
			Assert.Equal("4", list.heroNum.text);
			list.jobToggles[2].value = false;
			list.jobToggles[3].value = true;
			// Switching to the bag condition lists bagHeroes, so only the level-1 Cole is shown
			// and counted.
			list.heroBagToggles[0].value = false;
			Click(list.heroBagToggles[0].gameObject);
			Assert.Equal(UIHeroListController.HeroBagFiltCondition.HBFC_HEROBAG, list.heroBagCondition);
			Assert.Equal(new[] { "Cole" }, Listed(list));
			Assert.Equal("1", list.heroNum.text);
		}

		[Fact]
		public void TeamSlotPickerListsOnlyFitHeroesOutOfTheTeamAndPuttingOneFillsTheSlot()
		{
			ShipHeroList();
			DHero fallen = Hero("h3", "hero-c", 5);
			// A hero with no health left is not offered for the team.
			fallen.RemainHpPercent = 0;
			heroes.AddRange(new[] { Hero("h1", "hero-a", 20), Hero("h2", "hero-b", 8), fallen });
			// In the World scene the slot picker sets the list mode to "WorldHeroList".
			app.Variables["current_scene"] = "World";
			app.Variables["team"] = new Dictionary<string, string> { { "0", "h1" } };
			// The slot's object name "3" becomes current_team_idx.
			GameObject slot = new GameObject("3");
			slot.AddComponent<HeroListDelegate>();
			Click(slot);
			UIBagHeroListController list = Screen<UIBagHeroListController>();
			Assert.Equal("WorldHeroList", app.Variables["heroList_click_type"]);
			Assert.Equal(3, app.Variables["current_team_idx"]);
			Assert.Equal("In dungeon", list.state.text);
			// h1 is already in slot 0 and h3 has fallen, so only Bran is offered.
			Assert.Equal(new[] { "Bran" }, Listed(list));
			Click(list.gridTrans.GetComponentInChildren<UIHeroCommonListDelegate>().gameObject);
			Assert.Equal(new Dictionary<string, string> { { "0", "h1" }, { "3", "h2" } }, app.Variables["team"]);
			// Picking the hero fills slot "3" and closes the list, leaving no screen open.
			Assert.Null(UIManager.Instance.getCurUI());
		}

		// Breaking a hero to its next level.

		/// <summary>A hero info screen showing the hero, with the button of the given name on it.</summary>
		private GameObject InfoButton(DHero hero, string button)
		{
			// A bare info screen built directly rather than pushed; the button's delegate reads
			// heroData and heroSpec from it.
			UIHeroInfoController info = new GameObject("UIHeroInfo_now").AddComponent<UIHeroInfoController>();
			info.heroData = hero;
			info.heroSpec = (IHero)spec["IHero"][hero.RefId];
			GameObject go = Prefabs.Child(info.gameObject, button);
			go.AddComponent<OpenHeroOperationDelegate>().uiRoot = info.gameObject;
			return go;
		}

		[Fact]
		public void BreakSendsTheHeroReplacesItWithTheRepliedOneAndShowsTheResultPanel()
		{
			// The reply raises h1 to break level 2, leaves chip c-a at 0 and sets gold to 4000.
			StartServer(("MHeroOperation_5.json", "{\"ResHero\": {\"Id_I\": \"h1\", \"RefId\": \"hero-a\", \"OwnerId_K\": \"k1\", \"Level\": 20, \"Star\": 5, \"QhLevel\": 2, \"Mark\": 2, \"HomeId\": \"b1\", \"DungeonId\": \"\","
				+ " \"BattleBuff\": [0, 0, 0, 0, 0, 0], \"ElementBuff\": [0, 0, 0, 0, 0], \"ExtendBuff\": [0, 0, 0, 0, 0, 0, 0]}, \"ResChipList\": [{\"Id_I\": \"c-a\", \"RefId\": \"hero-a\", \"ChipNum\": 0, \"Mark\": 2}],"
				+ " \"ResPlayerProfile\": {\"Id_I\": \"p1\", \"Mark\": 2, \"Level_K\": 10, \"CurExp\": 950, \"CurRes\": [4000, 100]}}"));
			UIHeroUpController up = Prefabs.Make<UIHeroUpController>("UIHeroUp-1");
			Prefabs.Child(up.gameObject, "begin").AddComponent<BeginHeroUpDelegate>().uiRoot = up.gameObject;
			AssetBundle.RegisterAsset("UIHeroUp-1", up.gameObject);
			UIHeroUpSuccessedController result = Prefabs.Make<UIHeroUpSuccessedController>("UIHeroUp-2");
			Stars(result.starRoot);
			result.attributeLabel = Labels(result.gameObject, "attribute", 26);
			result.avatorRole = heroPrefab;
			// Its two effects are particle systems.
			result.effectPrefab.AddComponent<ParticleSystem>();
			result.effectPrefab2.AddComponent<ParticleSystem>();
			AssetBundle.RegisterAsset("UIHeroUp-2", result.gameObject);
			heroes.Add(Hero("h1", "hero-a", 20, 5, 1));
			chips.Add(new DChip { Id_I = "c-a", RefId = "hero-a", ChipNum = 5, Mark = 1 });
			Click(InfoButton(heroes[0], "tupo"));
			up = Screen<UIHeroUpController>();
			// From +1 the screen offers +2, using break row "2" for the chip and gold cost.
			Assert.Equal(("+1", "+2", "5/10", "2000"), (up.qhLevel.text, up.nextQhLevel.text, up.chipNum.text, up.goldNum.text));
			Click(up.transform.Find("begin").gameObject);
			RunUntil(() => Screen<UIHeroUpSuccessedController>() != null);
			MHeroOperation sent = Sent<MHeroOperation>();
			Assert.Equal((MHeroOperationConstants.HERO_BREAK, "h1", "bag-1"), (sent.OpType, sent.HeroId, sent.BagId));
			// The replied hero replaces h1 in the shared list, and the break screen now holds that
			// same object.
			Assert.Equal(2, Assert.Single(heroes).QhLevel);
			Assert.Same(heroes[0], up.heroData);
			// There is no third break: the screen shows the top reached.
			Assert.Equal(("+2", ""), (up.qhLevel.text, up.nextQhLevel.text));
			// The replied chip count of 0 removes c-a.
			Assert.Empty(chips);
			Assert.Equal("4000", UIMainController.Instance.goldLabel.text);
			result = Screen<UIHeroUpSuccessedController>();
			Assert.Equal("Aria", result.heroName.text);
			// The panel shows the level it came from, then the one reached.
			Assert.Equal("+1", result.qhLevel.text);
			// After 220 frames the panel has moved on to the level reached.
			Engine.RunFrames(220);
			Assert.Equal("+2", result.qhLevel.text);
		}

		[Theory]
		[InlineData("shengxing", 3, 1, null)]
		[InlineData("shengxing", 5, 0, "ui.hero.star.is.highest")]
		[InlineData("tupo", 4, 1, "ui.hero.star.is.not.hightest")]
		[InlineData("tupo", 5, 2, "ui.hero.qhLevel.is.highest")]
		public void StarUpOpensItsScreenBelowFiveStarsAndBreakNeedsFiveStarsAndALevelBelowTheLimit(string button, int star, int qh, string error)
		{
			UIHeroStarUpController starUp = Prefabs.Make<UIHeroStarUpController>("UIHeroStarUp-1");
			Stars(starUp.starRoot);
			AssetBundle.RegisterAsset("UIHeroStarUp-1", starUp.gameObject);
			RecordingAction errors = OnApplication<RecordingAction>(FrameworkEventType.COMMON_ERROR);
			Click(InfoButton(Hero("h2", "hero-b", 20, star, qh), button));
			if (error != null)
			{
				Assert.Equal(error, Assert.Single(errors.got)["message"]);
				Assert.Null(UIManager.Instance.getCurUI());
				return;
			}
			// The star-up screen: the hero, its stars and the star-up entry of its star and level.
			starUp = Screen<UIHeroStarUpController>();
			Assert.Equal(("Bran", "star-3-1"), (starUp.heroName.text, starUp.starUpSpec.Id));
			// Bran at three stars lights stars 1 to 3 of 5.
			Assert.Equal(new[] { true, true, true, false, false }, Enumerable.Range(1, 5).Select(i => starUp.starRoot.Find(i.ToString()).gameObject.activeSelf));
		}

		// Composing a hero from its chips.

		/// <summary>A backpack cell of Bran's chips, and the "UIHeroChipSynthetic" screen with its stars and compose button.</summary>
		private GameObject ChipCell(int chipNum)
		{
			// The chip list and the bag's chip map both have to point at c-b for the screen to
			// find Bran's chips.
			chips.Add(new DChip { Id_I = "c-b", RefId = "hero-b", ChipNum = chipNum, Mark = 1 });
			bag.HeroChipList["hero-b"] = "c-b";
			UIHeroChipSyntheticController synthetic = Prefabs.Make<UIHeroChipSyntheticController>("UIHeroChipSynthetic");
			Stars(synthetic.starTrans);
			synthetic.canCompase.gameObject.AddComponent<ComposeHeroChipDelegate>().rootCtrl = synthetic.gameObject;
			AssetBundle.RegisterAsset("UIHeroChipSynthetic", synthetic.gameObject);
			UIBackItemController cell = new GameObject("cell").AddComponent<UIBackItemController>();
			cell.ItemName = Prefabs.Child(cell.gameObject, "name").AddComponent<UILabel>();
			// The cell's name label carries the hero ref id, not a display name.
			cell.ItemName.text = "hero-b";
			GameObject button = Prefabs.Child(cell.gameObject, "open");
			button.AddComponent<OpenHeroChipSyntheticDelegate>().uiRoot = cell.gameObject;
			return button;
		}

		[Fact]
		public void ComposingChipsSendsThemPutsTheNewHeroInTheBagDropsTheSpentChipsAndShowsTheHero()
		{
			// The reply returns hero h9 with no HomeId, chip c-b at 0 and the bag with NewHero 3.
			StartServer(("MChipOperation_2.json", "{\"ResHero\": {\"Id_I\": \"h9\", \"RefId\": \"hero-b\", \"OwnerId_K\": \"k1\", \"Level\": 1, \"Star\": 2, \"Mark\": 1, \"HomeId\": \"\","
				+ " \"BattleBuff\": [0, 0, 0, 0, 0, 0]}, \"ResChip\": {\"Id_I\": \"c-b\", \"RefId\": \"hero-b\", \"ChipNum\": 0, \"Mark\": 2}, \"BagProfile\": {\"Id_I\": \"bag-1\", \"Mark\": 3, \"NewHero\": 3}}"));
			UIHeroChipCompoundController compound = Prefabs.Make<UIHeroChipCompoundController>("UIHeroChipCompound");
			UIPubHeroExtractionItemController card = Prefabs.Make<UIPubHeroExtractionItemController>("UIPubHeroExtractionItem");
			Stars(card.starRoot);
			card.heroObj = heroPrefab;
			compound.heroInfoPrefab = card.gameObject;
			AssetBundle.RegisterAsset("UIHeroChipCompound", compound.gameObject);
			Click(ChipCell(12));
			UIHeroChipSyntheticController synthetic = Screen<UIHeroChipSyntheticController>();
			// Twelve chips held against NeedNum 10, at a price of 300 gold from HeroComposePirce.
			Assert.Equal(("Bran", "12", "10", "300"), (synthetic.heroName.text, synthetic.hasChipNum.text, synthetic.needChipNum.text, synthetic.costMoney.text));
			Assert.True(synthetic.canCompase.gameObject.activeSelf);
			Click(synthetic.canCompase.gameObject);
			RunUntil(() => Screen<UIHeroChipCompoundController>() != null);
			MChipOperation sent = Sent<MChipOperation>();
			Assert.Equal((MChipOperationConstants.HERO_CHIP, "c-b", "c1", "bag-1"), (sent.OpType, sent.Id, sent.CityId, sent.BagId));
			// The new hero goes into the bag list, not the hero list.
			Assert.Equal("h9", Assert.Single(bagHeroes).Id_I);
			Assert.Empty(chips);
			Assert.Equal(3, ((DBag)app.Variables["DBag"]).NewHero);
			Assert.Equal("Bran", Screen<UIHeroChipCompoundController>().anchor.GetComponentInChildren<UIPubHeroExtractionItemController>().name.text);
		}

		[Fact]
		public void ComposeIsRefusedForAnOwnedHeroAndNotOfferedWithoutEnoughChipsOrGold()
		{
			StartServer();
			// The player already owns a Bran, so compose raises "Game.HaveSameHero" on the screen
			// and nothing is posted.
			heroes.Add(Hero("h2", "hero-b", 8));
			Click(ChipCell(12));
			GameObject screen = UIManager.Instance.getCurUI();
			RecordingAction sameHero = On<RecordingAction>(screen, "Game.HaveSameHero");
			Click(screen.GetComponent<UIHeroChipSyntheticController>().canCompase.gameObject);
			Engine.RunFrames(20);
			Assert.Single(sameHero.got);
			Assert.Equal(0, server.Posts);
			// Nine chips of ten, or gold below the price, offer the disabled button instead.
			foreach (var (chipNum, gold) in new[] { (9, 5000L), (10, 299L) })
			{
				profile.CurRes[0] = gold;
				UIHeroChipSyntheticController synthetic = UIManager.pushUI("Global", "UIHeroChipSynthetic", new DChip { RefId = "hero-b", ChipNum = chipNum }).GetComponent<UIHeroChipSyntheticController>();
				Assert.Equal((false, true), (synthetic.canCompase.gameObject.activeSelf, synthetic.canNotCompase.gameObject.activeSelf));
			}
		}

		// Merging (devouring) one hero into another.

		/// <summary>
		/// Opens the "UIHeroChipItemIn-1" merge screen (stars, avatars, begin button, the merge action
		/// it raises) from the info screen, and gives it the hero to devour as a picker would.
		/// </summary>
		private UIHeroChipItemInController MergeScreen(DHero into, DHero eaten)
		{
			// The two star rows and a begin button the merge screen needs.
			UIHeroChipItemInController prefab = Prefabs.Make<UIHeroChipItemInController>("UIHeroChipItemIn-1");
			Stars(prefab.starRoot);
			Stars(prefab.starRoot2);
			prefab.avatorPrefab = heroPrefab;
			Prefabs.Child(prefab.gameObject, "begin").AddComponent<BeginDevourDelegate>().uiRoot = prefab.gameObject;
			AssetBundle.RegisterAsset("UIHeroChipItemIn-1", prefab.gameObject);
			// The merge screen is opened from the info screen's "QiangHua" button.
			Click(InfoButton(into, "QiangHua"));
			UIHeroChipItemInController screen = Screen<UIHeroChipItemInController>();
			// DevourHeroAction is wired after the screen opens, on its own object, under
			// "Game.DevourHero".
			On<DevourHeroAction>(screen.gameObject, "Game.DevourHero");
			Engine.RunFrames(1);
			screen.heroData2 = eaten;
			// Toggling the screen off and on after setting heroData2 makes it show the hero to
			// devour.
			screen.gameObject.SetActive(false);
			screen.gameObject.SetActive(true);
			return screen;
		}

		[Fact]
		public void MergeAfterConfirmingSendsBothHeroesTakesTheRepliedHeroAndGoldAndShowsTheResult()
		{
			// The reply raises h1 to level 9 and sets gold to 4610.
			StartServer(("MDevourHeroOperation_1.json", "{\"ResHeroList\": [{\"Id_I\": \"h1\", \"RefId\": \"hero-a\", \"OwnerId_K\": \"k1\", \"Level\": 9, \"CurExp\": 850, \"Star\": 1, \"Mark\": 2, \"HomeId\": \"b1\","
				+ " \"BattleBuff\": [0, 0, 0, 0, 0, 0]}], \"ResHero\": {\"Id_I\": \"h1\", \"RefId\": \"hero-a\", \"OwnerId_K\": \"k1\", \"Level\": 9, \"CurExp\": 850, \"Star\": 1, \"Mark\": 2, \"BattleBuff\": [0, 0, 0, 0, 0, 0]},"
				+ " \"ResPlayerProfile\": {\"Id_I\": \"p1\", \"Mark\": 2, \"Level_K\": 10, \"CurExp\": 950, \"CurRes\": [4610, 100]}}"));
			DevourSucceedController result = Prefabs.Make<DevourSucceedController>("UIHeroChipItemIn-2");
			result.avatorPrefab = heroPrefab;
			AssetBundle.RegisterAsset("UIHeroChipItemIn-2", result.gameObject);
			heroes.AddRange(new[] { Hero("h1", "hero-a", 7), Hero("h3", "hero-c", 3, qh: 1) });
			// Cole stays in the second open bed of the building at position 2.
			app.Variables["BuildingList"] = new List<DBuilding> { new DBuilding { Id_I = "b1", Position = 2, OpenList = new List<int> { 0, 4 }, StayHero = new Dictionary<int, string> { { 0, "h1" }, { 4, "h3" } } } };
			UIHeroChipItemInController screen = MergeScreen(heroes[0], heroes[1]);
			// Cole gives (10 + 20) x 1.1 + 250 x 0.6 = 183 experience, for 183 x 6.5 gold.
			Assert.Equal("183", screen.inheritExp.text);
			Assert.Equal("1189", screen.devourCost.text);
			Click(screen.transform.Find("begin").gameObject);
			ConfirmDialogue dialog = Screen<ConfirmDialogue>();
			Assert.Equal("Merge them?", dialog.textLabel.text);
			// Nothing is posted until the dialog is confirmed.
			Assert.Equal(0, server.Posts);
			dialog.onConfirm();
			RunUntil(() => Screen<DevourSucceedController>() != null);
			Engine.RunFrames(1);
			MDevourHeroOperation sent = Sent<MDevourHeroOperation>();
			Assert.Equal(MDevourHeroOperationConstants.DEVOUR_HERO_REGIST, sent.OpType);
			Assert.Equal(("h1", "h3", "c1", 2), (sent.HeroId_1, sent.HeroId_2, sent.CityId, sent.Pos));
			Assert.Equal(9, heroes.Single(h => h.Id_I == "h1").Level);
			Assert.Equal("4610", UIMainController.Instance.goldLabel.text);
			Assert.Equal("9", Screen<DevourSucceedController>().dengji.text);
			// A second merge on the same screen sends the hero picked for it.
			UIManager.Instance.popUI(1, true);
			screen.heroData2 = Hero("h4", "hero-b", 2, homeId: "");
			Click(screen.transform.Find("begin").gameObject);
			Screen<ConfirmDialogue>().onConfirm();
			RunUntil(() => server.Received.OfType<MDevourHeroOperation>().Count() == 2);
			Assert.Equal("h4", server.Received.OfType<MDevourHeroOperation>().Last().HeroId_2);
		}

		[Fact]
		public void MergeWantsASecondHeroAHeroBelowThePlayersLevelAndTheGoldElseRaisesTheShortfall()
		{
			StartServer();
			RecordingAction errors = OnApplication<RecordingAction>(FrameworkEventType.COMMON_ERROR);
			heroes.AddRange(new[] { Hero("h1", "hero-a", 10), Hero("h3", "hero-c", 3) });
			UIHeroChipItemInController screen = MergeScreen(heroes[0], null);
			RecordingAction shortfall = On<RecordingAction>(screen.gameObject, "Game.BuyField");
			GameObject begin = screen.transform.Find("begin").gameObject;
			Click(begin);
			// Begin with no second hero raises no error and sends nothing.
			Assert.Empty(errors.got);
			// The choose button opens the hero list with the merge screen as its parameter (the list keeps the mode it had last);
			// the hero picked there is the merge screen's to devour, shown on it as the list closes.
			ShipHeroList();
			app.Variables["heroList_click_type"] = "MainBagHero";
			GameObject choose = Prefabs.Child(screen.gameObject, "choose");
			choose.AddComponent<HeroDevourDelegate>().uiRoot = screen.gameObject;
			Click(choose);
			UIBagHeroListController list = Screen<UIBagHeroListController>();
			// The list keeps the merge screen as transData, so a pick goes back to it.
			Assert.Same(screen, list.transData);
			Click(list.gridTrans.GetComponentsInChildren<UIHeroCommonListDelegate>().Single(d => d.rootCtrl.heroData == heroes[1]).gameObject);
			Assert.Same(heroes[1], screen.heroData2);
			// Cole at level 3 with no break level gives 180 experience for 1170 gold.
			Assert.Equal(("3", "180", "1170"), (screen.uiLevel2.text, screen.inheritExp.text, screen.devourCost.text));
			Assert.Same(screen.gameObject, UIManager.Instance.getCurUI());
			// A hero at the player's level (10) may not grow.
			Click(begin);
			// h1 is at level 10, the profile's level, so the merge is refused.
			Assert.Equal("ui.confirm.error.can.not.more.than.playerLevel", Assert.Single(errors.got)["message"]);
			// Cole costs (10 + 20 + 250 x 0.6) x 6.5 = 1170 gold: one short raises the shortfall, the exact sum asks to confirm.
			heroes[0].Level = 9;
			// Level 9 clears the cap, so the gold check decides. 1169 raises "Game.BuyField" and
			// keeps the merge screen, while 1170 opens the confirm dialog.
			profile.CurRes[0] = 1169;
			Click(begin);
			Assert.Single(shortfall.got);
			Assert.Same(screen.gameObject, UIManager.Instance.getCurUI());
			Assert.Equal(0, server.Posts);
			profile.CurRes[0] = 1170;
			Click(begin);
			Assert.NotNull(Screen<ConfirmDialogue>());
		}
	}
}
