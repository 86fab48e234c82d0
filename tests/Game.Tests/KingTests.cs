/*
 * Tests click king, kingdom and season controls through their delegates and let the engine run
 * frames until a condition holds. They then check the last request of each type the server took
 * in, the replies merged into app.Variables, and what the screens show. The constructor shares one
 * profile, kingdom, bag, equipment list, spec table and string table with every test. Each test
 * adds its own spec rows, prefab screens registered as bundle assets, and action processors that
 * either open screens or only record the events raised. Tests that talk to the server name its
 * reply files first, and a screen must be registered and its bundle loaded before pushUI or
 * UINode.create can build it.
 */
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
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
	/// The king, kingdom and kingdom season against the game server stand-in with each test's own data:
	/// the king's detail, equipment and titles (MKingdomOperation), the name screen, friend requests (MMail),
	/// the season (MKingdomSeasonOperation), and the King scene's matching, run, cooldown, auto-fill and way home.
	/// </summary>
	public class KingTests : GameTestBase
	{
		/// <summary>
		/// Spec rows keyed by row type name, then by id. The constructor puts this same instance
		/// under app.Config["spec"], so rows that Row adds later in a test land in the table the
		/// app was given, such as the IEquip row OpenDetail fetches through getSpecItem.
		/// </summary>
		private readonly Dictionary<string, Dictionary<string, object>> spec = new Dictionary<string, Dictionary<string, object>>();
		/// <summary>
		/// Shared player. The mail test expects "p-1" and "Ann" in the sent mail, and the King
		/// scene shows KingdomRes as "300". Level 20 clears the season's LvLimit of 10 until the
		/// refusal theory lowers it to 9.
		/// </summary>
		private readonly DPlayerProfile profile = new DPlayerProfile { Id_I = "p-1", NickName_K = "Ann", Level_K = 20, KingdomRes = 300, Mark = 1 };
		/// <summary>
		/// Shared kingdom, also placed in app.Variables["DKingdom"]. KingCompetitionNum 3 shows as
		/// "3 left" through 'ui.kings.lefttime'. Tests set CurTitle, BuffList or
		/// KingCompetitionTime on this object to shape what the screens read.
		/// </summary>
		private readonly DKingdom kingdom = new DKingdom { Id_I = "k-1", KingdomImage = 1, CurTitle = "", KingCompetitionNum = 3, Mark = 1 };
		/// <summary>
		/// Root named "Home" under the application object; processors added to it catch events such
		/// as Game.PopUI raised at the home scene.
		/// </summary>
		private readonly GameObject home;

		public KingTests()
		{
			app.Config["spec"] = spec;
			home = new GameObject("Home");
			// Texts the assertions look for. The leading space of ' asks to be friends' makes "Ann
			// asks to be friends" after the nickname, and '{0} left' with 3 gives "3 left". Keys
			// left out of this table are expected back unchanged, as the sign-up test's
			// "ui.kingbattle.places: 31" shows.
			Strings(J("{'ui.common.buwei.head': 'Head', 'ui.equip.name.eq-helm': 'Helm', 'ui.commom.attribute.2': 'Defence', 'ui.king.input name': 'Name your king', 'ui.mail.IsAddFriend': ' asks to be friends', 'ui.kings.lefttime': '{0} left', 'ui.kingbattle.season': 'Season {0}'}"));
			// Only Global is loaded here; tests that register more assets call LoadBundles again
			// after registering them.
			LoadBundles("Global");
			home.transform.SetParent(appObject.transform, false);
			(app.Variables["current_scene"], app.Variables["HomeRoot"]) = ("Home", home);
			app.Variables["DPlayerProfile"] = profile;
			app.Variables["DKingdom"] = kingdom;
			app.Variables["DBag"] = new DBag { Id_I = "bag-1", Mark = 1 };
			// Only the crown e-2 is in the player's equipment at start; the swap and unload tests
			// add e-1 (helm) and e-3 (sword) themselves.
			app.Variables["EquipList"] = new List<DEquip> { new DEquip { Id_I = "e-2", RefId = "eq-crown", Mark = 1 } };
			// Helm and crown share Type 4, so the crown is a candidate for the helm's slot. Their
			// second BattleProperty values, 30 and 50, are the figures the detail and replace
			// panels show.
			Row("eq-helm", new IEquip { Id = "eq-helm", Icon = "helm", Type = 4, SuitId = "null", BattleProperty = new float[] { 0, 30, 0 } });
			Row("eq-crown", new IEquip { Id = "eq-crown", Icon = "crown", Type = 4, SuitId = "null", BattleProperty = new float[] { 0, 50, 0 } });
			// kingdom-1 lists eq-sword as its own equipment; the unload test expects the sword's
			// unload button hidden and its tap to send nothing.
			Row("kingdom-1", new IKingdom { Id = "kingdom-1", Equip = new[] { "eq-sword" } });
			// The main screen as the home scene leaves it; its own Start and init build the overlay, not these tests.
			typeof(UIMainController).GetField("_instance", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, Prefabs.Make<UIMainController>("MainUI"));
		}

		/// <summary>
		/// Gets or adds the table named after the row's runtime type, then stores the row by id,
		/// overwriting any row already there. Row("eq-helm", new IEquip{...}) lands in
		/// spec["IEquip"]["eq-helm"], the path the replace-panel test reads back.
		/// </summary>
		private void Row(string id, object row) => (spec.TryGetValue(row.GetType().Name, out var table) ? table : spec[row.GetType().Name] = new Dictionary<string, object>())[id] = row;

		/// <summary>A server data file's JSON written with single quotes.</summary>
		private static string J(string json) => json.Replace('\'', '"');

		/// <summary>
		/// Last message of type T the server has received, or null before any. Each call re-reads
		/// the list, so an assertion made after a second request sees that second one.
		/// </summary>
		private T Sent<T>() where T : class => server.Received.OfType<T>().LastOrDefault();

		/// <summary>
		/// Name of the top screen, or null when none is open; the run test waits on that null for
		/// its dialog to close.
		/// </summary>
		private static string TopUI() => UIManager.Instance.getCurUI()?.name;

		/// <summary>
		/// Unity's SendMessage calls OnClick on every component of the object that has one, the way
		/// a button press reaches its delegates.
		/// </summary>
		private static void Click(GameObject button) => button.SendMessage("OnClick");

		/// <summary>A live copy of a prefab made by Prefabs.Make, as the screen holding it shows it.</summary>
		private static T Live<T>(string name) where T : Component
		{
			// Instantiate gives the copy a "(Clone)" suffix, so the name is set back; tests and
			// screens find the copy by that name.
			GameObject copy = Object.Instantiate(Prefabs.Make<T>(name).gameObject);
			copy.name = name;
			return copy.GetComponent<T>();
		}

		/// <summary>A button under parent with the click handler T.</summary>
		private static T Button<T>(Component parent, string name) where T : Component => Prefabs.Child(parent.gameObject, name).AddComponent<T>();

		/// <summary>A processor on target with the action for the event, as a scene's root or a screen carries it.</summary>
		private static T On<T>(GameObject target, string fireKey) where T : AbstractAction
		{
			T action = new GameObject(fireKey).AddComponent<T>();
			(action.fireKey, action.actionType) = (fireKey, ActionType.AT_REPEAT);
			// Each call adds another ActionProcessor, so one target can carry several.
			// ShipEquipDetail puts a real PopUIAction on appObject, while the swap test adds a
			// RecordingAction on home for the same Game.PopUI.
			target.AddComponent<ActionProcessor>().actionList = new ActionCollection { Param = { new ActionCollectionItem { Action = action } } };
			return action;
		}

		// The king's detail and equipment.

		[Theory]
		[InlineData(false, "UIKingDetail-1", "Global")]
		[InlineData(true, "UIKingDetail-2", "Home")]
		public void KingInfoAsksForTheRankingSortsItByDungeonRankAndOpensTheDetailOfWhoseHomeItIs(bool friend, string screen, string bundle)
		{
			// The reply ranks a=5, b=1, c=2. The kingdom's own DungeonRanking becomes 2, and
			// top100 comes back ordered b, c, a, lowest rank first. isFriend picks the screen:
			// false opens UIKingDetail-1 from Global, true opens UIKingDetail-2 from Home.
			StartServer(("MKingdomOperation_1.json", J("{'ResKingdom': {'Id_I': 'k-1', 'Mark': 2, 'DungeonRanking': 2}, 'ResKingdomList': [{'Id_I': 'a', 'DungeonRanking': 5}, {'Id_I': 'b', 'DungeonRanking': 1}, {'Id_I': 'c', 'DungeonRanking': 2}]}")));
			// Records the pop request at the home root instead of opening the screen, so the test
			// can read uiName and bundleName.
			RecordingAction pops = On<RecordingAction>(home, "Game.PopUI");
			UIMainController.Instance.isFriend = friend;
			// The click sends SORT; the pop is raised only after the reply is handled.
			Click(new GameObject("king").AddComponent<OpenKingInfoDelegate>().gameObject);
			RunUntil(() => pops.got.Count > 0);
			// The waiting overlay must be hidden again once the reply is handled.
			Assert.Equal((MKingdomOperationConstants.SORT, 2, false), (Sent<MKingdomOperation>().OpType, ((DKingdom)app.Variables["DKingdom"]).DungeonRanking, UIManager.waiting.gameObject.activeSelf));
			Assert.Equal(new[] { "b", "c", "a" }, ((List<DKingdom>)app.Variables["top100"]).Select(k => k.Id_I));
			Assert.Equal((screen, bundle), ((string)pops.got[0]["uiName"], (string)pops.got[0]["bundleName"]));
		}

		/// <summary>The equipment detail screen: its button groups by open type, the king's unload ("xiexia") and change buttons, the bag's swap.</summary>
		private void ShipEquipDetail()
		{
			// Groups by index: 0 king, 1 equip, 2 bag, 3 buy. All start hidden, so each test sees
			// which one the screen turns on for its openType.
			UIKingEquipDetailInfoController detail = Prefabs.Make<UIKingEquipDetailInfoController>("UIKingDetailInfo-1");
			detail.type = new[] { "king", "equip", "bag", "buy" }.Select(n => Prefabs.Child(detail.gameObject, n)).ToArray();
			foreach (GameObject group in detail.type)
				group.SetActive(false);
			Button<UnloadKingEquipDelegate>(detail.type[0].transform, "xiexia").uiRoot = detail.gameObject;
			Button<OpenKingEquipChangeDelegate>(detail.type[0].transform, "genghuan").ctrl = detail;
			Button<ChangeKingEquipDelegate>(detail.type[2].transform, "queding").uiRoot = detail.gameObject;
			// Registered under its own name, so pushUI("Global", "UIKingDetailInfo-1") can build
			// it once the Global bundle is loaded.
			AssetBundle.RegisterAsset(detail.name, detail.gameObject);
			// A real PopUIAction on the application object, so pops raised there open screens.
			On<PopUIAction>(appObject, "Game.PopUI");
		}

		private static UIKingEquipDetailInfoController Detail() => UIManager.Instance.getCurUI().GetComponent<UIKingEquipDetailInfoController>();

		/// <summary>
		/// Pushes the detail with the equipment's spec row and the open type in the screen's param
		/// dictionary, and returns the pushed copy's controller.
		/// </summary>
		private static UIKingEquipDetailInfoController OpenDetail(string refId, string openType) => UIManager.pushUI("Global", "UIKingDetailInfo-1",
			new Dictionary<string, object> { ["equipInfo"] = FennoDex.Application.FennoDexApplication.getSpecItem<IEquip>(refId), ["openType"] = openType }).GetComponent<UIKingEquipDetailInfoController>();

		[Fact]
		public void KingsPieceShowsItsDetailAndIsSwappedForTheBagsPieceOfItsSlotClosingTheScreensOpenedOnTheWay()
		{
			// Reply for the swap: the kingdom wears the crown e-2, and the bag's list gains the
			// helm as e-1 with Mark 2.
			StartServer(("MKingdomOperation_5.json", J("{'ResKingdom': {'Id_I': 'k-1', 'Mark': 2, 'EquipList': [{'Id_I': 'e-2', 'RefId': 'eq-crown', 'Mark': 2}]}, 'ResEquipList': [{'Id_I': 'e-1', 'RefId': 'eq-helm', 'Mark': 2}]}")));
			ShipEquipDetail();
			RecordingAction pops = On<RecordingAction>(home, "Game.PopUI");
			// The king detail sits underneath, so the test can wait for it to be on top again once
			// the swap closes the bag and detail screens.
			UIManager.pushUI("Global", "UIKingDetail-1", null);
			// The king's head slot on the detail screen, as its equipment row fills it.
			UIKingEquipItemController slot = Live<UIKingEquipItemController>("head");
			// InitItem takes the spec id; "head" is only the name the copy gets.
			slot.InitItem("eq-helm");
			Button<OpenKingEquipDetailDelegate>(slot, "button").uiRoot = slot.gameObject;
			Click(slot.transform.Find("button").gameObject);
			Engine.RunFrames(1);
			UIKingEquipDetailInfoController detail = Detail();
			// openType "king" and the helm's row give Head, Helm, Defence and its second battle
			// value, 30.
			Assert.Equal(("king", "Head", "Helm", "Defence", "30"), (detail.openType, detail.buwei.text, detail.equipName.text, detail.battlePropertyName.text, detail.battlePropertyLabel.text));
			// Only the king group shows, with its unload button; with the helm's SuitId "null" the
			// suit block stays hidden.
			Assert.True(detail.type[0].activeSelf && detail.type[0].transform.Find("xiexia").gameObject.activeSelf && !detail.suitGameObj.activeSelf);
			// Change opens the bag on the pieces of the same slot type.
			Click(detail.type[0].transform.Find("genghuan").gameObject);
			Engine.RunFrames(1);
			// pops records the request raised at home: the bag screen in Global, with kingEquipMod
			// set to true.
			Assert.Equal(("UIBackpack", "Global", true), ((string)pops.got[0]["uiName"], (string)pops.got[0]["bundleName"], app.Variables["kingEquipMod"]));
			// Limit "4" is the helm's Type 4 as text, matching the comment above about listing
			// pieces of the same slot type.
			Assert.Equal(new Dictionary<string, object> { ["BagType"] = "equip", ["Limit"] = "4" }, pops.got[0]["param"]);
			// The bag's crown, picked there, shows its detail with the swap button.
			UIManager.pushUI("Global", "UIBackpack", null);
			// The crown opened with openType "bag" shows group 2, whose button sends the swap.
			Click(OpenDetail("eq-crown", "bag").type[2].transform.Find("queding").gameObject);
			// Waits until the swap's reply has closed both screens opened on the way.
			RunUntil(() => TopUI() == "UIKingDetail-1");
			MKingdomOperation sent = Sent<MKingdomOperation>();
			// EquipId is "e-2", the player's crown in EquipList; BagId and PlayerId come from the
			// shared bag and profile.
			Assert.Equal((MKingdomOperationConstants.CHANGE_EQUIP, "e-2", "bag-1", "p-1"), (sent.OpType, sent.EquipId, sent.BagId, sent.PlayerId));
			// The reply replaces the kingdom's worn list with the crown alone.
			Assert.Equal("eq-crown", Assert.Single(((DKingdom)app.Variables["DKingdom"]).EquipList).RefId);
			// e-1 was not in EquipList before; after the reply it is there with Mark 2, taken from
			// ResEquipList.
			Assert.Equal(2, ((List<DEquip>)app.Variables["EquipList"]).Single(e => e.Id_I == "e-1").Mark);
		}

		[Fact]
		public void UnloadSendsTheWornPieceAndClosesItsDetailButTheKingdomsFixedPieceCannotBeTakenOff()
		{
			// Reply to the unload: Mark 3 and an empty worn list.
			StartServer(("MKingdomOperation_6.json", J("{'ResKingdom': {'Id_I': 'k-1', 'Mark': 3, 'EquipList': []}}")));
			ShipEquipDetail();
			// A sword of Type 1; kingdom-1's Equip lists it.
			Row("eq-sword", new IEquip { Id = "eq-sword", Icon = "sword", Type = 1, SuitId = "null", BattleProperty = new float[] { 40, 0, 0 } });
			((List<DEquip>)app.Variables["EquipList"]).Add(new DEquip { Id_I = "e-3", RefId = "eq-sword", Mark = 1 });
			((List<DEquip>)app.Variables["EquipList"]).Add(new DEquip { Id_I = "e-1", RefId = "eq-helm", Mark = 1 });
			// The kingdom's own sword: its unload button is hidden, and a tap sends nothing.
			UIKingEquipDetailInfoController sword = OpenDetail("eq-sword", "king");
			Click(sword.type[0].transform.Find("xiexia").gameObject);
			// Twenty frames give a request time to go out; Posts staying at 0 shows none did.
			Engine.RunFrames(20);
			Assert.Equal((false, 0), (sword.type[0].transform.Find("xiexia").gameObject.activeSelf, server.Posts));
			// Unloading the helm sends e-1, the EquipList entry with its RefId, then closes that
			// detail, leaving the sword's detail (opened first) on top again.
			Click(OpenDetail("eq-helm", "king").type[0].transform.Find("xiexia").gameObject);
			RunUntil(() => TopUI() == "UIKingDetailInfo-1" && Detail().equipInfo.Id == "eq-sword");
			Assert.Equal((MKingdomOperationConstants.UNLOAD_EQUIP, "e-1", "bag-1"), (Sent<MKingdomOperation>().OpType, Sent<MKingdomOperation>().EquipId, Sent<MKingdomOperation>().BagId));
			// The worn list is empty from the reply, and kingEquipMod is set.
			Assert.True(((DKingdom)app.Variables["DKingdom"]).EquipList.Count == 0 && (bool)app.Variables["kingEquipMod"]);
		}

		/// <summary>The replace-item panel under its three names: the worn piece, the bag list (its grid three levels down) and the comparison.</summary>
		private void ShipReplacePanels()
		{
			// One panel registered under three asset names serves the worn piece, the bag list and
			// the comparison.
			UIKingEquipReplaceItemController panel = Prefabs.Make<UIKingEquipReplaceItemController>("UIKingEquipReplaceItem");
			panel.equipIcon.AddComponent<UISprite>();
			// The grid sits at anchor/scroll/grid, and the panel's kingBackpackGrid points at it.
			GameObject grid = Prefabs.Child(Prefabs.Child(Prefabs.Child(panel.gameObject, "anchor"), "scroll"), "grid");
			grid.AddComponent<UIGrid>();
			panel.kingBackpackGrid = grid.transform;
			// The four label arrays are set by field name through reflection, three labels each,
			// named "plus0" to "plus2" and so on.
			foreach (string row in new[] { "attributeChangeUp", "attributeChangeDown", "plus", "minus" })
				typeof(UIKingEquipReplaceItemController).GetField(row).SetValue(panel, Enumerable.Range(0, 3).Select(i => Prefabs.Child(panel.gameObject, row + i).AddComponent<UILabel>()).ToArray());
			Button<OpenKingItemSecondDelegate>(panel, "replace").uiRoot = panel.gameObject;
			UIKingEquipIconController icon = Prefabs.Make<UIKingEquipIconController>("kingIcon");
			// The bag icon prefab carries the delegate that opens the comparison, while the
			// panel's replace button carries the one that opens the list.
			icon.uiEquipicon.gameObject.AddComponent<OpenKingItemThridDelegate>().uiRoot = icon.gameObject;
			panel.equipIconPrefab = icon.gameObject;
			foreach (string name in new[] { "UIKingEquipReplaceItem", "UIKingEquipReplaceItem2", "UIKingEquipReplaceItem3" })
				AssetBundle.RegisterAsset(name, panel.gameObject);
			// Loaded after all registrations, so the bundles include the new assets.
			LoadBundles("Global", "Home");
			On<PopUIAction>(home, "Game.PopUI");
		}

		private static UIKingEquipReplaceItemController Panel() => UIManager.Instance.getCurUI().GetComponent<UIKingEquipReplaceItemController>();

		[Fact]
		public void ReplacePanelListsTheBagsPiecesOfTheWornSlotAndATappedOneOpensItsComparison()
		{
			ShipReplacePanels();
			DEquip worn = new DEquip { Id_I = "e-1", RefId = "eq-helm", Mark = 1 };
			((IEquip)spec["IEquip"]["eq-crown"]).EquipType = 2;
			app.Variables["DGlobalProfile"] = new com.model.thrift.global.DGlobalProfile();
			// The worn helm is the push's param; its name, 30 and Head show on the first panel.
			UIManager.pushUI("Home", "UIKingEquipReplaceItem", worn);
			Engine.RunFrames(1);
			Assert.Equal(("Helm", "30", "Head"), (Panel().equipNameLabel.text, Panel().fangyu.text, Panel().equipBuWeiLabel.text));
			Click(Panel().transform.Find("replace").gameObject);
			Engine.RunFrames(2);
			UIKingEquipReplaceItemController list = Panel();
			// The list copy keeps the same worn piece, e-1.
			Assert.Equal(("UIKingEquipReplaceItem2", "e-1"), (list.name, list.equipData.Id_I));
			UIKingEquipIconController icon = list.kingBackpackGrid.Find("kingIcon").GetComponent<UIKingEquipIconController>();
			// Only one icon: the crown e-2 is the sole entry of EquipList, shown with its "crown"
			// sprite.
			Assert.Equal(("e-2", "crown", 1), (icon.equipData.Id_I, icon.uiEquipicon.spriteName, list.kingBackpackGrid.childCount));
			Click(icon.uiEquipicon.gameObject);
			Engine.RunFrames(2);
			UIKingEquipReplaceItemController compare = Panel();
			// The comparison shows the crown's 50 against the worn helm, which the icon keeps as
			// equipData2: the very object pushed at first.
			Assert.Equal(("UIKingEquipReplaceItem3", "e-2", worn, "50"), (compare.name, compare.equipData.Id_I, icon.equipData2, compare.fangyu.text));
		}

		// Titles.

		/// <summary>A row of the king detail's title list, as the list's createTitleItem fills it: its get, wear and unload buttons.</summary>
		private UIKingTitleItemController Title(UIKingDetailController list, string id, int state)
		{
			// Title rows carry Day -1 and empty property arrays, which is enough for setData to
			// fill the row.
			Row(id, new IKingTitle { Id = id, Day = -1, GiftProperty = new float[0], GiftExtend = new float[0], ElementProperty = new float[0], KingProperty = new float[0] });
			UIKingTitleItemController row = Live<UIKingTitleItemController>(id);
			// Buttons are 0 get, 1 wear and 2 unload. The state number picks which one shows;
			// state 2 shows only unload.
			row.stateButton = new[] { "get", "wear", "unload" }.Select(n => Button<UIButton>(row, n)).ToArray();
			row.stateButton[1].gameObject.AddComponent<WearKingTitleDelegate>().uiRoot = row.gameObject;
			row.stateButton[2].gameObject.AddComponent<UnloadKingTitleDelegate>().uiRoot = row.gameObject;
			row.setData(list, (DBag)app.Variables["DBag"], id, state);
			return row;
		}

		/// <summary>
		/// True when exactly the button at index state is active and the other two are hidden.
		/// </summary>
		private static bool Shows(UIKingTitleItemController row, int state) => Enumerable.Range(0, 3).All(i => row.stateButton[i].gameObject.activeSelf == (i == state));

		[Fact]
		public void WearingAnOwnedTitleMakesItTheCurrentOneAndTheOldOneOwnedAndUnloadingItLeavesItOwned()
		{
			// Two replies in turn: wear sets CurTitle to title-b, unload clears it.
			StartServer(("MKingdomOperation_7.json", J("{'ResKingdom': {'Id_I': 'k-1', 'Mark': 2, 'CurTitle': 'title-b'}}")),
				("MKingdomOperation_8.json", J("{'ResKingdom': {'Id_I': 'k-1', 'Mark': 3, 'CurTitle': ''}}")));
			kingdom.CurTitle = "title-a";
			UIKingDetailController list = Live<UIKingDetailController>("UIKingDetail-1");
			// title-a is worn (state 2) and title-b is owned (state 1).
			UIKingTitleItemController worn = Title(list, "title-a", 2), owned = Title(list, "title-b", 1);
			Assert.True(Shows(worn, 2) && Shows(owned, 1));
			Click(owned.stateButton[1].gameObject);
			// The wear reply redraws both rows of the list: title-b becomes worn and title-a drops
			// to owned.
			RunUntil(() => Shows(owned, 2));
			Assert.Equal((MKingdomOperationConstants.WEAR_KING_TITLE, "title-b", "bag-1"), (Sent<MKingdomOperation>().OpType, Sent<MKingdomOperation>().KingTitleRefId, Sent<MKingdomOperation>().BagId));
			Assert.True(Shows(worn, 1) && ((DKingdom)app.Variables["DKingdom"]).CurTitle == "title-b");
			Click(owned.stateButton[2].gameObject);
			RunUntil(() => Shows(owned, 1));
			Assert.Equal((MKingdomOperationConstants.UNLOAD_KING_TITLE, "title-b"), (Sent<MKingdomOperation>().OpType, Sent<MKingdomOperation>().KingTitleRefId));
			Assert.Equal("", ((DKingdom)app.Variables["DKingdom"]).CurTitle);
			// With no title worn, unload says it cannot and asks nothing.
			RecordingAction errors = OnApplication<RecordingAction>(FrameworkEventType.COMMON_ERROR);
			Click(owned.stateButton[2].gameObject);
			Engine.RunFrames(20);
			// Posts stays at the two earlier requests.
			Assert.Equal(("ui.king.goodtitle.cannotuninstall", 2), (Assert.Single(errors.got)["message"], server.Posts));
		}

		// The kingdom's name and friend requests.

		[Fact]
		public void RulerPickedOpensTheNameScreenToSaveTheNameOfThatRuler()
		{
			// The name screen as the asset the pop builds; the PopUIAction on home opens it.
			AssetBundle.RegisterAsset("UIKingName", Prefabs.Make<UIKingNameController>("UIKingName").gameObject);
			On<PopUIAction>(home, "Game.PopUI");
			// The ruler pick screen (its previews are its own) with the second ruler chosen.
			UIKingSelectController select = Prefabs.Make<UIKingSelectController>("UIKingSelect");
			// Choosing the second ruler sets chooseSex to 2, which the name screen receives.
			select.girlSelect();
			Button<OpenKingdomNameDelegate>(select, "confirm").uiRoot = select.gameObject;
			Click(select.transform.Find("confirm").gameObject);
			Engine.RunFrames(2);
			UIKingNameController name = UIManager.Instance.getCurUI().GetComponent<UIKingNameController>();
			// save_king_name is the mode the name screen opens in; its title comes from the string
			// table.
			Assert.Equal(("save_king_name", 2, "Name your king"), (name.type, name.chooseSex, name.title.text));
		}

		[Fact]
		public void FriendRequestToARivalKingMailsHimFromThePlayerAndDisablesTheButtonOnReply()
		{
			// The reply holds an empty list; only the disabled button shows that it arrived.
			StartServer(("MMail_1.json", J("{'MailList': []}")));
			// The rival's popup, its rival stored as its init stores it; its own show and close redraw the King scene.
			UIKingEnemyInfo rival = Prefabs.Make<UIKingEnemyInfo>("UIKingEnemyInfo");
			// k-9 is both the PlayerId of the request and the mail's GetMailPlayerId.
			rival.enemy = new DKingdom { Id_I = "k-9", Name = "South" };
			Button<SendKingFriendRequestDelegate>(rival, "addFriend").RecCtrl = rival;
			Click(rival.transform.Find("addFriend").gameObject);
			RunUntil(() => !rival.addFriendButon.isEnabled);
			Assert.Equal((MMailConstants.SEND_MAIL, "k-9"), (Sent<MMail>().OpType, Sent<MMail>().PlayerId));
			DMail mail = Sent<MMail>().SendMail;
			// The content joins the nickname with ' asks to be friends'; the sender fields come
			// from the shared profile.
			Assert.Equal(("k-9", "Ann asks to be friends", "Ann", "p-1", 1, "kingdom-1", false), (mail.GetMailPlayerId, mail.MailContent, mail.NickName_K, mail.OwnerId_K, mail.Type, mail.Face, UIManager.waiting.gameObject.activeSelf));
		}

		// The kingdom season.

		[Fact]
		public void SeasonOpensWithTheServersStateCachedThenSwitchesToTheSeasonScene()
		{
			// Reply: season 3 at stage "8" in State 2, the stage object, one match of p-1 against
			// e-1, and the enemy kingdom k-9.
			StartServer(("MKingdomSeasonOperation_1.json", J("{'ResKingdomSeason': {'Season': 3, 'CurKingdomSeasonStage': '8', 'State': 2}, 'SeasonStage': {'Id_I': 'season8'}, 'MatchingList': [{'PlayeridList': ['p-1', 'e-1'], 'Schedule_K': '8'}], 'ResKingdom': {'Id_I': 'k-9'}}")));
			RecordingAction switches = OnApplication<RecordingAction>("Game.SwitchScene");
			// Placed before the click; the reply has no SelfKingdomSeasonMatching, so this
			// instance must stay in place.
			DKingdomSeasonMatching earlier = new DKingdomSeasonMatching();
			(app.Variables["SelfKingdomSeasonMatching"], app.Variables["EnemyKingdom"]) = (earlier, new DKingdom { Id_I = "k-old" });
			Click(new GameObject("season").AddComponent<OpenKingdomSeasonDelegate>().gameObject);
			RunUntil(() => switches.got.Count > 0);
			// OPEN_SEASON is sent, and the switch to the KingSeason scene is raised after the
			// reply.
			Assert.Equal((MKingdomSeasonOperationConstants.OPEN_SEASON, "KingSeason"), (Sent<MKingdomSeasonOperation>().OpType, switches.got[0]["sceneName"]));
			Assert.Equal((3, "8"), (((DKingdomSeason)app.Variables["DKingdomSeason"]).Season, ((DKingdomSeason)app.Variables["DKingdomSeason"]).CurKingdomSeasonStage));
			Assert.Equal(("season8", "k-9"), (((DKingdomSeasonStage)app.Variables["CurKingdomSeasonStage"]).Id_I, ((DKingdom)app.Variables["EnemyKingdom"]).Id_I));
			// The sixteen list holds the reply's one match, with e-1 as its second player.
			Assert.Equal("e-1", Assert.Single((List<DKingdomSeasonMatching>)app.Variables["KingdomSeasonMatchingSixteenList"]).PlayeridList[1]);
			Assert.Same(earlier, app.Variables["SelfKingdomSeasonMatching"]); // left out of the reply: kept
		}

		/// <summary>
		/// The season screen as the season scene's Start places and inits it (the scene's camera work unrun): sign-up
		/// buttons and the sixteen bracket, slots "1" to "31" taking name items with bet and watch buttons, frames and line.
		/// </summary>
		private UIKingdomSeasonSceneController SeasonScreen(DKingdomSeason season)
		{
			// The season goes in before the screen is built, since init reads it.
			app.Variables["DKingdomSeason"] = season;
			// Row "1" gives 32 places, level 10, fight force 500 and the fight window; the sign-up
			// counts and refusals below come from these numbers.
			Row("1", new IKingdomSeason { Id = "1", MaxPeople = 32, LvLimit = 10, FightLimit = 500, FightStarTime = "203000", FightEndTime = "213000" });
			// The season scene object goes into SceneCtrl and KingSeasonRoot, so the update test
			// can hang its processor on that root.
			KingdomSeasonSceneController scene = Prefabs.Make<KingdomSeasonSceneController>("KingSeason");
			(app.Variables["SceneCtrl"], app.Variables["KingSeasonRoot"]) = (scene, scene.gameObject);
			UIKingdomSeasonSceneController prefab = Prefabs.Make<UIKingdomSeasonSceneController>("UIKingSeason");
			// Button 0 signs up; button 1 shows the player already signed.
			prefab.applyButton = new[] { Button<UIButton>(prefab, "apply"), Button<UIButton>(prefab, "applied") };
			prefab.applyButton[0].gameObject.AddComponent<ApplyKingdomSeasonDelegate>();
			// Thirty-one empty slots, "1" to "31", under the bracket, for the name items.
			for (int i = 1; i <= 31; i++)
				Prefabs.Child(prefab.sixteenTrans.gameObject, i.ToString());
			UIRankingNameController item = Prefabs.Make<UIRankingNameController>("name");
			// Button 0 bets, with its delegate pointing back at the item, and button 1 watches;
			// the item has two outline frames.
			item.button = new[] { Button<KingdomSeasonBetOnDelegate>(item, "bet").gameObject.AddComponent<UIButton>(), Button<UIButton>(item, "watch") };
			item.transform.Find("bet").GetComponent<KingdomSeasonBetOnDelegate>().ctrl = item;
			item.outlineBorder = new[] { Prefabs.Child(item.gameObject, "frame0"), Prefabs.Child(item.gameObject, "frame1") };
			UIKingdomSeasonLineController line = Prefabs.Make<UIKingdomSeasonLineController>("line");
			// Five line sprites per bracket line.
			line.line = Enumerable.Range(0, 5).Select(i => Button<UISprite>(line, "l" + i)).ToArray();
			(prefab.nameI, item.lineItem) = (item.gameObject, line.gameObject);
			AssetBundle.RegisterAsset("UIKingSeason", prefab.gameObject);
			LoadBundles("Global", "KingSeason");
			// UINode.create builds the registered screen under uiMainAttach; init is then called
			// directly, as the scene's Start would call it.
			scene.mainUI = UINode.create("KingSeason", "UIKingSeason", UIManager.Instance.uiMainAttach).GetComponent<UIKingdomSeasonSceneController>();
			scene.mainUI.init();
			return scene.mainUI;
		}

		/// <summary>Heroes staying in the player's buildings, whose fight force is the king's.</summary>
		private void Stationed(int fightForce)
		{
			// One hero, h-1, with the given force, staying in slot 1 of a building whose slot 2 is
			// empty.
			app.Variables["HeroList"] = new List<DHero> { new DHero { Id_I = "h-1", FightForce = fightForce } };
			app.Variables["BuildingList"] = new List<DBuilding> { new DBuilding { StayHero = new Dictionary<int, string> { [1] = "h-1", [2] = "" } } };
		}

		[Fact]
		public void SigningUpForTheSeasonShowsItSignedAndOpensTheSeasonTeamsPrepareScreen()
		{
			// The reply lists e-1 and p-1 as applicants.
			StartServer(("MKingdomSeasonOperation_2.json", J("{'ResKingdomSeason': {'Season': 3, 'CurKingdomSeasonStage': '32', 'State': 1, 'ApplyPlayerIdList': ['e-1', 'p-1']}}")));
			ShipPrepareScreen();
			Stationed(600);
			// The king's buffs; the first, 40, is expected on the prepare screen's king item.
			kingdom.BuffList = new List<int> { 40, 30 };
			UIKingdomSeasonSceneController screen = SeasonScreen(new DKingdomSeason { Season = 3, CurKingdomSeasonStage = "32", State = 1, ApplyPlayerIdList = new List<string> { "e-1" } });
			// 32 places less the one applicant e-1 gives 31; the sign-up button shows and the
			// signed one does not.
			Assert.Equal(("Season 3", "ui.kingbattle.places: 31", true, false), (screen.applySeason.text, screen.residueNum.text, screen.applyButton[0].gameObject.activeSelf, screen.applyButton[1].gameObject.activeSelf));
			Click(screen.applyButton[0].gameObject);
			RunUntil(() => TopUI() == "UICombatPrepare");
			// After the reply two applicants leave 30, and the two buttons trade places.
			Assert.Equal((MKingdomSeasonOperationConstants.APPLY_SEASON, "ui.kingbattle.places: 30", false, true), (Sent<MKingdomSeasonOperation>().OpType, screen.residueNum.text, screen.applyButton[0].gameObject.activeSelf, screen.applyButton[1].gameObject.activeSelf));
			UICombatPrepareController prepare = UIManager.Instance.getCurUI().GetComponent<UICombatPrepareController>();
			Dictionary<string, object> param = (Dictionary<string, object>)prepare.transData;
			Assert.Equal((BattleEnemyType.BET_MONSTER, BattleType.BT_PVP_KINGDOM_SEASON), ((BattleEnemyType)param["EnemyType"], (BattleType)param["BattleType"]));
			// The season team is saved, not started; the king leads it with his buffs.
			Assert.Equal((true, false, "40"), (prepare.confirmArenaTeamButton.activeSelf, prepare.startBattleButton.activeSelf, prepare.gridTrans.GetComponentInChildren<UICombatPrepareKingItemController>().property[0].text));
		}

		/// <summary>
		/// Level 9 fails LvLimit 10 even though 600 clears 500; level 10 passes but 499 misses
		/// FightLimit 500. Neither case posts anything.
		/// </summary>
		[Theory]
		[InlineData(9, 600, "ui.kingseason.notenoughlv")]
		[InlineData(10, 499, "ui.kingseason.notenoughdps")]
		public void SignUpIsRefusedBelowTheSeasonsLevelOrTheKingsFightForceWithoutAsking(int level, int fightForce, string error)
		{
			StartServer();
			RecordingAction errors = OnApplication<RecordingAction>(FrameworkEventType.COMMON_ERROR);
			profile.Level_K = level;
			Stationed(fightForce);
			Click(SeasonScreen(new DKingdomSeason { Season = 3, CurKingdomSeasonStage = "32", State = 1, ApplyPlayerIdList = new List<string>() }).applyButton[0].gameObject);
			Engine.RunFrames(20);
			Assert.Equal((error, 0), (Assert.Single(errors.got)["message"], server.Posts));
		}

		/// <summary>
		/// Each slot holds its name item as a child of the same name, so slot 1 is found at "1/1".
		/// </summary>
		private static UIRankingNameController Slot(UIKingdomSeasonSceneController screen, int slot) => screen.sixteenTrans.Find(slot + "/" + slot).GetComponent<UIRankingNameController>();

		[Fact]
		public void BetConfirmedOnAPlayerOfTheCurrentRoundIsSentAndTheBracketShowsTheBetOnHim()
		{
			// The reply's profile holds one bet entry, the same one the test expects on BetOnList
			// afterwards.
			StartServer(("MKingdomSeasonOperation_4.json", J("{'ResPlayerProfile': {'Id_I': 'p-1', 'NickName_K': 'Ann', 'Mark': 2, 'BetOnList': ['3-8-e-1']}, 'SeasonStage': {'Id_I': 'season8'}}")));
			// Award row "8" for stage "8"; its BetOnNum, 100, is the first param of the confirm
			// dialog.
			Row("8", new IKingdomSeasonStageAward { Id = "8", BetOnNum = 100 });
			RecordingAction confirms = OnApplication<RecordingAction>(UIManager.POP_CONFIRM_DLG);
			app.Variables["CurKingdomSeasonStage"] = new DKingdomSeasonStage { Id_I = "season8" };
			// One match in stage "8" with no winner: e-1 (Ola) against e-2 (Bo), filling slots 1
			// and 2.
			app.Variables["KingdomSeasonMatchingSixteenList"] = new List<DKingdomSeasonMatching> { new DKingdomSeasonMatching { PlayeridList = new List<string> { "e-1", "e-2" }, PlayerNameList = new List<string> { "Ola", "Bo" }, Schedule_K = "8", WinnerId = "" } };
			UIKingdomSeasonSceneController screen = SeasonScreen(new DKingdomSeason { Season = 3, CurKingdomSeasonStage = "8", State = 2, ApplyPlayerIdList = new List<string>() });
			// The current match of two: both may be watched, neither bet on yet.
			Assert.True(Slot(screen, 1).button[1].gameObject.activeSelf && Slot(screen, 2).button[1].gameObject.activeSelf && !Slot(screen, 1).betOnGob.activeSelf);
			Click(Slot(screen, 1).transform.Find("bet").gameObject);
			// Tapping bet only raises the dialog; nothing is posted until its confirm runs.
			Assert.Equal(("ui.kingseason.isbet", "CommonConfirm-2", 100, 0), (confirms.got[0]["message"], confirms.got[0]["dlgName"], ((object[])confirms.got[0]["param"])[0], server.Posts));
			// The dialog's confirm button.
			((PopConfirmDlgAction.callBack)confirms.got[0]["confirm"])();
			RunUntil(() => Slot(screen, 1).betOnGob.activeSelf);
			Assert.Equal((MKingdomSeasonOperationConstants.BET_ON, "e-1"), (Sent<MKingdomSeasonOperation>().OpType, Sent<MKingdomSeasonOperation>().PlayerId));
			Assert.Equal(new[] { "3-8-e-1" }, ((DPlayerProfile)app.Variables["DPlayerProfile"]).BetOnList);
			// After the bet only slot 1 shows it, and both watch buttons are hidden.
			Assert.False(Slot(screen, 2).betOnGob.activeSelf || Slot(screen, 1).button[1].gameObject.activeSelf || Slot(screen, 2).button[1].gameObject.activeSelf);
		}

		[Fact]
		public void SeasonSceneAsksEveryFiveSecondsAndRedrawsWithTheNewStateWhenTheSeasonMoved()
		{
			// Reply: season 4, stage "32", State 1, and the stage object season32.
			StartServer(("MKingdomSeasonOperation_3.json", J("{'ResKingdomSeason': {'Season': 4, 'CurKingdomSeasonStage': '32', 'State': 1, 'ApplyPlayerIdList': []}, 'SeasonStage': {'Id_I': 'season32'}}")));
			UIKingdomSeasonSceneController screen = SeasonScreen(new DKingdomSeason { Season = 3, CurKingdomSeasonStage = "32", State = 1, ApplyPlayerIdList = new List<string>() });
			app.Variables["SelfKingdomSeasonMatching"] = new DKingdomSeasonMatching();
			GameObject root = (GameObject)app.Variables["KingSeasonRoot"];
			// The update action sits on the scene root, where the scene's own event is pushed.
			On<UpdateKingSeasonAction>(root, "Game.UpdateKingSeason");
			GameEvent first = LuaUtil.createGameEvent("Game.UpdateKingSeason");
			// A delay of "5", so the first ask waits five seconds.
			LuaUtil.setGameEventParam(first, "delay", "5");
			EventManager.Instance.pushEvent(first, root); // as the season scene's Start raises it
			// At the 60 frames per second the King scene's timer test shows, 240 frames are four
			// seconds, short of the delay, so nothing is posted yet.
			Engine.RunFrames(240);
			Assert.Equal(0, server.Posts);
			RunUntil(() => screen.applySeason.text == "Season 4");
			// The ask carries the cached season 3; the reply's season 4 replaces it and redraws
			// the screen.
			Assert.Equal((MKingdomSeasonOperationConstants.UPDATE, 3), (Sent<MKingdomSeasonOperation>().OpType, Sent<MKingdomSeasonOperation>().ResKingdomSeason.Season));
			// The new stage is cached and SelfKingdomSeasonMatching is removed.
			Assert.Equal(("season32", false), (((DKingdomSeasonStage)app.Variables["CurKingdomSeasonStage"]).Id_I, app.Variables.ContainsKey("SelfKingdomSeasonMatching")));
			// The next ask, five seconds on, carries the season now cached.
			RunUntil(() => server.Received.Count == 2);
			Assert.Equal(4, Sent<MKingdomSeasonOperation>().ResKingdomSeason.Season);
		}

		// The king scene.

		/// <summary>The King scene's screen as the scene inits it: three rival card slots, the animator with its listener, the cards' head art.</summary>
		private UIKingSceneController KingScene()
		{
			// The static instance is cleared, so no screen from an earlier test is reused.
			typeof(UIKingSceneController).GetField("_instance", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, null);
			UIKingSceneController prefab = Prefabs.Make<UIKingSceneController>("UIKingScene");
			// Three card slots, enemy1 to enemy3.
			prefab.enemyTrans = Enumerable.Range(1, 3).Select(i => Prefabs.Child(prefab.gameObject, "enemy" + i).transform).ToArray();
			prefab.animator.gameObject.AddComponent<AnimationEventListener>();
			prefab.enemyItemObj = Prefabs.Make<UIKingEnemy>("UIKingEnemy").gameObject;
			AssetBundle.RegisterAsset("UIKingScene", prefab.gameObject);
			// Registered as the parent of its cameraAnchor child, which is the kingdom root object
			// itself.
			AssetBundle.RegisterAsset("UIKingdomRoot", Prefabs.Child(Prefabs.Make<UIKingdomController>("UIKingdomRoot").gameObject, "cameraAnchor").transform.parent.gameObject);
			new GameObject("Cache");
			// Constants 24, 25 and 26 hold 240, 250 and 260, and constant 29 holds 90; the cards'
			// awards and the 01:30 wait below are these values.
			foreach (int c in new[] { 24, 25, 26, 29 })
				Row("constant-" + c, new IConstant { Id = "constant-" + c, Value = c == 29 ? 90 : c * 10 });
			LoadBundles("Global", "KingScene");
			app.Variables["KingSceneRoot"] = new GameObject("KingScene");
			UIKingSceneController.Instance.init();
			return UIKingSceneController.Instance;
		}

		/// <summary>The matching button, wired to the screen before it shows, as the screen's prefab has it.</summary>
		private static GameObject MatchButton(UIKingSceneController screen)
		{
			GameObject button = new GameObject("match");
			// Unity defers Awake and OnEnable of a component added to an inactive object until
			// activation, so ctrl is already set when the delegate first runs.
			button.SetActive(false);
			button.AddComponent<KingMatchingDelegate>().ctrl = screen;
			button.SetActive(true);
			return button;
		}

		[Fact]
		public void MatchingFillsTheCardsWeakestFirstThenCountsDownWaitingForFiveSeconds()
		{
			// Reply forces are e-1 900, e-2 300, e-3 600; VIP levels are given only for e-1 and
			// e-3.
			StartServer(("MKingdomOperation_10.json", J("{'ResEnemyKings': [{'Id_I': 'e-1', 'Name': 'Ola', 'KingFighting': 900}, {'Id_I': 'e-2', 'Name': 'Bo', 'KingFighting': 300}, {'Id_I': 'e-3', 'Name': 'Cy', 'KingFighting': 600}], 'ResVipLvList': {'e-1': 2, 'e-3': 11}}")));
			UIKingSceneController screen = KingScene();
			// Before matching: state star, "3 left" from KingCompetitionNum 3, and KingdomRes 300.
			Assert.Equal(("star", "3 left", "300"), (screen.curState, screen.times.text, screen.kingRes.text));
			Click(MatchButton(screen));
			RunUntil(() => screen.matching);
			Assert.Equal((MKingdomOperationConstants.COMPETITION_MATCHING, "1"), (Sent<MKingdomOperation>().OpType, Sent<MKingdomOperation>().MatchingType));
			// RandEnemyKings is sorted by KingFighting ascending (e-2 300, e-3 600, e-1 900), and
			// e-3's VIP level 11 is kept.
			Assert.Equal(new[] { "e-2", "e-3", "e-1", "11" }, ((List<DKingdom>)app.Variables["RandEnemyKings"]).Select(k => k.Id_I).Append(((Dictionary<string, int>)app.Variables["RandEnemyVips"])["e-3"].ToString()));
			// The cards follow that order; awards 240, 250 and 260 match constants 24 to 26 by
			// card position.
			Assert.Equal(new[] { ("Bo", "240"), ("Cy", "250"), ("Ola", "260") }, screen.uiEnemyList.Select(c => (c.kingName.text, c.award.text)));
			// While waiting, the wait clip and state are set, restart is shown, and the timer
			// reads 01:30, constant 29's 90 seconds.
			Assert.Equal(("king-2Animation", "wait", true, "01:30"), (screen.animator.currentState, screen.curState, screen.reStar.activeSelf, screen.timeL.text));
			Engine.RunFrames(60);
			// After 60 frames the timer is one second lower.
			Assert.Equal("01:29", screen.timeL.text);
			// When matching ends the screen is back at star, with start shown and restart hidden.
			RunUntil(() => !screen.matching, 200);
			Assert.True(screen.curState == "star" && screen.star.activeSelf && !screen.reStar.activeSelf);
			// The Animator's events reach the button through the screen's listener: "over" plays the cards in, "overBack" in and out again.
			AnimationEventListener clips = screen.animator.GetComponent<AnimationEventListener>();
			clips.callback("over");
			string afterOver = screen.animator.currentState;
			clips.callback("overBack");
			Assert.Equal(("king-3Animation", "king-2Animation"), (afterOver, screen.animator.currentState));
		}

		[Fact]
		public void MatchingWithNoRivalsRaisesNoEnemyOnTheKingSceneAndStaysIdle()
		{
			// Reply with KingCompetitionNum 0 and no rivals.
			StartServer(("MKingdomOperation_10.json", J("{'ResKingdom': {'Id_I': 'k-1', 'Mark': 2, 'KingCompetitionNum': 0}}")));
			UIKingSceneController screen = KingScene();
			RecordingAction none = On<RecordingAction>((GameObject)app.Variables["KingSceneRoot"], "Game.NoEnemy");
			Click(MatchButton(screen));
			RunUntil(() => none.got.Count == 1);
			// No RandEnemyKings is stored, the count of 0 is applied, and the screen stays at
			// star.
			Assert.True(!screen.matching && screen.curState == "star" && !app.Variables.ContainsKey("RandEnemyKings") && ((DKingdom)app.Variables["DKingdom"]).KingCompetitionNum == 0);
		}

		[Fact]
		public void RunRefreshesTheKingScenesCountsAndClosesItsDialogAndBackHomeSwitchesHome()
		{
			// The reply's count, 5, is shown as "5 left".
			StartServer(("MKingdomOperation_2.json", J("{'ResKingdom': {'Id_I': 'k-1', 'Mark': 2, 'KingCompetitionNum': 5}}")));
			UIKingSceneController screen = KingScene();
			RecordingAction switches = OnApplication<RecordingAction>("Game.SwitchScene");
			// The run dialog is open first; the run reply closes it, leaving no screen on top.
			UIManager.pushUI("Global", "UIKingRun", null);
			Click(new GameObject("run").AddComponent<RunToKingSceneDelegate>().gameObject);
			RunUntil(() => TopUI() == null);
			Assert.Equal((MKingdomOperationConstants.RUN, "5 left"), (Sent<MKingdomOperation>().OpType, screen.times.text));
			// Back home raises the switch at once, since no frames run before the check.
			Click(new GameObject("home").AddComponent<KingBackHomeDelegate>().gameObject);
			Assert.Equal("Home", Assert.Single(switches.got)["sceneName"]);
		}

		[Fact]
		public void ChallengeCooldownCountsDownOnTheRivalsPopupThenBringsBackTheChallengeButton()
		{
			UIKingEnemyInfo rival = Prefabs.Make<UIKingEnemyInfo>("UIKingEnemyInfo");
			// Button 0 challenges and button 1 shows the cooldown; challenge starts hidden.
			rival.KingCompetitionButton = new[] { Button<UIButton>(rival, "challenge"), Button<UIButton>(rival, "cooling") };
			rival.KingCompetitionButton[0].gameObject.SetActive(false);
			KingFightTimingAction timing = On<KingFightTimingAction>(rival.gameObject, "Game.UpdateKingTime");
			(timing.text, timing.kingObject) = (Button<UILabel>(rival, "time"), rival.gameObject);
			// 3,725,500 ms ahead is 3725.5 s, which is 1 h 2 min 5.5 s, shown as "01:02:05".
			kingdom.KingCompetitionTime = app.getGlobalTime() + 3725500;
			// As the popup's init raises it while a cooldown runs.
			EventManager.Instance.pushEventAndExcute(LuaUtil.createGameEvent("Game.UpdateKingTime"), rival.gameObject);
			Engine.RunFrames(1);
			Assert.Equal(("01:02:05", true, false), (timing.text.text, rival.KingCompetitionButton[1].gameObject.activeSelf, rival.KingCompetitionButton[0].gameObject.activeSelf));
			// A time one unit in the past ends the cooldown on the next frame.
			kingdom.KingCompetitionTime = app.getGlobalTime() - 1;
			Engine.RunFrames(1);
			Assert.True(rival.KingCompetitionButton[0].gameObject.activeSelf && !rival.KingCompetitionButton[1].gameObject.activeSelf);
		}

		[Fact]
		public void AutoFillPutsTheStoutestWarriorFirstThenTheStrongestOfEachJobInTurnAndTheirTeamSkill()
		{
			Row("star-1-0", new IHeroStarUp { Id = "star-1-0" });
			List<DHero> heroes = new List<DHero>();
			// Warriors (job 1) are weighed by defence for the first slot, every other slot by power.
			foreach (var (id, job, power, defence) in new[] { ("w-1", 1, 10, 30), ("w-2", 1, 50, 10), ("p-1", 2, 20, 0), ("z-1", 3, 40, 0), ("z-2", 3, 5, 0) })
			{
				// Only job 2 gets a passive skill, sk-heal; the others carry "null".
				Row("hero-" + id, new IHero { Id = "hero-" + id, Job = job, PassiveSkill = job == 2 ? "sk-heal" : "null", BattleProperty = new float[6], BattleIncrease = new float[6], BattleIncreaseby10 = new float[6], Fetters = new string[0], Face = new string[0], Equip = new string[0], CycleSkill = new string[0] });
				// The first two BattleBuff values are power and defence, and FightForce repeats
				// the power.
				heroes.Add(new DHero { Id_I = id, RefId = "hero-" + id, Level = 1, Star = 1, FightForce = power, PassiveSkillLv = 3, BattleBuff = new List<double> { power, defence, 0, 0, 0, 0 } });
			}
			(app.Variables["HeroList"], app.Variables["isFriendHome"]) = (heroes, false);
			UICombatPrepareController screen = Prefabs.Make<UICombatPrepareController>("UIKingCombatPrepare");
			KingAutoAllocateDelegate fill = new GameObject("auto").AddComponent<KingAutoAllocateDelegate>();
			(fill.uiRootCtrl, fill.maxTeamNum) = (screen, 4);
			// One frame runs first, so the new components have run before the click.
			Engine.RunFrames(1);
			Click(fill.gameObject);
			// w-1 comes first because its defence of 30 beats w-2's 10. Then come job 2's p-1, job
			// 3's z-1 (40 over 5), and job 1 again with w-2. Four slots leave z-2 out.
			Assert.Equal(new Dictionary<string, string> { ["0"] = "w-1", ["1"] = "p-1", ["2"] = "z-1", ["3"] = "w-2" }, app.Variables["team"]);
			// The team skill is p-1's sk-heal at level 3, and the fight force is 10 + 20 + 40 + 50
			// = 120.
			Assert.Equal(("sk-heal", 3, "120"), (app.Variables["teamSkill"], app.Variables["teamSkillLv"], screen.fightForce.text));
		}
	}
}
