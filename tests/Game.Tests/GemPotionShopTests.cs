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
	/// The backpack's gems, potions and shop against the game server stand-in with each test's
	/// own data: a gem's detail and its upgrade (MGemOperation), experience potions fed while
	/// pressed (MPropOperation), battle potions chosen and used (MMedicaOperation), and the shop
	/// draw with its hopping frame (MShopOperation).
	/// </summary>
	public class GemPotionShopTests : GameTestBase
	{
		public GemPotionShopTests()
		{
			app.Config["spec"] = new Dictionary<string, Dictionary<string, object>>();
			Strings(J("{'ui.gem.name.gem-1': 'Ruby', 'ui.gem.name.gem-2': 'Star Ruby', 'ui.gem.up.title': '{0} {1} make one {2}', 'ui.gem.up.got': 'Got {0} {1}'}"));
			app.Variables["DBag"] = new DBag { Id_I = "bag-1" };
			app.Variables["DCity"] = new DCity { Id_I = "city-1" };
			app.Variables["DPlayerProfile"] = new DPlayerProfile { Id_I = "p-1", Level_K = 10, CurRes = new List<long> { 500, 40 }, Mark = 1 };
			app.Variables["GemList"] = new List<DGem> { new DGem { Id_I = "g-1", RefId = "gem-1", GemNum = 7, Mark = 1 } };
			Table(new IGem { Id = "gem-1", Icon = "ruby", UpgradeId = "gem-2", UpgradeNeeds = 3, UpgradePrice = new[] { 50 }, SalePrice = new[] { 10 } },
				new IGem { Id = "gem-2", Icon = "star-ruby", UpgradeId = "null", UpgradeNeeds = 3, UpgradePrice = new[] { 90 }, SalePrice = new[] { 40 } });
		}

		/// <summary>Sets a property whose setter is not public as the object's own setup (a battle's Start) leaves it.</summary>
		private static void Set(object target, string member, object value)
		{
			PropertyInfo p = target.GetType().GetProperty(member);
			if (p != null)
				p.DeclaringType.GetProperty(member).SetValue(target, value);
			else
				target.GetType().GetField(member, BindingFlags.NonPublic | BindingFlags.Instance).SetValue(target, value);
		}

		private T Sent<T>() where T : class => server.Received.OfType<T>().LastOrDefault();

		private static string TopUI() => UIManager.Instance.getCurUI()?.name;

		private static T Top<T>() where T : Component => UIManager.Instance.getCurUI().GetComponent<T>();

		private static List<TItem> Cached<TItem>(string key) => (List<TItem>)FennoDex.Application.FennoDexApplication.Instance.Variables[key];

		/// <summary>A server data file's JSON written with single quotes.</summary>
		private static string J(string json) => json.Replace('\'', '"');

		/// <summary>A processor on target with the action for the event, as a scene's root or a screen carries it.</summary>
		private static T On<T>(GameObject target, string fireKey) where T : AbstractAction
		{
			T action = new GameObject(fireKey).AddComponent<T>();
			action.fireKey = fireKey;
			action.actionType = ActionType.AT_REPEAT;
			target.AddComponent<ActionProcessor>().actionList = new ActionCollection { Param = { new ActionCollectionItem { Action = action } } };
			return action;
		}

		/// <summary>The Home scene with the pop-up action its root and the application object carry.</summary>
		private void Home()
		{
			GameObject home = new GameObject("Home");
			home.transform.SetParent(appObject.transform, false);
			app.Variables["current_scene"] = "Home";
			app.Variables["HomeRoot"] = home;
			On<PopUIAction>(home, "Game.PopUI");
			On<PopUIAction>(appObject, "Game.PopUI");
		}

		/// <summary>The gem screens of the Global bundle: the detail with its upgrade button, the upgrade
		/// dialog and its result, whose labels hold the keys of their format patterns as the prefabs do.</summary>
		private void ShipGemScreens()
		{
			LoadBundles("Global");
			Home();
			UIGemDetailController detail = Prefabs.Make<UIGemDetailController>("UIBackpackDetail-1");
			Prefabs.Child(detail.gameObject, "upgrade").AddComponent<GemUpgradeDelegate>().uiRootCtrl = detail;
			AssetBundle.RegisterAsset(detail.name, detail.gameObject);
			UIGemUPController up = Prefabs.Make<UIGemUPController>("UIGemUP");
			up.title.text = "ui.gem.up.title";
			AssetBundle.RegisterAsset(up.name, up.gameObject);
			UIGemUpFinishController done = Prefabs.Make<UIGemUpFinishController>("UIGemUP-OK");
			done.newGemLabel.text = "ui.gem.up.got";
			AssetBundle.RegisterAsset(done.name, done.gameObject);
		}

		/// <summary>A backpack cell holding item, with its button's delegate.</summary>
		private static T Cell<T>(Thrift.Protocol.TBase item) where T : Component
		{
			UIBackItemController cell = new GameObject("cell").AddComponent<UIBackItemController>();
			cell.ItemData = item;
			T handler = Prefabs.Child(cell.gameObject, "button").AddComponent<T>();
			if (handler is OpenGemDetailDelegate open)
				open.uiRoot = cell.gameObject;
			if (handler is ChooseMedicaDelegate choose)
				choose.uiRootCtrl = cell;
			return handler;
		}

		// A gem's detail and its upgrade.

		[Fact]
		public void GemInTheBagShowsItsDetailAndItsUpgradeMergesGemsIntoTheNextGrade()
		{
			StartServer(("MGemOperation_1.json", J("{'ResOldGem': {'Id_I': 'g-1', 'RefId': 'gem-1', 'GemNum': 1, 'Mark': 2}, 'ResNewGem': {'Id_I': 'g-2', 'RefId': 'gem-2', 'GemNum': 2, 'Mark': 1}}")));
			ShipGemScreens();

			Cell<OpenGemDetailDelegate>(Cached<DGem>("GemList")[0]).SendMessage("OnClick");
			Engine.RunFrames(2);
			UIGemDetailController detail = Top<UIGemDetailController>();
			Assert.Equal(("ruby", "Ruby", "7", "10"), (detail.gemIcon.spriteName, detail.gemName.text, detail.gemNum.text, detail.gemPrice.text));
			Assert.True(detail.slot.activeSelf && !detail.buy.activeSelf && !detail.sure.activeSelf);

			detail.transform.Find("upgrade").SendMessage("OnClick");
			Engine.RunFrames(2);
			UIGemUPController up = Top<UIGemUPController>();
			Assert.Equal(("3", "7", "1", "50"), (up.needGemNum.text, up.ownGemNum.text, up.upgradeNum.text, up.price.text));
			Assert.Equal(("3 Ruby make one Star Ruby", true), (up.title.text, up.button.isEnabled));

			// The dialog's plus button, then its confirm button.
			up.increaseGemNum();
			up.upgradeGem();
			RunUntil(() => TopUI() == "UIGemUP-OK");

			MGemOperation sent = Sent<MGemOperation>();
			Assert.Equal((MGemOperationConstants.UPGRADE_GEM, "bag-1", "g-1", 2), (sent.OpType, sent.BagId, sent.GemId, sent.GemNum));
			Assert.Equal(new[] { ("gem-1", 1), ("gem-2", 2) }, Cached<DGem>("GemList").Select(g => (g.RefId, g.GemNum)));
			UIGemUpFinishController done = Top<UIGemUpFinishController>();
			Assert.Equal("Got 2 Star Ruby", done.newGemLabel.text);
			// Before and after: 7 to 1 of the old grade, none to 2 of the new one.
			Assert.Equal(("7", "1", "0", "2"), (done.oldGemNum1.text, done.oldGemNum2.text, done.newGemNum1.text, done.newGemNum2.text));
			Assert.Equal(("ruby", "star-ruby"), (done.oldGemIcon.spriteName, done.newGemIcon.spriteName));

			// A whole stack upgraded: the reply holds no old gem, so the stack leaves the bag and the result shows none left.
			WriteFile("server/MGemOperation_1.json", J("{'ResNewGem': {'Id_I': 'g-2', 'RefId': 'gem-2', 'GemNum': 3, 'Mark': 2}}"));
			done.closeUI();
			Cached<DGem>("GemList")[0].GemNum = 3;
			UIManager.pushUI("Global", "UIGemUP", Cached<DGem>("GemList")[0]).GetComponent<UIGemUPController>().upgradeGem();
			RunUntil(() => TopUI() == "UIGemUP-OK");
			Assert.Equal(new[] { ("gem-2", 3) }, Cached<DGem>("GemList").Select(g => (g.RefId, g.GemNum)));
			Assert.Equal(("3", "0"), (Top<UIGemUpFinishController>().oldGemNum1.text, Top<UIGemUpFinishController>().oldGemNum2.text));
		}

		[Theory]
		[InlineData("null")]
		[InlineData("")]
		public void EmptyCellAndGemOfTheTopGradeOpenNothing(string upgradeId)
		{
			ShipGemScreens();
			((IGem)((Dictionary<string, Dictionary<string, object>>)app.Config["spec"])["IGem"]["gem-1"]).UpgradeId = upgradeId;

			Cell<OpenGemDetailDelegate>(null).SendMessage("OnClick");
			Engine.RunFrames(2);
			Assert.Null(TopUI());
			Cell<OpenGemDetailDelegate>(Cached<DGem>("GemList")[0]).SendMessage("OnClick");
			Engine.RunFrames(2);
			Top<UIGemDetailController>().transform.Find("upgrade").SendMessage("OnClick");
			Engine.RunFrames(2);
			Assert.Equal("UIBackpackDetail-1", TopUI());
		}

		[Fact]
		public void UpgradeCountIsBoundByTheGemsOwnedAndTheGoldChecksBeforeSending()
		{
			StartServer();
			ShipGemScreens();
			RecordingAction errors = OnApplication<RecordingAction>(FrameworkEventType.COMMON_ERROR);
			UIGemUPController up = UIManager.pushUI("Global", "UIGemUP", new DGem { Id_I = "g-1", RefId = "gem-1", GemNum = 2, Mark = 1 }).GetComponent<UIGemUPController>();
			// Two gems make no upgrade of three; the count never drops below one, and costs grow with it.
			Assert.False(up.button.isEnabled);
			up.decreaseGemNum();
			Assert.Equal(("1", "3", "50"), (up.upgradeNum.text, up.needGemNum.text, up.price.text));
			up.increaseGemNum();
			Assert.Equal(("2", "6", "100", false), (up.upgradeNum.text, up.needGemNum.text, up.price.text, up.button.isEnabled));

			// 2 x 50 gold is more than the 90 the player holds: no request.
			((DPlayerProfile)app.Variables["DPlayerProfile"]).CurRes[0] = 90;
			up.upgradeGem();
			Engine.RunFrames(20);
			Assert.Equal(("ui.confirmDlg.error.gold is not enough", 0), (Assert.Single(errors.got)["message"], server.Posts));
		}

		// The shop draw.

		/// <summary>The shop screen of the Global bundle on its normal tab as init leaves it: eleven slots,
		/// each with a copy of the shop icon and its highlight frame ("UIShopKuang1").</summary>
		private UIShopController Shop()
		{
			LoadBundles("Global");
			Home();
			Table(new IShopPrice { Id = "normal", Price = new[] { 100, 20 }, Refresh = new[] { 10 } });
			Table(new IVip { Id = "0", FreeShopTimes = 0 });
			Table(new IConstant { Id = "constant-20", Value = 100000 });
			app.Variables["DVip"] = new DVip { Id_I = "v-1", VipLevel = 0, Mark = 1 };
			app.Variables["DShop"] = new DShop { GeneralAwardIdList = Enumerable.Repeat("null", 11).ToList(), NextRefreshTime = 201601011230, Mark = 1 };
			app.Variables["EquipList"] = new List<DEquip>();
			UIShopController shop = Prefabs.Make<UIShopController>("UIShop");
			for (int i = 1; i <= 11; i++)
				Prefabs.Child(shop.itemTrans.gameObject, i.ToString());
			UIShopItemController icon = Prefabs.Make<UIShopItemController>("UIShopIcon");
			Prefabs.Child(icon.gameObject, "1");
			Prefabs.Child(icon.gameObject, "UIShopKuang1").SetActive(false);
			shop.shopIcon = icon.gameObject;
			shop.mask.SetActive(false);
			shop.chooseS.atlas = shop.chooseS.gameObject.AddComponent<UIAtlas>();
			shop.chooseS.atlas.spriteList.Add(new UISpriteData { name = "ui-icon-daibi-2", width = 30, height = 30 });
			foreach (string button in new[] { "choujiang-1", "choujiang-2" })
				Prefabs.Child(shop.gameObject, button).AddComponent<ChooseEquipDelegate>().shopCtrl = shop;
			AssetBundle.RegisterAsset("UIShop", shop.gameObject);
			shop = UIManager.Instance.pushUI("Global", "UIShop").GetComponent<UIShopController>();
			shop.refreshShop("normal");
			Engine.RunFrames(1);
			return shop;
		}

		private static bool Framed(UIShopController shop, int slot) => shop.itemTrans.Find(slot.ToString()).GetChild(0).Find("UIShopKuang1").gameObject.activeSelf;

		[Fact]
		public void DrawSendsTheSummonThenHopsAFrameOverTheSlotsUntilItStopsOnTheWonGemAndShowsIt()
		{
			StartServer(("MShopOperation_3.json", J("{'ResGem': {'Id_I': 'g-2', 'RefId': 'gem-2', 'GemNum': 3, 'Mark': 1}, 'ResShop': {'GeneralAwardIdList': ['null'], 'NextRefreshTime': 201601011230, 'Mark': 2}, 'Num': 4, 'AwardNum': 3}")));
			ShipGemScreens();
			UIShopController shop = Shop();
			Assert.Equal(("500", "20"), (shop.cornNum.text, shop.diamondPrice.text));

			shop.transform.Find("choujiang-1").SendMessage("OnClick");
			Assert.False(shop.summonDiamondButton.isEnabled || shop.summonGoldButton.isEnabled || shop.refreshButton.isEnabled);
			RunUntil(() => shop.mask.activeSelf);

			MShopOperation sent = Sent<MShopOperation>();
			Assert.Equal((MShopOperationConstants.SUMMON_EQUIP, "city-1", "normal", "diamond"), (sent.OpType, sent.CityId, sent.ShopType, sent.SummonType));
			Assert.Equal(new[] { "gem-1", "gem-2" }, Cached<DGem>("GemList").Select(g => g.RefId));
			// The frame hops for five seconds, one slot at a time; a tap meanwhile draws nothing.
			Engine.RunFrames(100);
			Assert.True(Enumerable.Range(1, 11).Count(i => Framed(shop, i)) <= 1);
			shop.transform.Find("choujiang-1").SendMessage("OnClick");
			RunUntil(() => TopUI() == "UIBackpackDetail-1", 400);
			Engine.RunFrames(1);

			// It stops on the server's slot (Num 4, the fifth), alone.
			Assert.Equal(new[] { 5 }, Enumerable.Range(1, 11).Where(i => Framed(shop, i)));
			Assert.True(!shop.mask.activeSelf && shop.summonDiamondButton.isEnabled && shop.refreshButton.isEnabled);
			Assert.Equal((2L, 1), (((DShop)app.Variables["DShop"]).Mark, server.Posts));
			// The won gem's detail, as chosen: the count drawn and the confirm button.
			UIGemDetailController detail = Top<UIGemDetailController>();
			Assert.Equal(("Star Ruby", "3", true, false), (detail.gemName.text, detail.gemNum.text, detail.sure.activeSelf, detail.slot.activeSelf));
		}

		[Theory]
		[InlineData("normal", "choujiang-2", "gold")]
		[InlineData("pvp", "choujiang-1", "pvp")]
		[InlineData("activity", "choujiang-1", "diamond")]
		[InlineData("heroSoul", "choujiang-1", "heroSoul")]
		public void EachShopDrawsWithItsOwnCurrencyAndARefusedDrawChangesNothing(string type, string button, string summon)
		{
			StartServer(("MShopOperation_3.json", J("{'error': {'code': '500', 'message': 'error.shop.closed'}}")));
			UIShopController shop = Shop();
			RecordingAction errors = OnApplication<RecordingAction>(FrameworkEventType.COMMON_ERROR);
			shop.type = type;

			shop.transform.Find(button).SendMessage("OnClick");
			RunUntil(() => errors.got.Count > 0);

			Assert.Equal((type, summon, "error.shop.closed"), (Sent<MShopOperation>().ShopType, Sent<MShopOperation>().SummonType, errors.got[0]["message"]));
			Assert.True(Cached<DGem>("GemList").Count == 1 && !shop.mask.activeSelf);
		}

		[Theory]
		[InlineData("choujiang-1", 10, 500)]
		[InlineData("choujiang-2", 40, 99)]
		public void DrawThePlayerCannotPayOffersTheBuyScreenInsteadOfSending(string button, int balanceLabel, long gold)
		{
			StartServer();
			UIShopController shop = Shop();
			RecordingAction buy = On<RecordingAction>(shop.gameObject, "Game.BuyField");
			shop.cornNum.text = balanceLabel.ToString();
			((DPlayerProfile)app.Variables["DPlayerProfile"]).CurRes[0] = gold;

			shop.transform.Find(button).SendMessage("OnClick");
			Engine.RunFrames(20);

			Assert.Equal((1, 0, true), (buy.got.Count, server.Posts, shop.summonDiamondButton.isEnabled));
		}

		// Potions.

		private UIBattleController battleUI;
		private BattleHeroController hero;

		/// <summary>
		/// A started fight as the potion buttons read it: the battle under "BattleRoot" and one hero at
		/// 300 of 450 health with its avatar's anchors, both kept from running their own frame work (not
		/// tested here) and linked as their Start links them; the battle screen with a potion in each
		/// slot; the heal effect and floating number in the bundles.
		/// </summary>
		private void Fight()
		{
			LoadBundles("Battle", "Global");
			SkillEffectController heal = Prefabs.Make("Medicine-huixue").AddComponent<SkillEffectController>();
			(heal.psList, heal.tkList) = (new List<ParticleSystem>(), new List<tk2dSpriteAnimator>());
			AssetBundle.RegisterAsset(heal.name, heal.gameObject);
			AssetBundle.RegisterAsset("EffectTitle", Prefabs.Make<EffectTitleController>("EffectTitle").gameObject);
			GameObject root = new GameObject("Battle-Monster");
			BattlePVEMonsterController battle = root.AddComponent<BattlePVEMonsterController>();
			battle.enabled = false;
			app.Variables["BattleRoot"] = root;

			GameObject heroObj = Prefabs.Child(root, "hero-1");
			heroObj.SetActive(false);
			hero = heroObj.AddComponent<BattleHeroController>();
			hero.spec = new IHero { Id = "hero-1", Job = 1 };
			(hero.battleProperty, hero.curBattle) = (new float[] { 100, 10, 450, 80, 0, 0 }, new float[] { 100, 10, 300, 20, 0, 0 });
			RoleAvatorController avatar = Prefabs.Child(heroObj, "RA").AddComponent<RoleAvatorController>();
			avatar.gameObjectParam = new GameObjectCollection();
			foreach (string anchor in new[] { "ae-2", "ae-3", "ae-7" })
				avatar.gameObjectParam.param.Add(new GameObjectCollectionItem { key = anchor, obj = Prefabs.Child(avatar.gameObject, anchor) });
			(hero.avatorCtrl, hero.ctrlRoot) = (avatar, battle);
			Set(hero, "battleCtrl", battle);
			Set(battle, "isStarted", true);
			Set(battle, "teamList", new List<BattleHeroController> { hero });

			AssetBundle.RegisterAsset("UIBattle", Prefabs.Make<UIBattleController>("UIBattle").gameObject);
			battleUI = UINode.create("Battle", "UIBattle", UIManager.Instance.uiMainAttach).GetComponent<UIBattleController>();
			battleUI.medicaData1 = new DMedica { Id_I = "m-1", RefId = "medica-1", MedicaNum = 2, Mark = 1 };
			battleUI.medicaData2 = new DMedica { Id_I = "m-2", RefId = "medica-1", MedicaNum = 1, Mark = 1 };
			app.Variables["MedicaList"] = new List<DMedica> { battleUI.medicaData1, battleUI.medicaData2 };
			(battleUI.medica1L.text, battleUI.medica2L.text) = ("2", "1");
			Table(new IMedica { Id = "medica-1", Type = 1, Vault = 100 }, new IMedica { Id = "medica-7", Type = 7 }, new IMedica { Id = "medica-3", Type = 3 });
		}

		private static void Tap(UIController screen, string slot)
		{
			GameObject button = Prefabs.Child(screen.gameObject, slot);
			button.AddComponent<UseMedicaDelegate>().ctrl = (UIBattleController)screen;
			button.SendMessage("OnClick");
		}

		[Fact]
		public void PotionUsedInBattleHealsTheTeamAndTheServersCountShowsOnItsSlot()
		{
			StartServer(("MMedicaOperation_1.json", J("{'MedicaNum': 1, 'ResMedica': {'Id_I': 'm-1', 'RefId': 'medica-1', 'MedicaNum': 1, 'Mark': 2}}")));
			Fight();

			Tap(battleUI, "medica1");

			Assert.Equal((400f, -100f), (hero.curBattle[2], hero.damage));
			Transform avatar = hero.avatorCtrl.transform;
			Assert.NotNull(avatar.Find("ae-2/hero-1"));
			EffectTitleController number = avatar.Find("ae-7/EffectTitle").GetComponent<EffectTitleController>();
			Assert.Equal(("lv", "100"), (number.Prefix, number.Title));
			RunUntil(() => battleUI.medica1L.text == "1");

			Assert.Equal((MMedicaOperationConstants.USE_MEDICA, "m-1", "bag-1"), (Sent<MMedicaOperation>().OpType, Sent<MMedicaOperation>().MedicaId, Sent<MMedicaOperation>().BagId));
			Assert.Equal((1, "1"), (((DMedica)app.Variables["medica1"]).MedicaNum, battleUI.medica2L.text));
		}

		[Fact]
		public void LastPotionOfASlotEmptiesItAndAnEmptySlotSendsNothing()
		{
			StartServer(("MMedicaOperation_1.json", J("{'MedicaNum': 0, 'ResMedica': {'Id_I': 'm-2', 'RefId': 'medica-1', 'MedicaNum': 0, 'Mark': 2}}")));
			Fight();
			app.Variables["medica2"] = battleUI.medicaData2;

			Tap(battleUI, "medica2");
			RunUntil(() => battleUI.medicaData2 == null);

			Assert.False(battleUI.medica2L.gameObject.activeSelf || battleUI.medica2S.gameObject.activeSelf || app.Variables.ContainsKey("medica2"));
			Assert.Equal(new[] { "m-1" }, Cached<DMedica>("MedicaList").Select(m => m.Id_I));
			Assert.True(battleUI.medica1L.gameObject.activeSelf);

			Tap(battleUI, "medica2");
			Tap(battleUI, "other");
			Engine.RunFrames(20);
			Assert.Equal((1, 400f), (server.Posts, hero.curBattle[2]));
		}

		[Fact]
		public void CellPickedFillsTheSlotThePickerWasOpenedForAndOnlyAnElixirIsUsedFromTheBag()
		{
			StartServer(("MMedicaOperation_1.json", J("{'ResMedica': {'Id_I': 'm-7', 'RefId': 'medica-7', 'MedicaNum': 4, 'Mark': 2}, 'ResPlayer': {'Id_I': 'p-1', 'Level_K': 11, 'Mark': 2}}")));
			Fight();
			RecordingAction pops = OnApplication<RecordingAction>("Game.PopUI");
			Prefabs.Child(new GameObject("prepare"), "yaoshui2").AddComponent<OpenMedicaDelegate>().SendMessage("OnClick");
			Engine.RunFrames(1);
			Assert.Equal(("UIBattleMedica", "World", "yaoshui2"), ((string)pops.got[0]["uiName"], (string)pops.got[0]["bundleName"], (string)pops.got[0]["param"]));

			// The picker's cells (backpack cells picking their potion) are named after the slot: the one tapped goes there, and it closes.
			UIBackItemController cell = Prefabs.Make<UIBackItemController>("UIBackItem");
			Prefabs.Child(Prefabs.Child(cell.gameObject, "diban"), "property");
			Prefabs.Child(cell.gameObject, "button").AddComponent<ChooseMedicaDelegate>().uiRootCtrl = cell;
			UIBattleMedicaController picker = Prefabs.Make<UIBattleMedicaController>("UIBattleMedica");
			picker.medicaItemPrefab = cell.gameObject;
			AssetBundle.RegisterAsset("UIBattleMedica", picker.gameObject);
			Table(new IBag { Id = "ibag-equip", InitCount = 3 });
			Table(new IConstant { Id = "constant-21", Value = 99 });
			Transform cells = UIManager.pushUI("Global", "UIBattleMedica", "yaoshui2").GetComponent<UIBattleMedicaController>().medicaGridTransform;
			Assert.Equal((3, false), (cells.childCount, cells.Find("3/diban/property").gameObject.activeSelf));
			cells.Find("1/button").SendMessage("OnClick");
			Engine.RunFrames(1);
			Assert.Same(battleUI.medicaData1, app.Variables["medica2"]);
			Assert.True(!app.Variables.ContainsKey("medica1") && TopUI() == null);

			// The bag's cells are unnamed: an empty one and a battle potion are not used there.
			app.Variables["MedicaList"] = new List<DMedica> { new DMedica { Id_I = "m-7", RefId = "medica-7", MedicaNum = 5, Mark = 1 } };
			Cell<ChooseMedicaDelegate>(new DMedica { Id_I = "m-3", RefId = "medica-3", MedicaNum = 1, Mark = 1 }).SendMessage("OnClick");
			Cell<ChooseMedicaDelegate>(null).SendMessage("OnClick");
			Engine.RunFrames(20);
			Assert.Equal(0, server.Posts);
			Cell<ChooseMedicaDelegate>(Cached<DMedica>("MedicaList")[0]).SendMessage("OnClick");
			RunUntil(() => Cached<DMedica>("MedicaList")[0].MedicaNum == 4);
			Assert.Equal(("m-7", "bag-1"), (Sent<MMedicaOperation>().MedicaId, Sent<MMedicaOperation>().BagId));
			Assert.True(((DPlayerProfile)app.Variables["DPlayerProfile"]).Level_K == 11 && !UIManager.waiting.gameObject.activeSelf);
		}

		/// <summary>
		/// The hero info screen's experience panel as its init leaves it: the hero, the four potion
		/// counts and stacks, a press handler on each potion button. The server refuses every feed: the
		/// reply's refresh of the whole screen (attributes, skills, equipment, avatar) needs its full init.
		/// </summary>
		private UIHeroInfoController HeroExpPanel(int heroLevel, params string[] counts)
		{
			StartServer(("MPropOperation_1.json", J("{'error': {'code': '301', 'message': 'error.hero.refused'}}")));
			LoadBundles("Global");
			UIHeroInfoController prefab = Prefabs.Make<UIHeroInfoController>("UIHeroInfo");
			for (int i = 1; i <= 4; i++)
				Prefabs.Child(prefab.exp, "exp" + i).AddComponent<UseExpMedicaDelegate>().ctrl = prefab;
			AssetBundle.RegisterAsset("UIHeroInfo", prefab.gameObject);
			UIHeroInfoController info = UIManager.Instance.pushUI("Global", "UIHeroInfo").GetComponent<UIHeroInfoController>();
			info.heroData = new DHero { Id_I = "h-1", RefId = "hero-1", Level = heroLevel, Mark = 1 };
			UILabel[] labels = { info.exp1, info.exp2, info.exp3, info.exp4 };
			for (int i = 0; i < 4; i++)
				(labels[i].text, info.propTable[i]) = (counts[i], new DProp { Id_I = "pr-" + (i + 1), RefId = "prop-exp-" + (i + 1), PropNum = int.Parse(counts[i]), Mark = 1 });
			Engine.RunFrames(1);
			return info;
		}

		[Fact]
		public void HoldingAnExpPotionFeedsOneAtOnceThenOneEachHalfSecondUntilReleased()
		{
			UIHeroInfoController info = HeroExpPanel(3, "0", "5", "0", "0");
			GameObject potion = info.exp.transform.Find("exp2").gameObject;

			// One feed on the first frame held, one more once half a second has passed, none after the release.
			potion.SendMessage("OnPress", true);
			Engine.RunFrames(30);
			potion.SendMessage("OnPress", false);
			RunUntil(() => server.Posts >= 2);
			Engine.RunFrames(60);

			Assert.Equal(2, server.Posts);
			MPropOperation sent = Sent<MPropOperation>();
			Assert.Equal((MPropOperationConstants.USE_EXP_MEDICA, "h-1", "bag-1", "pr-2"), (sent.OpType, sent.HeroId, sent.BagId, sent.ResProp.Id_I));
		}

		[Theory]
		[InlineData(10, "0", "5")]
		[InlineData(3, "0", "1")]
		public void FeedingStopsAtThePlayersLevelAndOnTheLastPotionHeld(int heroLevel, string first, string second)
		{
			HeroExpPanel(heroLevel, first, second, "0", "0").exp.transform.Find("exp2").SendMessage("OnPress", true);
			Engine.RunFrames(80);
			RunUntil(() => server.Posts >= 1);
			Engine.RunFrames(60);
			Assert.Equal(1, server.Posts);
		}

		[Fact]
		public void PressOnAnEmptyPotionSaysSoOncePerPressAndFeedsNothing()
		{
			GameObject empty = HeroExpPanel(3, "0", "5", "0", "0").exp.transform.Find("exp4").gameObject;
			RecordingAction errors = OnApplication<RecordingAction>(FrameworkEventType.COMMON_ERROR);

			empty.SendMessage("OnPress", true);
			Engine.RunFrames(60);
			empty.SendMessage("OnPress", false);
			empty.SendMessage("OnPress", true);
			Engine.RunFrames(5);

			Assert.Equal(new[] { "ui.hero.ExpPotionIsNotEnough", "ui.hero.ExpPotionIsNotEnough" }, errors.got.Select(e => (string)e["message"]));
			Assert.Equal(0, server.Posts);
		}
	}
}
