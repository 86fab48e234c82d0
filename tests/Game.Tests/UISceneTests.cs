/*
 * Tests scene switching, the global overlays, tooltips, the main-screen overlay and the reward
 * pop-ups on top of GameTestBase's application object. Prefabs builds controller prefabs on an
 * inactive shelf and fills each unset widget field with a named child. Ship lists empty bundle
 * files, Load and EnterScene load them, and AssetBundle.RegisterAsset supplies prefabs by name.
 * Wire adds an ActionProcessor whose single action handles one event key. UILanguageTests starts
 * from the entry object, like StartTests, and drives the language list.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using com.model.bean.game.spec;
using com.model.thrift.game;
using com.model.thrift.global;
using FennoDex.Action;
using FennoDex.Application;
using FennoDex.Event;
using FennoDex.Resource;
using FennoDex.UI;
using FennoDex.Util;
using LitJson;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
	/// <summary>
	/// Prefabs as the scenes' data has them, kept on an inactive shelf so that, as in Unity, they
	/// do not run; their copies do.
	/// </summary>
	internal static class Prefabs
	{
		/// <summary>
		/// Created on the first Make and deactivated before any prefab is parented to it. It is
		/// static, so the shelf is shared by every test in the process.
		/// </summary>
		private static GameObject shelf;

		public static GameObject Make(string name)
		{
			if (shelf == null)
			{
				shelf = new GameObject("Prefabs");
				shelf.SetActive(false);
			}
			GameObject prefab = new GameObject(name);
			prefab.transform.SetParent(shelf.transform, false);
			// The prefab is returned still under the shelf, so it stays inactive until it is
			// copied.
			return prefab;
		}

		public static GameObject Child(GameObject parent, string name)
		{
			GameObject child = new GameObject(name);
			child.transform.SetParent(parent.transform, false);
			// Unlike Make, the child takes the active state of its parent rather than the shelf's.
			return child;
		}

		/// <summary>
		/// A prefab with the controller, each of whose unset widget fields (objects, transforms,
		/// widgets) gets a child of its own named after the field, as the prefab's widgets are.
		/// </summary>
		public static T Make<T>(string name) where T : Component
		{
			GameObject prefab = Make(name);
			T ctrl = prefab.AddComponent<T>();
			foreach (FieldInfo f in typeof(T).GetFields(BindingFlags.Public | BindingFlags.Instance))
			{
				// Fields already set by the controller's own initializers are left alone. So are
				// abstract field types, which AddComponent cannot create.
				if (f.GetValue(ctrl) != null || f.FieldType.IsAbstract)
					continue;
				if (f.FieldType == typeof(GameObject))
					f.SetValue(ctrl, Child(prefab, f.Name));
				else if (f.FieldType == typeof(Transform))
					f.SetValue(ctrl, Child(prefab, f.Name).transform);
				else if (typeof(Component).IsAssignableFrom(f.FieldType))
					f.SetValue(ctrl, Child(prefab, f.Name).AddComponent(f.FieldType));
			}
			return ctrl;
		}
	}

	/// <summary>Scene switching, the global overlays, the main-screen overlay and the reward pop-ups.</summary>
	public class UISceneTests : GameTestBase
	{
		/// <summary>
		/// Set by PlaceSceneObjects or ShipMainUI; the scene tests read whether the chat and the
		/// mask are active after a switch.
		/// </summary>
		private UIChatController chat;
		private SwitchSceneMaskController mask;

		public UISceneTests()
		{
			// The switch lock is static, as the game has it: a fresh one for the fresh engine.
			typeof(ReplaceSceneAction).GetField("_isSwitching", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, false);
			// Set for every test before any bundle is loaded.
			app.Constant["load_from_local"] = false;
		}

		public override void Dispose()
		{
			// Input.mousePosition is static and ShipTips moves it, so it is reset before the base
			// cleanup runs.
			Input.mousePosition = Vector3.zero;
			base.Dispose();
		}

		private static T Widget<T>(GameObject parent, string name) where T : Component
		{
			GameObject go = new GameObject(name);
			go.transform.SetParent(parent.transform, false);
			return go.AddComponent<T>();
		}

		private static string Scene()
		{
			object scene;
			FennoDexApplication.Instance.Variables.TryGetValue("current_scene", out scene);
			return scene as string;
		}

		/// <summary>Ships blank bundles in StreamingAssets/res and lists them, without loading them.</summary>
		private void Ship(params string[] bundles)
		{
			// Each bundle adds a tab-separated line: file name, "h-" plus the name, file name
			// again, and 0. For example, Ship("Home") adds
			// "Home.unity3d\th-Home\tHome.unity3d\t0". Replacing innerStaticAssetFileTool makes
			// these the listed bundles.
			string list = "version=1\nappVersion=1.0\n";
			foreach (string b in bundles)
			{
				WriteFile("StreamingAssets/res/" + b + ".unity3d", "");
				list += b + ".unity3d\th-" + b + "\t" + b + ".unity3d\t0\n";
			}
			AssetFileToolManager.innerStaticAssetFileTool = AssetFileTool.LoadFromString(list);
		}

		private void Load(string bundle)
		{
			bool loaded = false;
			// The callback sets the flag once loading completes; frames run until it does.
			ResourceManager.Instance.loadBundle(bundle, name => loaded = true);
			RunUntil(() => loaded);
		}

		private void Strings(string json)
		{
			// Replaces the whole string table with the given JSON, so keys from earlier tables are
			// gone.
			app.Config["string"] = JsonMapper.ToObject(json);
		}

		/// <summary>
		/// The objects every game scene carries: the UI camera, the chat panel, the notice bar and
		/// the scene-switch mask with its inspector fields.
		/// </summary>
		private void PlaceSceneObjects()
		{
			// The same camera is set both as UINode's static camera and as the manager's main
			// camera.
			Camera uiCamera = Widget<Camera>(UIManager.Instance.gameObject, "Camera");
			UINode.uiCamera = uiCamera;
			UIManager.Instance.MainUICamera = uiCamera;
			// The chat panel goes under uiMainAttach, so the tests can see whether a switch shows
			// or hides it.
			chat = Widget<UIChatController>(UIManager.Instance.uiMainAttach.gameObject, "UIChat");
			UINoticeController notice = Widget<UINoticeController>(UIManager.Instance.gameObject, "UINotice");
			notice.noticeObj = new GameObject("notice");
			notice.noticeObj.transform.SetParent(notice.transform, false);
			notice.noticeText = Widget<UILabel>(notice.noticeObj, "text");

			// The mask is created inactive, given its fields and then activated, so its startup
			// code runs only once every field is filled; the frame after activation runs it.
			GameObject maskObj = new GameObject("SwitchSceneMask");
			maskObj.SetActive(false);
			maskObj.transform.SetParent(UIManager.Instance.transform, false);
			mask = maskObj.AddComponent<SwitchSceneMaskController>();
			mask.m1 = Widget<TweenPosition>(maskObj, "m1").transform;
			mask.tipTexture = Widget<UITexture>(maskObj, "tipTexture");
			mask.tipText = Widget<UILabel>(maskObj, "tipText");
			// A single tip texture, so the mask has exactly one picture to choose from.
			mask.tipTextureArray = new Texture[] { new Texture2D(640, 360) };
			maskObj.SetActive(true);
			Engine.RunFrames(1);
		}

		/// <summary>A processor on the application object with the action for the event, as the game's scenes wire it.</summary>
		private T Wire<T>(string fireKey) where T : AbstractAction
		{
			// Each call adds another processor to appObject; each test here calls Wire at most
			// once.
			ActionProcessor processor = appObject.AddComponent<ActionProcessor>();
			T action = Widget<T>(appObject, fireKey);
			action.fireKey = fireKey;
			action.actionType = ActionType.AT_REPEAT;
			processor.actionList = new ActionCollection();
			processor.actionList.Param.Add(new ActionCollectionItem { Action = action });
			return action;
		}

		private void WireSwitchAction()
		{
			Wire<ReplaceSceneAction>("Game.SwitchScene");
		}

		/// <summary>A scene the game is in: its bundle loaded, its object under the application object.</summary>
		private GameObject EnterScene(string name)
		{
			Load(name);
			GameObject scene = new GameObject(name);
			scene.transform.SetParent(appObject.transform, false);
			// Sets current_scene and the "<name>Root" entry as a loaded scene has them; the switch
			// tests then check that the old root entry is removed.
			app.Variables["current_scene"] = name;
			app.Variables[name + "Root"] = scene;
			return scene;
		}

		private static void RegisterScenePrefab<T>(string name) where T : SceneController
		{
			// The scene's prefab is registered under its own name, and that name is also the
			// bundle it belongs to.
			AssetBundle.RegisterAsset(name, Prefabs.Make<T>(name).gameObject);
		}

		private static void RegisterScreen(string name)
		{
			AssetBundle.RegisterAsset(name, Prefabs.Make<UIController>(name).gameObject);
		}

		[Fact]
		public void SwitchButtonInTheWorldTearsItDownAndPlacesHome()
		{
			Ship("Global", "World", "Home");
			Load("Global");
			GameObject world = EnterScene("World");
			// Home reads the dungeon table, so an empty table is supplied.
			Table<IDungeon>();
			Strings("{\"ui.loading.pictips1\": \"Feed your heroes\"}");
			RegisterScenePrefab<HomeController>("Home");
			RegisterScreen("UIBag");
			PlaceSceneObjects();
			WireSwitchAction();
			// A screen open in the Global bundle shows that the switch also destroys open screens.
			GameObject bag = UIManager.pushUI("Global", "UIBag", null);

			new GameObject("SwitchScene").AddComponent<SwitchSceneDelegate>().SendMessage("OnClick");

			// The mask appears on the click itself, and its tip is the only pictips string,
			// prefixed "Tip:".
			Assert.True(mask.gameObject.activeSelf);
			Assert.Equal("Tip:Feed your heroes", mask.tipText.text);
			// isSwitching clears when the switch is done; the extra frame lets the placed scene's
			// start code run.
			RunUntil(() => !ReplaceSceneAction.isSwitching);
			Engine.RunFrames(1);

			Assert.Equal("Home", Scene());
			Transform home = appObject.transform.Find("Home");
			Assert.NotNull(home.GetComponent<HomeController>());
			Assert.Same(home.gameObject, app.Variables["HomeRoot"]);
			Assert.Same(home.GetComponent<HomeController>(), app.Variables["SceneCtrl"]);
			// A destroyed Unity object compares equal to null, so this checks that the World
			// object was destroyed.
			Assert.True(world == null);
			Assert.False(app.Variables.ContainsKey("WorldRoot"));
			// The World bundle is unloaded on leaving, while the Home bundle stays loaded.
			Assert.Null(ResourceManager.Instance.getBundle("World"));
			Assert.NotNull(ResourceManager.Instance.getBundle("Home"));
			Assert.True(bag == null);
			Assert.True(chat.gameObject.activeSelf);
			Assert.False(mask.gameObject.activeSelf);
		}

		[Fact]
		public void SceneButtonSwitchesToItsSceneWithoutTheChat()
		{
			Ship("Home", "PvpScene");
			GameObject home = EnterScene("Home");
			// A plain SceneController is enough for PvpScene, since no scene-specific code is
			// needed.
			RegisterScenePrefab<SceneController>("PvpScene");
			PlaceSceneObjects();
			WireSwitchAction();
			GeneralSwitchSceneDelegate button = new GameObject("ToArena").AddComponent<GeneralSwitchSceneDelegate>();
			button.sceneName = "PvpScene";

			button.SendMessage("OnClick");
			RunUntil(() => Scene() == "PvpScene" && !ReplaceSceneAction.isSwitching);
			Engine.RunFrames(1);

			Transform arena = appObject.transform.Find("PvpScene");
			Assert.Same(arena.GetComponent<SceneController>(), app.Variables["SceneCtrl"]);
			// The button gives no parameter, so the placed scene's sceneParam stays null.
			Assert.Null(arena.GetComponent<SceneController>().sceneParam);
			Assert.True(home == null);
			Assert.False(app.Variables.ContainsKey("HomeRoot"));
			Assert.Null(ResourceManager.Instance.getBundle("Home"));
			Assert.False(chat.gameObject.activeSelf);
			Assert.False(mask.gameObject.activeSelf);
		}

		/// <summary>Records the events that fire it.</summary>
		private class RecordingAction : NormalAction
		{
			public readonly List<IEvent> got = new List<IEvent>();
			public override void execute(IEvent e)
			{
				base.execute(e);
				got.Add(e);
				finish();
			}
		}

		[Theory]
		[InlineData("Home", "World")]
		[InlineData("World", "Home")]
		[InlineData("KingScene", "Home")]
		public void SwitchButtonGoesFromHomeToTheWorldAndFromAnyOtherSceneHome(string from, string to)
		{
			// A recording action takes the event in place of ReplaceSceneAction, so only the
			// button's choice is checked and no scene loads. From Home the choice is World; from
			// World or KingScene it is Home.
			app.Variables["current_scene"] = from;
			RecordingAction switches = Wire<RecordingAction>("Game.SwitchScene");

			new GameObject("SwitchScene").AddComponent<SwitchSceneDelegate>().SendMessage("OnClick");

			Assert.Equal(to, Assert.Single(switches.got).Param["sceneName"]);
		}

		[Fact]
		public void SwitchButtonTappedAgainWhileSwitchingSwitchesOnce()
		{
			Ship("PvpScene", "Home");
			EnterScene("PvpScene");
			Table<IDungeon>();
			RegisterScenePrefab<HomeController>("Home");
			PlaceSceneObjects();
			WireSwitchAction();
			SwitchSceneDelegate button = new GameObject("SwitchScene").AddComponent<SwitchSceneDelegate>();

			// The second tap arrives while the static switch lock is held. Five extra frames give
			// any second switch time to appear, and exactly one HomeController must exist.
			button.SendMessage("OnClick");
			button.SendMessage("OnClick");
			RunUntil(() => !ReplaceSceneAction.isSwitching);
			Engine.RunFrames(5);

			Assert.Equal("Home", Scene());
			Assert.Single(appObject.GetComponentsInChildren(typeof(HomeController), true));
		}

		[Fact]
		public void HomePreloadsTheBundlesOfItsDungeonsMonstersBeforeItIsPlacedAndDropsThemOnLeaving()
		{
			Ship("World", "Home", "PvpScene", "SHS-A", "SHS-B");
			EnterScene("World");
			IDungeon dungeon = new IDungeon();
			dungeon.Id = "dungeon-1";
			// SHS-A appears twice and "null" once. Both monster bundles must be loaded once
			// current_scene is Home, before the switch has finished placing it.
			dungeon.MonsterList = new[] { "SHS-A", "null", "SHS-B", "SHS-A" };
			Table(dungeon);
			RegisterScenePrefab<HomeController>("Home");
			RegisterScenePrefab<SceneController>("PvpScene");
			PlaceSceneObjects();
			WireSwitchAction();

			FennoDexApplication.switchScene("Home");
			RunUntil(() => Scene() == "Home");

			Assert.NotNull(ResourceManager.Instance.getBundle("SHS-A"));
			Assert.NotNull(ResourceManager.Instance.getBundle("SHS-B"));
			RunUntil(() => !ReplaceSceneAction.isSwitching);

			FennoDexApplication.switchScene("PvpScene");
			RunUntil(() => Scene() == "PvpScene" && !ReplaceSceneAction.isSwitching);

			// Leaving Home for PvpScene unloads both monster bundles.
			Assert.Null(ResourceManager.Instance.getBundle("SHS-A"));
			Assert.Null(ResourceManager.Instance.getBundle("SHS-B"));
		}
		[Fact]
		public void SceneOverlaysRegisterThemselvesAndShowWhatTheyAreGiven()
		{
			// The waiting object is built inactive with its controller and then activated. After
			// one frame it has registered itself with UIManager and hidden itself.
			GameObject waitingObj = new GameObject("Waiting");
			waitingObj.SetActive(false);
			waitingObj.transform.SetParent(UIManager.Instance.transform, false);
			WaitingController waiting = waitingObj.AddComponent<WaitingController>();
			MaskRootController maskRoot = Widget<MaskRootController>(UIManager.Instance.gameObject, "MaskRoot");
			PopMessage message = Widget<PopMessage>(UIManager.Instance.uiAttach.gameObject, "PopMessage");
			// "lable" is the controller's field name as written.
			message.lable = Widget<UILabel>(message.gameObject, "Label");

			waitingObj.SetActive(true);
			Engine.RunFrames(1);

			Assert.Same(waiting, UIManager.waiting);
			Assert.False(waitingObj.activeSelf);
			Assert.Same(maskRoot, UIManager.maskRoot);
			UIManager.waiting.show();
			Assert.True(waitingObj.activeSelf);
			UIManager.waiting.hide();
			Assert.False(waitingObj.activeSelf);
			message.ShowMessage("Saved");
			Assert.Equal("Saved", message.lable.text);
		}

		/// <summary>The shared tooltip prefab of the Global bundle, under the UI camera of the scene.</summary>
		private void ShipTips()
		{
			// Tip positions are checked against this pointer: the RT tip goes to (100, 250, 0), 50
			// above, and the LB tip to (100, 150, 0), 50 below.
			Ship("Global");
			Load("Global");
			AssetBundle.RegisterAsset("UITips", Prefabs.Make<UITipsController>("UITips").gameObject);
			UIManager.Instance.MainUICamera = Widget<Camera>(UIManager.Instance.gameObject, "Camera");
			Input.mousePosition = new Vector3(100, 200, 0);
		}

		[Fact]
		public void PressingAnItemWithATipShowsItsNameAndDescriptionAboveThePointerUntilReleased()
		{
			ShipTips();
			Strings("{\"ui.hero.name.hero-7\": \"Knight\", \"ui.hero.description.hero-7\": \"Guards the gate\"}");
			GameObject item = Widget<UISprite>(UIManager.Instance.uiAttach.gameObject, "icon").gameObject;
			UITipsController.attachTip(item, "hero-7", TipOrientation.TO_RT);

			// Pressing shows the tip, and releasing it (OnPress false) hides it again.
			item.SendMessage("OnPress", true);

			// The tip is instantiated from the registered prefab under uiAttach, hence the
			// "(Clone)" suffix.
			UITipsController tip = UIManager.Instance.uiAttach.Find("UITips(Clone)").GetComponent<UITipsController>();
			Assert.True(tip.gameObject.activeSelf);
			Assert.True(tip.RTTip.activeSelf);
			Assert.False(tip.LTTip.activeSelf || tip.LBTip.activeSelf || tip.RBTip.activeSelf);
			Assert.Equal("Knight", tip.RTItemNameLabel.text);
			Assert.Equal("Guards the gate", tip.RTItemDescription.text);
			Assert.Equal(new Vector3(100, 250, 0), tip.transform.position);

			item.SendMessage("OnPress", false);
			Assert.False(tip.gameObject.activeSelf);
		}

		[Fact]
		public void ChipTipSitsBelowThePointerWithTheHerosNameAsAChipAndOneTipServesEveryItem()
		{
			ShipTips();
			Strings("{\"ui.hero.name.hero-7\": \"Knight\", \"ui.item.name.chip\": \" shard\", \"ui.item.description.heroChip\": \"Collect shards to summon\", \"ui.prop.name.prop-2\": \"Key\", \"ui.prop.description.prop-2\": \"Opens a chest\"}");
			GameObject chip = Widget<UISprite>(UIManager.Instance.uiAttach.gameObject, "chip").gameObject;
			GameObject key = Widget<UISprite>(UIManager.Instance.uiAttach.gameObject, "key").gameObject;
			// "c-hero-7" names a chip: its name is the hero name "Knight" followed by
			// ui.item.name.chip " shard", giving "Knight shard". Its description comes from
			// ui.item.description.heroChip.
			UITipsController.attachTip(chip, "c-hero-7", TipOrientation.TO_LB);
			UITipsController.attachTip(key, "prop-2", TipOrientation.TO_RB);

			chip.SendMessage("OnPress", true);
			UITipsController tip = UIManager.Instance.uiAttach.Find("UITips(Clone)").GetComponent<UITipsController>();
			Assert.True(tip.LBTip.activeSelf);
			Assert.Equal("Knight shard", tip.LBItemNameLabel.text);
			Assert.Equal("Collect shards to summon", tip.LBItemDescription.text);
			Assert.Equal(new Vector3(100, 150, 0), tip.transform.position);
			chip.SendMessage("OnPress", false);

			key.SendMessage("OnPress", true);
			Assert.True(tip.gameObject.activeSelf);
			Assert.True(tip.RBTip.activeSelf);
			Assert.False(tip.LBTip.activeSelf);
			Assert.Equal("Key", tip.RBItemNameLabel.text);
			Assert.Equal("Opens a chest", tip.RBItemDescription.text);
			// The key's press reuses the same tip instance: the orientation switches to RB, and
			// uiAttach still holds only one UITipsController.
			Assert.Single(UIManager.Instance.uiAttach.GetComponentsInChildren(typeof(UITipsController), true));
		}

		/// <summary>
		/// The player's data as the login leaves it in Variables, and the tables the overlay reads:
		/// level 2 needs 60 exp after level 1's 100 and has 60 stamina.
		/// </summary>
		private DPlayerProfile Player()
		{
			DPlayerProfile profile = new DPlayerProfile();
			profile.NickName_K = "Ann";
			profile.Level_K = 2;
			profile.CurExp = 130;
			// Only gold (1200) and diamonds (35) are given; the third resource is absent, and the
			// overlay shows it as 0.
			profile.CurRes = new List<long> { 1200, 35 };
			profile.CurPower = 40;
			profile.TaskList = new List<DTask>();
			app.Variables["DPlayerProfile"] = profile;
			app.Variables["isFriendHome"] = false;
			app.Variables["current_scene"] = "Home";
			app.Variables["DBag"] = new DBag();
			DVip vip = new DVip();
			vip.VipLevel = 3;
			app.Variables["DVip"] = vip;
			app.Variables["world"] = new DWorld();
			app.Variables["DungeonList"] = new List<DDungeon>();
			app.Variables["New_Gift"] = false;
			app.Variables["Luxury_gift"] = false;
			app.Variables["Exchange_activity"] = false;
			IConstant goldCap = new IConstant();
			goldCap.Id = "constant-20";
			goldCap.Value = 100000;
			Table(goldCap);
			IPlayer one = new IPlayer();
			one.Id = "1";
			one.Exp2 = 100;
			IPlayer two = new IPlayer();
			two.Id = "2";
			two.Exp1 = 60;
			two.Power = 60;
			Table(one, two);
			Table<IGiftShop>();
			return profile;
		}

		/// <summary>The main-screen prefab of the Global bundle: its widgets, the stamina bar's parts and the VIP badges.</summary>
		private void ShipMainUI()
		{
			Ship("Global");
			Load("Global");
			UIMainController main = Prefabs.Make<UIMainController>("MainUI");
			// powerRoot's parts are looked up by child name, so the names must match.
			Widget<UILabel>(main.powerRoot.gameObject, "zuida");
			Widget<UILabel>(main.powerRoot.gameObject, "xianyou");
			Widget<UISlider>(main.powerRoot.gameObject, "Progress Bar");
			// One badge per VIP level from 0 to 15, named by number; the overlay shows the badge
			// for the player's level.
			for (int i = 0; i <= 15; i++)
				Prefabs.Child(main.vipLevelParent.gameObject, i.ToString());
			main.icon.AddComponent<BoxCollider>();
			AssetBundle.RegisterAsset("MainUI", main.gameObject);
			// Replaces any chat panel from an earlier setup, so chat refers to the one under
			// uiMainAttach.
			chat = Widget<UIChatController>(UIManager.Instance.uiMainAttach.gameObject, "UIChat");
		}

		[Fact]
		public void MainScreenShowsThePlayersProfile()
		{
			Player();
			ShipMainUI();

			UIMainController.createMainUI();
			Engine.RunFrames(1);
			UIMainController main = UIMainController.Instance;
			// As the scene controllers do at their start (SkylandController.Start).
			main.init();

			Assert.Same(UIManager.Instance.uiMainAttach, main.transform.parent);
			Assert.Equal("Ann", main.playerName.text);
			Assert.Equal("2", main.dengji.text);
			Assert.Equal("1200", main.goldLabel.text);
			Assert.Equal("35", main.diamondLabel.text);
			Assert.Equal("0", main.heizuanLabel.text);
			// CurExp 130 minus level 1's 100 leaves 30 of level 2's 60, so the label reads 30/60
			// and the bar 30/60 = 0.5.
			Assert.Equal("30/60", main.experienceLabel.text);
			Assert.Equal(0.5f, main.expBar.value);
			// Current stamina comes from CurPower (40), and the maximum from level 2's Power (60).
			Assert.Equal("40", main.powerRoot.Find("xianyou").GetComponent<UILabel>().text);
			Assert.Equal("60", main.powerRoot.Find("zuida").GetComponent<UILabel>().text);
			// With VipLevel 3, the badge named 3 is shown and the one named 2 hidden.
			Assert.True(main.vipLevelParent.Find("3").gameObject.activeSelf);
			Assert.False(main.vipLevelParent.Find("2").gameObject.activeSelf);
			// isFriendHome is false, so the player's own right panel shows and the friend panel
			// stays hidden.
			Assert.True(main.right.activeSelf);
			Assert.False(main.friendRightBottom.activeSelf);
		}

		[Fact]
		public void MainScreenFollowsTheProfileAndCapsTheGoldItShows()
		{
			DPlayerProfile profile = Player();
			ShipMainUI();
			UIMainController.createMainUI();
			Engine.RunFrames(1);
			UIMainController main = UIMainController.Instance;
			main.init();

			// Gold of 100001 is above the 100000 set in constant-20, so 999999999 is shown
			// instead. At exactly 100000 the number itself is shown.
			profile.CurRes = new List<long> { 100001, 40, 7 };
			profile.CurExp = 145;
			// The exp label is refreshed too: 145 − 100 = 45 of 60.
			main.updateRes();

			Assert.Equal("999999999", main.goldLabel.text);
			Assert.Equal("40", main.diamondLabel.text);
			Assert.Equal("7", main.heizuanLabel.text);
			Assert.Equal("45/60", main.experienceLabel.text);

			profile.CurRes = new List<long> { 100000, 40, 7 };
			main.SetGoldAndDiamondAndFriend();
			Assert.Equal("100000", main.goldLabel.text);
		}

		/// <summary>
		/// The reward pop-ups of the Global bundle ("UICommonHuoDe", "UICommonHuoDe-2") with their
		/// award cell, whose resource icons are named in the cell's inspector; the game's PopUIAction
		/// opens them.
		/// </summary>
		private void ShipRewardPopups()
		{
			Ship("Global");
			Load("Global");
			Strings("{}");
			// One cell prefab serves both pop-ups. textureNames maps resource keys to the sprite
			// names the cell shows.
			UIAwardItemController cell = Prefabs.Make<UIAwardItemController>("UIAwardItem");
			cell.textureNames = new StringCollection();
			cell.textureNames.param.Add(new StringCollectionItem { key = "diamond", value = "zuanshi" });
			cell.textureNames.param.Add(new StringCollectionItem { key = "blackdiamond", value = "heizuan" });
			cell.textureNames.param.Add(new StringCollectionItem { key = "exp", value = "jingyan" });
			UICommonHuoDe1Controller one = Prefabs.Make<UICommonHuoDe1Controller>("UICommonHuoDe");
			one.itemObj = cell.gameObject;
			AssetBundle.RegisterAsset("UICommonHuoDe", one.gameObject);
			UICommonHuoDe2Controller two = Prefabs.Make<UICommonHuoDe2Controller>("UICommonHuoDe-2");
			two.itemObj = cell.gameObject;
			AssetBundle.RegisterAsset("UICommonHuoDe-2", two.gameObject);
			Wire<PopUIAction>("Game.PopUI");
		}

		/// <summary>
		/// Returns the cell's sprite name and count text, for example "zuanshi X5".
		/// </summary>
		private static string Cell(Transform anchor, string name)
		{
			UIAwardItemController cell = anchor.Find(name).GetComponent<UIAwardItemController>();
			return cell.resIconSprite.spriteName + " " + cell.resItemNum.text;
		}

		[Fact]
		public void RewardPopupListsEachRewardWithItsCountAndLeavesOutZeroCounts()
		{
			ShipRewardPopups();

			// Each cell is named by its award's index. The first award becomes cell "0" (zuanshi
			// X5), and the third becomes cell "2" (jingyan X30). The second, with a zero count,
			// gets no cell.
			LuaUtil.collectAward(new[] { "r1X5", "r2X0", "kexpX30" });
			Engine.RunFrames(1);

			Transform anchor = UIManager.Instance.getCurUI().GetComponent<UICommonHuoDe1Controller>().itemAhcor;
			Assert.Equal("UICommonHuoDe", UIManager.Instance.getCurUI().name);
			Assert.Equal(2, anchor.childCount);
			Assert.Equal("zuanshi X5", Cell(anchor, "0"));
			Assert.Equal("jingyan X30", Cell(anchor, "2"));
			Assert.Null(anchor.Find("1"));
			// The pop-up also adds a "Fireworks" object under uiAttach.
			Assert.NotNull(UIManager.Instance.uiAttach.Find("Fireworks"));
		}

		[Fact]
		public void SecondRewardPopupShowsTheFirstRewardApartEvenAtZero()
		{
			ShipRewardPopups();

			// The second argument, 2, selects "UICommonHuoDe-2". Its first award goes to oneTrans
			// even at a zero count, and the other non-zero awards go to itemAhcor.
			LuaUtil.collectAward(new[] { "r1X0", "r2X0", "kexpX30" }, 2);
			Engine.RunFrames(1);

			UICommonHuoDe2Controller popup = UIManager.Instance.getCurUI().GetComponent<UICommonHuoDe2Controller>();
			Assert.Equal("UICommonHuoDe-2", popup.name);
			Assert.Equal("zuanshi X0", Cell(popup.oneTrans, "0"));
			Assert.Equal(1, popup.itemAhcor.childCount);
			Assert.Equal("jingyan X30", Cell(popup.itemAhcor, "2"));
		}
	}

	/// <summary>The language list, on the start the player makes: entry object, shipped StreamingAssets, frames.</summary>
	public class UILanguageTests : IDisposable
	{
		private readonly string persistent;

		public UILanguageTests()
		{
			// The same reset as StartTests: engine, ResourceManager singleton and remote tools, so
			// the start begins with nothing loaded.
			Engine.Reset();
			typeof(ResourceManager).GetField("_instance", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, null);
			AssetFileToolManager.remoteAssetFileTool = null;
			AssetFileToolManager.remoteSettingTxtAssetFileTool = null;
			UnityEngine.Application.streamingAssetsPath = Path.Combine(AppContext.BaseDirectory, "StreamingAssets");
			// A separate GUID-named folder per test, deleted in Dispose.
			persistent = Path.Combine(Path.GetTempPath(), "game-language-" + Guid.NewGuid().ToString("N"));
			UnityEngine.Application.persistentDataPath = persistent;
		}

		public void Dispose()
		{
			Engine.Reset();
			if (Directory.Exists(persistent))
				Directory.Delete(persistent, true);
		}

		private static string Scene()
		{
			object scene;
			FennoDexApplication.Instance.Variables.TryGetValue("current_scene", out scene);
			return scene as string;
		}

		private static JsonData Strings()
		{
			// Returns the live string table, so writes to it are visible to the screens until a
			// language switch replaces it.
			return (JsonData)FennoDexApplication.Instance.Config["string"];
		}

		private static void RunUntil(Func<bool> done)
		{
			Assert.True(Engine.RunFramesUntil(done, 500));
		}

		/// <summary>
		/// The "UILanguageList" screen of the Launch bundle: its grid and its item, whose button
		/// (ChooseLanguageDelegate) names the item and its check mark.
		/// </summary>
		private static void ShipLanguageList()
		{
			UILanguageItemController item = Prefabs.Make<UILanguageItemController>("UILanguageItem");
			// The item's button points at the item and at its toggle, which serves as the check
			// mark.
			ChooseLanguageDelegate button = Prefabs.Child(item.gameObject, "button").AddComponent<ChooseLanguageDelegate>();
			button.uiLanguageItem = item.gameObject;
			button.toggle = item.toggle;
			UILanguageController list = Prefabs.Make<UILanguageController>("UILanguageList");
			// The list makes its items as copies of this prefab.
			list.languageItemObj = item.gameObject;
			AssetBundle.RegisterAsset("UILanguageList", list.gameObject);
		}

		[Fact]
		public void LanguageListMakesAnItemPerOfferedLanguageAndTheChosenOneBecomesTheGamesLanguage()
		{
			PlayerPrefs.SetString("GateIp", "http://127.0.0.1:1/");
			GameObject entry = Program.CreateEntry();
			RunUntil(() => Scene() == "Launch");
			// Language names are added to the loaded cht table after Launch, because the language
			// list reads them from there.
			Strings()["ui.language.cht"] = "繁體中文";
			Strings()["ui.language.en"] = "English";
			ShipLanguageList();
			// A real PopUIAction on the entry object lets the login language button open the list.
			ActionProcessor processor = entry.AddComponent<ActionProcessor>();
			PopUIAction popUI = new GameObject("PopUI").AddComponent<PopUIAction>();
			popUI.fireKey = "Game.PopUI";
			popUI.actionType = ActionType.AT_REPEAT;
			processor.actionList = new ActionCollection();
			processor.actionList.Param.Add(new ActionCollectionItem { Action = popUI });

			new GameObject("LoginLanguage").AddComponent<LoginSwitchLanguageDelegate>().SendMessage("OnClick");
			// Two frames let the pop-up open and fill its grid.
			Engine.RunFrames(2);

			UILanguageController list = UIManager.Instance.getCurUI().GetComponent<UILanguageController>();
			// There is one item per language, named by its key; the check mark shows only on cht,
			// the current language.
			Assert.Equal(2, list.grid.childCount);
			UILanguageItemController cht = list.grid.Find("cht").GetComponent<UILanguageItemController>();
			UILanguageItemController en = list.grid.Find("en").GetComponent<UILanguageItemController>();
			Assert.Equal("繁體中文", cht.lab.text);
			Assert.Equal("English", en.lab.text);
			Assert.True(cht.toggle.activeSelf);
			Assert.False(en.toggle.activeSelf);

			// Choosing en stores it in PlayerPrefs and reloads the strings, so the test waits for
			// the en text.
			en.transform.Find("button").SendMessage("OnClick");
			RunUntil(() => (string)Strings()["loading.loadconfig"] == "Loading config");

			Assert.Equal("en", K0Util.language);
			Assert.Equal("en", PlayerPrefs.GetString("language"));
			Assert.Equal("en", list.getLanguageMethod());
		}
	}
}
