/*
 * Drives the guild features end to end. Each test scripts the server's replies by message file,
 * calls Guild() for its fixtures, builds screens from prefabs, and clicks or taps through them. It
 * then checks the last message the server received, the values cached in app.Variables, and the
 * events recorded by the four RecordingAction fields. Errors, confirm dialogs, pop-ups and scene
 * switches are each captured in order. Confirm runs a recorded dialog's callback so a flow can go
 * on past it. Dispose resets the static Input state so one test's tap cannot reach the next.
 */
using System.Collections.Generic;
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
	/// Guilds: creating, searching, joining, opening and leaving one; members and applicants; the
	/// emblem, name and declaration; signing in, technology and the log; time-limited tasks; the
	/// guild scene, its poll, strongholds and the satiation award, against the game server
	/// stand-in with each test's own data. (The guild battle is in SkillAndGuildBattleTests.)
	/// </summary>
	public class GuildTests : GameTestBase
	{
		/// <summary>
		/// Each records the payload of every matching application event in the order raised, read
		/// back by key such as message, uiName, bundleName, sceneName or param.
		/// </summary>
		private readonly RecordingAction errors, confirms, popUps, switches;
		/// <summary>
		/// The player, guild and member that Guild() builds and caches. Tests change these same
		/// objects to steer the code under test, for example profile.GuildId, member.Rank or
		/// guild.HaveIconList.
		/// </summary>
		private DPlayerProfile profile;
		private DGuild guild;
		private DGuildMember member;

		public GuildTests()
		{
			// Subscribed in the constructor, so the recordings cover a test from its first step.
			// xUnit builds a new instance for every test, so each test starts with empty
			// recordings.
			errors = OnApplication<RecordingAction>(FrameworkEventType.COMMON_ERROR);
			confirms = OnApplication<RecordingAction>(UIManager.POP_CONFIRM_DLG);
			popUps = OnApplication<RecordingAction>("Game.PopUI");
			switches = OnApplication<RecordingAction>("Game.SwitchScene");
		}

		public override void Dispose()
		{
			// Input is static, so a pointer left at the hall or a button still listed as down or
			// up would be seen by the next test's first frame. Clearing it comes before the base
			// disposal.
			Input.mousePosition = Vector3.zero;
			Input.buttonsDown.Clear();
			Input.buttonsUp.Clear();
			base.Dispose();
		}

		/// <summary>
		/// Ann (p-1, 200 diamonds) in guild g-1 "Lions" (20 places, the member-cap technology adding
		/// 5) with her member record of the given rank; "heck" is a banned word.
		/// </summary>
		private void Guild(int rank = 1)
		{
			// Any text containing "heck" is refused. The declaration test relies on this to get
			// ui.word.invalid and no post.
			app.Config["keyword"] = new[] { "heck" };
			// Starts from an empty string table. Tests that need real text call Strings again
			// afterwards with just their keys, and the other assertions compare message keys.
			Strings("{}");
			// CurRes[1] is the diamond count: 200 against the IGuild creation price of 100. The
			// create test lowers it to 99 to trip the check.
			profile = new DPlayerProfile { Id_I = "p-1", NickName_K = "Ann", GuildId = "g-1", CurRes = new List<long> { 500, 200 } };
			// SkillLvList[2] = 13 is the level the technology upgrade sends as ClientGuildSkillLv.
			// MaxMemberNum 20 plus the cap technology's 5 gives the 25 in the kick test's "1/25".
			guild = new DGuild { Id_I = "g-1", Name_K = "Lions", Icon = "1", Announcement = "Hi", MemberList = new List<string> { "p-1", "p-2" }, ApplicantList = new List<string>(), SkillLvList = new List<int> { 1, 1, 13, 1 }, MaxMemberNum = 20, LogList = new List<string>(), HaveIconList = new List<string>(), CurGuardianRefId = "", Mark = 1 };
			// The member record is kept apart from the profile. Its Rank decides what the screens
			// allow: rank 1 may rename the guild, rank 2 may not, and rank 2 may still accept and
			// refuse applicants.
			member = Member("p-1", rank);
			app.Variables["DPlayerProfile"] = profile;
			app.Variables["DGuild"] = guild;
			app.Variables["DGuildMember"] = member;
			// Diamond 100 is the creation price. BaseRes 10 and the last ContinueRes step 5 feed
			// the sign-in reward. StartGuildBattleTime "200000" is shown as 20:00 and OpenDay {1,
			// 6} as "Mon Sat " in the guild scene.
			Table(new IGuild { Id = "1", NameLength = 8, Diamond = 100, GuildTechnologhUpTimes = 10, BaseRes = 10, ContinueRes = new[] { 1, 2, 3, 4, 5 }, StartGuildBattleTime = "200000", OpenDay = new[] { 1, 6 }, TaskTimeStart = "000000" });
			// Only index 3 adds anything, the 5 extra member places. The other three entries add
			// nothing.
			Table(new ITechnology { Id = "1", TechnologyList = new[] { "0", "0", "0", "5" } });
			Table(new IConstant { Id = "constant-20", Value = 999999 });
		}

		/// <summary>
		/// Every record starts with Mark 1 and two zeroed technology counters. NickName is the id
		/// itself, so rows show "p-2" while mails sent by the player use the profile's "Ann".
		/// </summary>
		private static DGuildMember Member(string id, int rank) =>
			new DGuildMember { Id_I = id, GuildId = "g-1", NickName = id, Rank = rank, Mark = 1, TechnologyUpTimes = new List<int> { 0, 0 }, TechnologyUpType = new List<int> { 0, 0 } };

		/// <summary>
		/// Searches from the newest message backwards, so after several posts it returns the latest
		/// of that type. It returns null when none of that type was sent, and reading a property
		/// off it then throws.
		/// </summary>
		private T Sent<T>() where T : class => server.Received.FindLast(m => m is T) as T;

		/// <summary>
		/// Evaluated at each access, so it always reflects the guild operation posted most recently
		/// at that moment.
		/// </summary>
		private MGuildOperation Op => Sent<MGuildOperation>();

		/// <summary>
		/// A direct cast: a value of another type throws InvalidCastException instead of yielding
		/// null.
		/// </summary>
		private T Cached<T>(string key) => (T)app.Variables[key];

		/// <summary>
		/// Runs the "confirm" callback of the i-th recorded dialog, counted in the order the
		/// dialogs were raised. This is how a test answers yes; index 1 is the second dialog even
		/// when the first was already confirmed.
		/// </summary>
		private void Confirm(int i) => ((PopConfirmDlgAction.callBack)confirms.got[i]["confirm"])();

		/// <summary>
		/// Message keys of every recorded error in the order raised. Tests compare the whole list,
		/// so one extra or missing error fails them.
		/// </summary>
		private List<object> Errors() => errors.got.ConvertAll(e => e["message"]);

		/// <summary>Takes a prefab off the inactive shelf into the scene, where it wakes and starts.</summary>
		private static T Live<T>(T c) where T : Component
		{
			// worldPositionStays false keeps the prefab's local position, rotation and scale
			// unchanged when it is lifted to the root.
			c.transform.SetParent(null, false);
			return c;
		}

		/// <summary>A processor on target with the action for the event, as a screen's root carries it.</summary>
		private static T On<T>(GameObject target, string fireKey) where T : AbstractAction
		{
			// The action lives on its own GameObject. Only the ActionProcessor sits on the target,
			// holding the action as the single item of a new collection.
			T action = new GameObject(typeof(T).Name).AddComponent<T>();
			action.fireKey = fireKey;
			// Set to the repeat type: the poll test needs the same action to handle
			// Game.UpdateGuild more than once.
			action.actionType = ActionType.AT_REPEAT;
			target.AddComponent<ActionProcessor>().actionList = new ActionCollection();
			target.GetComponent<ActionProcessor>().actionList.Param.Add(new ActionCollectionItem { Action = action });
			return action;
		}

		/// <summary>
		/// Puts T on the child named name, so a later Click(parent, name) reaches it.
		/// </summary>
		private static T Button<T>(GameObject parent, string name) where T : Component => Prefabs.Child(parent, name).AddComponent<T>();

		private static GameObject[] Children(GameObject parent, params string[] names) => System.Array.ConvertAll(names, n => Prefabs.Child(parent, n));

		/// <summary>
		/// Transform.Find returns null for an unknown child, so a wrong name throws here instead of
		/// clicking nothing. SendMessage calls OnClick on every component of that object that has
		/// one.
		/// </summary>
		private static void Click(Component c, string child = null) => (child == null ? c.transform : c.transform.Find(child)).SendMessage("OnClick");

		// Create, search, join, open and quit.

		private CreateGuildDelegate CreatePanel(string name)
		{
			// The input's label is added by hand because the create check reads the label's colour
			// as well as the typed value.
			CreateGuildDelegate create = Prefabs.Make<CreateGuildDelegate>("UIGuildCreate");
			create.guildName.label = Prefabs.Child(create.guildName.gameObject, "Label").AddComponent<UILabel>();
			Live(create).guildName.value = name;
			return create;
		}

		[Fact]
		public void CreatingAGuildAsksThenSendsItsNameAndOpensTheNewGuildInTheGuildScene()
		{
			// Two scripted replies. The _2 file answers the create with the member now in g-9; the
			// _3 file answers the open with the guild at level 1 and two kingdoms.
			StartServer(("MGuildOperation_2.json", "{\"Guild\": {\"Id_I\": \"g-9\"}, \"ResMember\": {\"Id_I\": \"p-1\", \"GuildId\": \"g-9\", \"Mark\": 2}}"),
				("MGuildOperation_3.json", "{\"Guild\": {\"Id_I\": \"g-9\", \"Lv\": 1}, \"ResKingdomList\": [{\"Id_I\": \"k-1\"}, {\"Id_I\": \"k-2\"}]}"));
			Guild();
			// Default texts for the new guild. The create message joins them with ";" into
			// "Welcome;Onward" as its announcement.
			Strings("{\"ui.guild.defaultannounce\": \"Welcome\", \"ui.guild.defaultdeclaration\": \"Onward\"}");
			CreateGuildDelegate create = CreatePanel("Lions");
			Click(create);
			// The click only raises the confirm dialog; nothing is posted until it is confirmed.
			Assert.Equal(("ui.confirm.text.confirmCreateGuild", 0), (Assert.Single(confirms.got)["message"], server.Posts));
			Confirm(0);
			// The second dialog is the success notice, raised once the create reply has been
			// applied.
			RunUntil(() => confirms.got.Count == 2);
			Assert.Equal((MGuildOperationConstants.CREATE_GUILD, "Lions", "p-1", "Welcome;Onward", "1"), (Op.OpType, Op.GuildName, Op.PlayerId, Op.Announcement, Op.Icon));
			Assert.Equal(("g-9", "ui.guild.createsuccess"), (Cached<DGuildMember>("DGuildMember").GuildId, confirms.got[1]["message"]));
			// Confirming the notice sends the open request, which leads to the switch into
			// GuildScene.
			Confirm(1);
			RunUntil(() => switches.got.Count > 0);
			Assert.Equal((MGuildOperationConstants.OPEN_GUILD, "GuildScene", 1), (Op.OpType, switches.got[0]["sceneName"], Cached<DGuild>("DGuild").Lv));
			// The kingdoms from the open reply are cached in reply order.
			Assert.Equal(new[] { "k-1", "k-2" }, Cached<List<DKingdom>>("GuildKingdomList").ConvertAll(k => k.Id_I));
		}

		[Fact]
		public void CreateIsRefusedShortOfDiamondsForABlankNameAndForANameClearedOrUntypedWhenConfirmed()
		{
			StartServer();
			Guild();
			// One diamond short of the 100 price: the first click fails before any dialog is
			// raised.
			profile.CurRes[1] = 99;
			CreateGuildDelegate create = CreatePanel("Lions");
			Click(create);
			profile.CurRes[1] = 100;
			// Only spaces counts as an invalid name (ui.confirm.error.invalidName), not as an
			// empty one.
			create.guildName.value = "   ";
			Click(create);
			create.guildName.value = "Lions";
			Click(create);
			// Cleared while dialog 0 is open. The name is checked again at confirm and reported
			// empty (ui.word.isnull).
			create.guildName.value = "";
			Confirm(0);
			// The placeholder shows in grey when nothing is typed.
			create.guildName.value = "Lions";
			// The value still reads "Lions"; only the grey label marks it as untyped, and
			// confirming dialog 1 reports it empty as well.
			create.guildName.label.color = Color.gray;
			Click(create);
			Confirm(1);
			Engine.RunFrames(20);
			Assert.Equal(new object[] { "ui.confirm.error.diamondNotEnough", "ui.confirm.error.invalidName", "ui.word.isnull", "ui.word.isnull" }, Errors());
			// None of the four refused attempts reaches the server.
			Assert.Equal(0, server.Posts);
		}

		[Fact]
		public void SearchNeedsANameAndShowsNoGuildUntilOneIsFoundAndJoiningSendsTheGuildOnce()
		{
			// Reply to the join (file _6): the member still has no guild but carries Mark 4, which
			// the test waits on.
			StartServer(("MGuildOperation_6.json", "{\"ResMember\": {\"Id_I\": \"p-1\", \"GuildId\": \"\", \"Mark\": 4}}"));
			Guild();
			SearchGuildDelegate search = new GameObject("search").AddComponent<SearchGuildDelegate>();
			search.guildName = Button<UIInput>(search.gameObject, "input");
			search.searchButton = Button<UIButton>(search.gameObject, "button");
			// One frame lets the delegate read the empty input and disable the search button.
			Engine.RunFrames(1);
			Assert.False(search.searchButton.isEnabled);
			// Clicking the disabled button still runs the delegate. It reports
			// ui.confirm.error.noGuildName and posts nothing.
			Click(search);
			search.guildName.value = "Lions";
			Engine.RunFrames(1);
			Assert.True(search.searchButton.isEnabled);
			Click(search);
			// The name is sent but no find reply is scripted yet, and this search is expected to
			// end in ui.confirm.error.noGuild.
			RunUntil(() => errors.got.Count == 2);
			// Scripting the find reply mid-test: the next search returns g-5 with guardian gd-1.
			WriteFile("server/MGuildOperation_4.json", "{\"Guild\": {\"Id_I\": \"g-5\"}, \"ResGuardian\": {\"Id_I\": \"gd-1\"}}");
			Click(search);
			RunUntil(() => popUps.got.Count > 0);
			Assert.Equal(new object[] { "ui.confirm.error.noGuildName", "ui.confirm.error.noGuild" }, Errors());
			Assert.Equal((MGuildOperationConstants.FIND_GUILD, "Lions", "UIGuildsousuo-1", "Home"), (Op.OpType, Op.GuildName, popUps.got[0]["uiName"], popUps.got[0]["bundleName"]));
			// The pop-up's param carries both the found guild and its guardian.
			Dictionary<string, object> found = (Dictionary<string, object>)popUps.got[0]["param"];
			Assert.Equal("gd-1", ((DGuardian)found["guardian"]).Id_I);

			// The result panel's join button and a list row's both send the guild and the player.
			UIGuildSearchController panel = Prefabs.Make<UIGuildSearchController>("UIGuildsousuo-1");
			// The guild from the pop-up param, so this join targets g-5.
			panel.guild = (DGuild)found["guild"];
			JoinSearchGuildDelegate joinFound = Button<UIButton>(panel.gameObject, "join").gameObject.AddComponent<JoinSearchGuildDelegate>();
			joinFound.uiRootCtrl = panel;
			Click(joinFound);
			// Mark 4 from the join reply is how the test knows the reply was applied.
			RunUntil(() => Cached<DGuildMember>("DGuildMember").Mark == 4);
			// The join button is still disabled after the reply has come back.
			Assert.Equal((MGuildOperationConstants.APPLY_JOIN, "g-5", "p-1", false), (Op.OpType, Op.GuildId, Op.PlayerId, joinFound.GetComponent<UIButton>().isEnabled));
			UIGuildItemController row = Prefabs.Make<UIGuildItemController>("UIGuildItem");
			row.guildData = new DGuild { Id_I = "g-6" };
			row.joinButton.gameObject.AddComponent<JoinGuildDelegate>().uiRootCtrl = row;
			// The row's button is disabled at the click itself, before any reply.
			Click(row.joinButton);
			Assert.False(row.joinButton.isEnabled);
			// Four posts: the unanswered find, the successful find and the two joins. The waiting
			// overlay hidden marks the last reply as handled.
			RunUntil(() => server.Posts == 4 && !UIManager.waiting.gameObject.activeSelf);
			Assert.Equal(("g-6", "p-1", false), (Op.GuildId, Op.PlayerId, row.joinButton.isEnabled));
		}

		[Fact]
		public void GuildListOpensOnlyWithoutAGuildAndQuittingOrGoingBackSwitchesScenes()
		{
			// Reply to the quit (file _10): the member's GuildId comes back empty.
			StartServer(("MGuildOperation_10.json", "{\"ResMember\": {\"Id_I\": \"p-1\", \"GuildId\": \"\", \"Mark\": 2}}"));
			Guild();
			GameObject home = new GameObject("Home");
			// Pop-ups of the guild list go through the home root's own processor, which On wires
			// for Game.PopUI.
			app.Variables["HomeRoot"] = home;
			RecordingAction homePopUps = On<RecordingAction>(home, "Game.PopUI");
			OpenGuildDelegate open = new GameObject("guild").AddComponent<OpenGuildDelegate>();
			// With profile.GuildId still g-1, opening does not bring up the list.
			Click(open);
			Engine.RunFrames(2);
			Assert.Empty(homePopUps.got);
			// Only a player with an empty GuildId gets the UIGuild list from the Home bundle.
			profile.GuildId = "";
			Click(open);
			RunUntil(() => homePopUps.got.Count > 0);
			Assert.Equal(("UIGuild", "Home"), (homePopUps.got[0]["uiName"], homePopUps.got[0]["bundleName"]));

			// GuildId is restored so the quit carries g-1 with the player as MemberId.
			profile.GuildId = "g-1";
			Click(new GameObject("quit").AddComponent<QuitGuildDelegate>());
			RunUntil(() => switches.got.Count == 1);
			Assert.Equal((MGuildOperationConstants.QUIT_GUILD, "p-1", "g-1"), (Op.OpType, Op.MemberId, Op.GuildId));
			Assert.Equal(("", "Home"), (Cached<DGuildMember>("DGuildMember").GuildId, switches.got[0]["sceneName"]));
			// Going home switches at once, with no server round trip, so switches.got[1] is read
			// without waiting.
			Click(new GameObject("home").AddComponent<GuildBackHomeDelegate>());
			Assert.Equal("Home", switches.got[1]["sceneName"]);
			// Going back to the guild waits for its switch, and that switch carries no param
			// entry.
			Click(new GameObject("back").AddComponent<BackGuildDelegate>());
			RunUntil(() => switches.got.Count == 3);
			Assert.Equal(("GuildScene", false), (switches.got[2]["sceneName"], switches.got[2].ContainsKey("param")));
		}

		// Members and applicants.

		/// <summary>The guild's management window with its member, applicant and log grids and the cached member list.</summary>
		private UIGuildIManageController Manage(params DGuildMember[] members)
		{
			// The three grids hold member rows (item1Trans), applicant rows (item4Trans) and log
			// rows (item5Trans), as the tests fill them.
			UIGuildIManageController manage = Prefabs.Make<UIGuildIManageController>("UIGuildGuanliyuan-1");
			foreach (Transform grid in new[] { manage.item1Trans, manage.item4Trans, manage.item5Trans })
				grid.gameObject.AddComponent<UIGrid>();
			// Two red flags, which the technology test reads after the server's reply.
			manage.redFlag = Children(manage.gameObject, "flag0", "flag1");
			manage.technologyList = new List<UIGuildTechnologyController>();
			// A new list, so the kick and accept tests can read the cached member list back to see
			// what changed.
			app.Variables["GuildMemberList"] = new List<DGuildMember>(members);
			return manage;
		}

		[Fact]
		public void KickingAMemberAsksThenMailsThemRemovesTheRowAndCountsTheMembersLeft()
		{
			// The kick reply keeps only p-1. With one member, 20 places and the cap technology's
			// 5, the count reads "1/25".
			StartServer(("MGuildOperation_11.json", "{\"Guild\": {\"Id_I\": \"g-1\", \"MemberList\": [\"p-1\"], \"MaxMemberNum\": 20, \"SkillLvList\": [1, 1, 1, 1]}}"));
			Guild();
			// The kick mail is formatted with the kicker's nickname, giving "Kicked out by Ann".
			Strings("{\"ui.guild.bekickedout\": \"Kicked out by {0}\"}");
			DGuildMember bob = Member("p-2", 3);
			UIGuildIManageController manage = Manage(member, bob);
			UIGuildMemberItemController row = Prefabs.Make<UIGuildMemberItemController>("UIGuildMemberItem");
			// The row sits in the member grid, so its removal shows as a childCount of 0.
			manage.item1Trans.GetComponent<UIGrid>().AddChild(row.transform);
			row.uiRootCtrl = manage;
			row.member = bob;
			Button<DeleteMemberDelegate>(row.gameObject, "kick").uiRootCtrl = row;
			Click(row, "kick");
			Assert.Equal(("ui.guild.iskick", 0), (Assert.Single(confirms.got)["message"], server.Posts));
			Confirm(0);
			RunUntil(() => manage.peopleNum.text == "1/25");
			// Unity destroys objects only at the end of a frame, so one more frame runs before
			// childCount is read.
			Engine.RunFrames(1);
			Assert.Equal((MGuildOperationConstants.DELETE_MEMBER, "p-1", "p-2", "g-1", "Kicked out by Ann"), (Op.OpType, Op.PlayerId, Op.MemberId, Op.GuildId, Op.MailContent));
			Assert.Equal(new[] { "p-1" }, Cached<List<DGuildMember>>("GuildMemberList").ConvertAll(m => m.Id_I));
			Assert.Equal((1, 0), (Cached<DGuild>("DGuild").MemberList.Count, manage.item1Trans.childCount));
		}

		private UIGuildAdultController Applicant(UIGuildIManageController manage, string id)
		{
			UIGuildAdultController row = Prefabs.Make<UIGuildAdultController>("UIGuildAdult");
			// state[0] holds the buttons and state[1] the done mark. setState(false) starts the
			// row on its buttons.
			row.state = Children(row.gameObject, "buttons", "done");
			row.state[1].AddComponent<UISprite>();
			row.member = new DGuildMember { Id_I = id, GuildId = "" };
			row.uirootctrl = manage;
			row.setState(false);
			// Rows join the applicant grid in call order. The assertions expect them 200 apart, so
			// the third row sits at x 400.
			manage.item4Trans.GetComponent<UIGrid>().AddChild(row.transform);
			return row;
		}

		[Fact]
		public void AcceptingAnApplicantAddsThemToTheMembersAndRefusingTakesTheRowOutOfTheList()
		{
			// The accept reply (file _7) adds p-3 to the guild; the refuse reply (file _8) leaves
			// only p-5 as applicant.
			StartServer(("MGuildOperation_7.json", "{\"Guild\": {\"Id_I\": \"g-1\", \"MemberList\": [\"p-1\", \"p-3\"]}, \"ResMember\": {\"Id_I\": \"p-3\", \"GuildId\": \"g-1\", \"Rank\": 4}}"),
				("MGuildOperation_8.json", "{\"Guild\": {\"Id_I\": \"g-1\", \"ApplicantList\": [\"p-5\"]}}"));
			// Rank 2: accepting and refusing both go through at this rank.
			Guild(2);
			UIGuildIManageController manage = Manage(member);
			UIGuildAdultController cy = Applicant(manage, "p-3"), dan = Applicant(manage, "p-4"), eve = Applicant(manage, "p-5");
			Button<AcceptApplicantDelegate>(cy.gameObject, "agree").uiRootCtrl = cy;
			Button<RefuseApplicantDelegate>(dan.gameObject, "disagree").uiRootCtrl = dan;
			Click(cy, "agree");
			// Accepting keeps the row and switches it to its done mark, with sprite zhuangtai1.
			RunUntil(() => cy.state[1].activeSelf);
			Assert.Equal((MGuildOperationConstants.ACCEPT_APPLY, "g-1", "p-3", "p-3"), (Op.OpType, Op.GuildId, Op.PlayerId, Op.MemberId));
			Assert.Equal(new[] { "p-1", "p-3" }, Cached<List<DGuildMember>>("GuildMemberList").ConvertAll(m => m.Id_I));
			Assert.Equal((2, false, "zhuangtai1"), (Cached<DGuild>("DGuild").MemberList.Count, cy.state[0].activeSelf, cy.state[1].GetComponent<UISprite>().spriteName));
			Assert.Equal(400f, eve.transform.localPosition.x);
			Click(dan, "disagree");
			// Refusing removes dan's row and the grid repositions, so eve moves from 400 to 200.
			RunUntil(() => eve.transform.localPosition.x == 200f);
			// The refuse request carries no guild id, only the player and the applicant.
			Assert.Equal((MGuildOperationConstants.REFUSE_APPLY, "p-1", "p-4", null), (Op.OpType, Op.PlayerId, Op.MemberId, Op.GuildId));
			Assert.Equal(new[] { "p-5" }, Cached<DGuild>("DGuild").ApplicantList);
			Assert.Equal(2, manage.item4Trans.childCount);
		}

		[Fact]
		public void ShowMembersRaisesTheFetchedGuildAndLeadershipHandedOverTakesTheServersMemberList()
		{
			// The guild fetch, then the leadership reply (file _13), whose member list gives p-1
			// rank 2 and p-2 rank 1.
			StartServer(("MGuildOperation.json", "{\"Guild\": {\"Id_I\": \"g-1\", \"Name_K\": \"Lions\", \"Announcement\": \"Hi all\"}}"),
				("MGuildOperation_13.json", "{\"MemberList\": [{\"Id_I\": \"p-1\", \"Rank\": 2}, {\"Id_I\": \"p-2\", \"Rank\": 1}], \"ResMember\": {\"Id_I\": \"p-1\", \"Rank\": 2, \"Mark\": 2}}"));
			Guild();
			LoadBundles("Home");
			UIGuildCreatedController created = Prefabs.Make<UIGuildCreatedController>("UIGuildCreated");
			Button<ShowGuildMembersDelegate>(created.gameObject, "members").uiRootCtrl = created;
			AssetBundle.RegisterAsset("UIGuildCreated", created.gameObject);
			// pushUI hands back the pushed screen. The screen fetches the guild by itself and
			// fills its name and announcement labels from the reply.
			UIGuildCreatedController screen = UIManager.pushUI("Home", "UIGuildCreated", null).GetComponent<UIGuildCreatedController>();
			RunUntil(() => screen.guild != null);
			Assert.Equal(("g-1", "Lions", "Hi all"), (Op.GuildId, screen.guildName.text, screen.announcement.text));
			Click(screen, "members");
			RunUntil(() => popUps.got.Count > 0);
			// The members pop-up is raised with an empty uiName and the fetched guild as its
			// param.
			Assert.Equal(("", "Home", screen.guild), (popUps.got[0]["uiName"], popUps.got[0]["bundleName"], popUps.got[0]["param"]));

			// The member list and the member's menu sit over the screen; handing over closes both.
			UIManager.Instance.pushUI("Home", "UIGuildMember");
			UIManager.Instance.pushUI("Home", "UIGuildMemberMenu");
			UIGuildMemberItemController row = Prefabs.Make<UIGuildMemberItemController>("UIGuildMemberItem");
			row.member = Member("p-2", 2);
			Button<TransMasterDelegate>(row.gameObject, "master").uiRootCtrl = row;
			Click(row, "master");
			// The player's own Rank becomes 2 from the reply, the sign the handover was applied.
			RunUntil(() => Cached<DGuildMember>("DGuildMember").Rank == 2);
			Assert.Equal((MGuildOperationConstants.TRANS_MASTER, "p-2"), (Op.OpType, Op.MemberId));
			Assert.Equal(new[] { 2, 1 }, Cached<List<DGuildMember>>("GuildMemberList").ConvertAll(m => m.Rank));
			// Both the member list and its menu are closed, leaving the guild screen on top.
			Assert.Same(screen.gameObject, UIManager.Instance.getCurUI());
		}

		[Fact]
		public void FriendRequestFromAMemberRowMailsThatMemberAndClosesTheRowsMenu()
		{
			StartServer();
			Guild(3);
			// The friend mail's text is the player's nickname followed by this string.
			Strings("{\"ui.mail.IsAddFriend\": \" wants to be friends\"}");
			app.Variables["DKingdom"] = new DKingdom { KingdomImage = 3 };
			UIGuildMemberItemController row = Prefabs.Make<UIGuildMemberItemController>("UIGuildMemberItem");
			row.state = Children(row.gameObject, "master", "officer", "member");
			// state[1] starts hidden; its showing again is what the test waits for after the send.
			row.state[1].SetActive(false);
			row.member = Member("p-2", 4);
			Button<SendFriendRequestFromGuildDelegate>(row.gameObject, "jiahaoyou").RecCtrl = row;
			Click(row, "jiahaoyou");
			RunUntil(() => row.state[1].activeSelf);
			MMail sent = Sent<MMail>();
			// PlayerId and GetMailPlayerId are both the recipient p-2, OwnerId_K is the sender
			// p-1, and the mail type is 1.
			Assert.Equal((MMailConstants.SEND_MAIL, "p-2", "p-2", "p-1", 1), (sent.OpType, sent.PlayerId, sent.SendMail.GetMailPlayerId, sent.SendMail.OwnerId_K, sent.SendMail.Type));
			// The face is built from the cached kingdom's image number: KingdomImage 3 gives
			// "kingdom-3".
			Assert.Equal(("Ann wants to be friends", "kingdom-3"), (sent.SendMail.MailContent, sent.SendMail.Face));
			// The row's collider is off and the waiting overlay hidden once the send is done.
			Assert.False(row.box.enabled || UIManager.waiting.gameObject.activeSelf);
		}

		[Fact]
		public void ExpelIsRefusedForAHeroThatCannotLeaveAndAnUnhousedHeroIsSentAway()
		{
			StartServer();
			Guild();
			LoadBundles("Home");
			// The city, an empty building list and the hero's table row, all read by the expel.
			app.Variables["DCity"] = new DCity { Id_I = "c-1" };
			app.Variables["BuildingList"] = new List<DBuilding>();
			Table(new IHero { Id = "hero-1" });
			UIHeroInfoController info = Prefabs.Make<UIHeroInfoController>("UIHeroInfo");
			info.heroData = new DHero { Id_I = "h-1", RefId = "hero-1", HomeId = "" };
			Button<ExpelDelegate>(info.gameObject, "expel").rooCtrl = info.gameObject;
			UIManager.Instance.pushUI("Home", "UIHeroInfo");
			// canLeave is still false: the expel is refused with the fight error and nothing is
			// posted.
			Click(info, "expel");
			info.canLeave = true;
			Click(info, "expel");
			RunUntil(() => UIManager.Instance.getCurUI() == null);
			Assert.Equal(new object[] { "error.client.dungeonHero is fight" }, Errors());
			MHeroOperation sent = Sent<MHeroOperation>();
			// HomeId is empty, so IsHome is false. The single post is this expel.
			Assert.Equal((MHeroOperationConstants.EXPEL, false, "c-1", "h-1", 1), (sent.OpType, sent.IsHome, sent.CityId, sent.ResHero.Id_I, server.Posts));

			// A hero of bed 2 expelled: its own figure leaves the building, bed 1's stays.
			app.Variables["BuildingList"] = new List<DBuilding> { new DBuilding { Id_I = "b-1", OpenList = new List<int> { 1, 2 }, StayHero = new Dictionary<int, string> { { 1, "h-0" }, { 2, "h-2" } } } };
			(app.Variables["HeroList"], app.Variables["HeroBagList"], app.Variables["HeroChipList"], app.Variables["DungeonList"]) = (new List<DHero>(), new List<DHero>(), new List<DChip>(), new List<DDungeon>());
			HomeController home = Prefabs.Make<HomeController>("Home");
			app.Variables["HomeRoot"] = home.gameObject;
			BuildingController building = home.buildingTable[0] = Prefabs.Make<BuildingController>("Building");
			foreach (string id in new[] { "h-0", "h-2" })
			{
				HomeHeroController figure = Prefabs.Child(building.gameObject, id).AddComponent<HomeHeroController>();
				figure.data = new DHero { Id_I = id };
				// Figure h-0 is placed in bed 1 and h-2 in bed 2.
				building.addStraggler(id == "h-0" ? 1 : 2, figure);
			}
			// The expel reply leaves only bed 1 of b-1 occupied.
			WriteFile("server/MHeroOperation_" + MHeroOperationConstants.EXPEL + ".json", "{\"ResBuilding\": {\"Id_I\": \"b-1\", \"Mark\": 2, \"OpenList\": [1, 2], \"StayHero\": {\"1\": \"h-0\"}}, \"ResCity\": {\"Id_I\": \"c-1\"}}");
			info.heroData = new DHero { Id_I = "h-2", RefId = "hero-1", HomeId = "b-1" };
			UIManager.Instance.pushUI("Home", "UIHeroInfo");
			Click(info, "expel");
			RunUntil(() => UIManager.Instance.getCurUI() == null);
			// Only bed 1's figure is left in the straggler table.
			Assert.Equal(new[] { 1 }, building.stragglerTable.Keys);
		}

		// Emblem, name and declaration.

		private static IGuildIcon Icon(string id, long diamonds, int vipLimit) => new IGuildIcon { Id = id, Res = new long[] { 0, diamonds }, VipLimit = vipLimit };

		/// <summary>The emblem picker of the GuildScene bundle: one item per emblem, each with its select button, and the confirm button.</summary>
		private UIGuildIconController IconScreen(int vipLevel)
		{
			LoadBundles("GuildScene");
			// The scene name the sure button checks: saving goes to the server only while it reads
			// GuildScene.
			app.Variables["current_scene"] = "GuildScene";
			app.Variables["DVip"] = new DVip { VipLevel = vipLevel };
			Table(new IVip { Id = vipLevel.ToString() });
			// Emblem 1 is free with no VIP limit; emblem 7 costs 50 diamonds and needs VIP 2.
			Table(Icon("1", 0, 0), Icon("7", 50, 2));
			// One template item, with its emblem child and select button, handed to the screen as
			// iconItem.
			UIGuildIconTemplateItemController item = Prefabs.Make<UIGuildIconTemplateItemController>("iconItem");
			item.guildIconItem = Prefabs.Make<UIGuildIconItemController>("emblem").gameObject;
			Button<SelectGuildIconDelegate>(item.gameObject, "select").rootCtrl = item;
			UIGuildIconController screen = Prefabs.Make<UIGuildIconController>("UIGuildIcon");
			screen.iconItem = item.gameObject;
			Button<SureGuildIconDelegate>(screen.gameObject, "sure").ctrl = screen;
			AssetBundle.RegisterAsset("UIGuildIcon", screen.gameObject);
			// The screen is registered as the asset pushUI loads, and the pushed instance is
			// returned.
			return UIManager.pushUI("GuildScene", "UIGuildIcon", null).GetComponent<UIGuildIconController>();
		}

		private static UIGuildIconTemplateItemController Item(UIGuildIconController screen, string icon) =>
			System.Array.Find(screen.GetComponentsInChildren<UIGuildIconTemplateItemController>(), i => i.spec.Id == icon);

		private static void Pick(UIGuildIconController screen, string icon) => Click(Item(screen, icon), "select");

		[Fact]
		public void EmblemPickedInTheGuildSceneIsSavedAndTheGuildTakesIt()
		{
			// The save reply (file _17) gives the guild emblem 7.
			StartServer(("MGuildOperation_17.json", "{\"Guild\": {\"Id_I\": \"g-1\", \"Icon\": \"7\"}}"));
			Guild();
			// Emblem 7 owned: its item shows the owned mark and sits under Ttrans, unlike emblem
			// 1.
			guild.HaveIconList.Add("7");
			UIGuildIconController screen = IconScreen(2);
			Assert.Equal((false, true, screen.Ttrans), (Item(screen, "1").haveIcon.activeSelf, Item(screen, "7").haveIcon.activeSelf, Item(screen, "7").transform.parent));
			Pick(screen, "1");
			// Picking 7 after 1 moves the selection, so only one selected mark shows.
			Pick(screen, "7");
			Assert.Equal((false, true), (Item(screen, "1").selectStateIcon.gameObject.activeSelf, Item(screen, "7").selectStateIcon.gameObject.activeSelf));
			Click(screen, "sure");
			RunUntil(() => UIManager.Instance.getCurUI() == null);
			Assert.Equal((MGuildOperationConstants.SET_GUILD, "g-1", "7"), (Op.OpType, Op.GuildId, Op.Icon));
			// The chosen emblem is cached as sureIcon as well as on the guild.
			Assert.Equal(("7", "7"), (app.Variables["sureIcon"], Cached<DGuild>("DGuild").Icon));
		}

		[Fact]
		public void EmblemIsNotSavedBelowItsVipLevelAndOutsideTheGuildSceneOnlyAFreeOneIsKept()
		{
			StartServer();
			Guild();
			// VIP 1, one level below emblem 7's limit.
			UIGuildIconController screen = IconScreen(1);
			Click(screen, "sure");
			Pick(screen, "7");
			Click(screen, "sure");
			app.Variables["current_scene"] = "Home";
			// Outside GuildScene the screen stays open while emblem 7 is still picked.
			Click(screen, "sure");
			Assert.NotNull(UIManager.Instance.getCurUI());
			Pick(screen, "1");
			Click(screen, "sure");
			Engine.RunFrames(5);
			// Four sure clicks raise only these two errors, and none of them posts.
			Assert.Equal(new object[] { "ui.guild.buydiamondiconvip", "ui.guild.chooseicon" }, Errors());
			// In Home the free emblem is only cached in sureIcon, and the screen closes.
			Assert.Equal(("1", null, 0), (app.Variables["sureIcon"], UIManager.Instance.getCurUI(), server.Posts));
		}

		[Fact]
		public void OnlyTheMasterMayRenameAndADeclarationWithABannedWordIsNotSent()
		{
			// The declaration reply (file _16).
			StartServer(("MGuildOperation_16.json", "{\"Guild\": {\"Id_I\": \"g-1\", \"Declaration\": \"Hold fast\"}}"));
			Guild(2);
			LoadBundles("GuildScene");
			ChangeGuildNameDelegate rename = new GameObject("rename").AddComponent<ChangeGuildNameDelegate>();
			UIGuildIManageController manage = Manage(member);
			manage.guildData = guild;
			// The input writes into the guild's declaration label, so the saved text shows there.
			manage.declarationInput.label = manage.guildDeclaration;
			manage.declarationInput.gameObject.AddComponent<BoxCollider>();
			manage.declarationState = Children(manage.gameObject, "Show", "Edit");
			manage.setDeclarationState();
			Button<setDeclarationDelegate>(manage.gameObject, "save").uiRootCtrl = manage;
			// Rank 2: refused with ui.guild.master.changeName, and no window opens.
			Click(rename);
			Assert.Null(UIManager.Instance.getCurUI());
			member.Rank = 1;
			Click(rename);
			// At rank 1 the rename window opens.
			Assert.StartsWith("UIKingName", UIManager.Instance.getCurUI().name);
			// Contains the banned word: ui.word.invalid is raised and nothing is posted.
			manage.declarationInput.value = "what the heck";
			Click(manage, "save");
			manage.declarationInput.value = "Hold fast";
			Click(manage, "save");
			// The show state returns once the reply is applied.
			RunUntil(() => manage.declarationState[0].activeSelf);
			Assert.Equal(new object[] { "ui.guild.master.changeName", "ui.word.invalid" }, Errors());
			// AnnouncementType 2 marks the declaration. There is one post in all, for the clean
			// text.
			Assert.Equal((MGuildOperationConstants.SET_ANNOUNCEMENT, "g-1", 2, "Hold fast", 1), (Op.OpType, Op.GuildId, Op.AnnouncementType, Op.Announcement, server.Posts));
			Assert.Equal(("Hold fast", "Hold fast"), (Cached<DGuild>("DGuild").Declaration, manage.guildDeclaration.text));
		}

		// Sign-in, technology and the log.

		[Fact]
		public void SignInBoardShowsTheRewardThenSigningInSendsTheGuildAndTakesTheServersMember()
		{
			// Sign-in reply (file _18): signed in today, with the streak now 10.
			StartServer(("MGuildOperation_18.json", "{\"ResMember\": {\"Id_I\": \"p-1\", \"TodaySignIn\": 1, \"ContinuedSignIn\": 10, \"Mark\": 2}}"));
			Guild();
			LoadBundles("GuildScene");
			Strings("{\"ui.guild.serial\": \"{0} days\", \"ui.guild.announce\": \"Notice\"}");
			Table(new IGuildIcon { Id = "1", GuildRes = 7 });
			member.ContinuedSignIn = 9;
			member.YesterdayGuildExp = 235;
			UIGuildSignInController board = Prefabs.Make<UIGuildSignInController>("UIGuildQiandaoban-1");
			board.signInButton.gameObject.AddComponent<GuildSignInDelegate>().uiRootCtrl = board;
			AssetBundle.RegisterAsset("UIGuildQiandaoban-1", board.gameObject);
			board = UIManager.pushUI("GuildScene", "UIGuildQiandaoban-1", null).GetComponent<UIGuildSignInController>();
			// 10% of yesterday's 235 exp, the base 10, the streak's last step 5 and the emblem's 7.
			Assert.Equal(("45", "9 days", "Notice:Hi"), (board.guildRes.text, board.continueSigin.text, board.announcement.text));
			Click(board.signInButton);
			// Disabled at the click, before the reply, and still disabled after it.
			Assert.False(board.signInButton.isEnabled);
			RunUntil(() => Cached<DGuildMember>("DGuildMember").TodaySignIn == 1);
			Assert.Equal((MGuildOperationConstants.SIGN_IN, "g-1", 10, false), (Op.OpType, Op.GuildId, Cached<DGuildMember>("DGuildMember").ContinuedSignIn, board.signInButton.isEnabled));
		}

		[Fact]
		public void TechnologyUpgradeNamesItsCurrencyAndLevelAndTheLogListsTheGuildsEntries()
		{
			// Upgrade reply (file _19): skill 2 up to 14, one applicant, RedFlag 2, contribution
			// 42.7 and two log lines whose fields are split by "<GM;".
			StartServer(("MGuildOperation_19.json", "{\"HaveSkillUp\": 1, \"Guild\": {\"Id_I\": \"g-1\", \"SkillLvList\": [1, 1, 14, 1], \"ApplicantList\": [\"p-7\"], \"LogList\": [\"09:00<GM;3<GM;Gemma\", \"10:30<GM;5<GM;Dan<GM;40\"]}, \"ResMember\": {\"Id_I\": \"p-1\", \"UseContributionValue\": 42.7, \"RedFlag\": 2}}"));
			Guild();
			// Log templates by type number: type 3 takes one argument, type 5 two.
			Strings("{\"ui.guild.log3\": \"{0} joined\", \"ui.guild.log5\": \"{0} gave {1}\"}");
			UIGuildIManageController manage = Manage(member);
			manage.item5 = Prefabs.Make<UIGuildLogItemController>("UIGuildLogItem").gameObject;
			Button<guildLogDelegate>(manage.gameObject, "log").uiRootCtrl = manage;
			UIGuildTechnologyController tech = Prefabs.Make<UIGuildTechnologyController>("technology");
			// Technology type 2 reads SkillLvList[2] = 13 as its current level.
			tech.type = 2;
			tech.guildData = guild;
			tech.rootCtrl = manage;
			Button<UpTechnologyLvDelegate>(tech.gameObject, "zuanshi").rootCtrl = tech;
			Button<UpTechnologyLvDelegate>(tech.gameObject, "jinbi").rootCtrl = tech;
			// The diamond button sends UpSkillType 1 with ClientGuildSkillLv 13.
			Click(tech, "zuanshi");
			// Contribution 42.7 is shown as "42", with the fraction dropped.
			RunUntil(() => manage.technologyCurExp.text == "42");
			// The coin button sends UpSkillType 0.
			Click(tech, "jinbi");
			RunUntil(() => errors.got.Count == 2);
			// Every received message here is a guild operation, in order: the diamond upgrade,
			// then the coin one. Any other type would make the cast throw.
			List<MGuildOperation> sent = server.Received.ConvertAll(m => (MGuildOperation)m);
			Assert.Equal((MGuildOperationConstants.UP_TECHNOLOGY, 2, 1, 13, 0), (sent[0].OpType, sent[0].SkillType, sent[0].UpSkillType, sent[0].ClientGuildSkillLv, sent[1].UpSkillType));
			Assert.Equal(new object[] { "ui.guild.alreadyupgrade", "ui.guild.alreadyupgrade" }, Errors());
			// Flag 2 of the member is set, and an applicant waits.
			Assert.Equal((14, false, true), (Cached<DGuild>("DGuild").SkillLvList[2], manage.redFlag[0].activeSelf, manage.redFlag[1].activeSelf));

			// The log is read from the cached guild; a second look reuses its rows.
			Click(manage, "log");
			Click(manage, "log");
			// Two rows after two clicks, not four.
			Assert.Equal(2, manage.item5Trans.childCount);
			UIGuildLogItemController first = manage.item5Trans.GetChild(0).GetComponent<UIGuildLogItemController>(), second = manage.item5Trans.GetChild(1).GetComponent<UIGuildLogItemController>();
			// Each line is time, type and arguments: "10:30<GM;5<GM;Dan<GM;40" becomes 10:30 and
			// "Dan gave 40" through ui.guild.log5.
			Assert.Equal(("09:00", "Gemma joined", "10:30", "Dan gave 40"), (first.logTime.text, first.logContent.text, second.logTime.text, second.logContent.text));
		}

		// Time-limited tasks.

		private UIGuildTimeLimitTaskItemController TaskRow(string ownerId, TaskState state)
		{
			// A pool entry with no awards or conditions, so the row needs no other tables.
			Table(new IGuildTimeLimitTaskPool { Id = "task-1", AwardList = new string[0], Condition = new string[0] });
			UIGuildTimeLimitTaskItemController row = Prefabs.Make<UIGuildTimeLimitTaskItemController>("UITaskItem");
			row.stateGob = Children(row.gameObject, "accept", "accepted", "taken", "done");
			// setData chooses the visible state from owner and state. No owner shows accept (index
			// 0), an owned uncompleted task shows accepted (index 1), and a completed one is
			// finished into done (index 3).
			row.setData(null, new DTask { Id_I = "t-1", RefId = "task-1", OwnerId_K = ownerId, State = (int)state });
			return row;
		}

		[Fact]
		public void AcceptingATimedTaskSendsItsIdAndTheRowShowsItAccepted()
		{
			// Accept reply (file _22): the task is now owned by p-1.
			StartServer(("MGuildOperation_22.json", "{\"Guild\": {\"Id_I\": \"g-1\", \"Mark\": 2, \"TimeLimitTaskList\": [{\"Id_I\": \"t-1\", \"RefId\": \"task-1\", \"OwnerId_K\": \"p-1\"}]}}"));
			Guild();
			UIGuildTimeLimitTaskItemController row = TaskRow("", TaskState.TS_UNCOMPLETED);
			Assert.True(row.stateGob[0].activeSelf);
			row.stateGob[0].AddComponent<AcceptGuildTimeTaskDelegate>().uiRootCtrl = row;
			// Clicked directly on the state object that carries the delegate.
			row.stateGob[0].SendMessage("OnClick");
			RunUntil(() => row.stateGob[1].activeSelf);
			Assert.Equal((MGuildOperationConstants.GET_TASK, "task-1", false), (Op.OpType, Op.TaskId, row.stateGob[0].activeSelf));
			Assert.Equal("p-1", Cached<DGuild>("DGuild").TimeLimitTaskList[0].OwnerId_K);
		}

		[Fact]
		public void CompletingATaskTakesItsAwardAndShowsItAndGivingUpOneFreesItsRow()
		{
			// Complete reply (file _24): an award of pr-1 and a consumed pr-2, and the cached prop
			// list gains both ids.
			StartServer(("MGuildOperation_24.json", "{\"Award\": {\"PropList\": [{\"Id_I\": \"pr-1\", \"PropNum\": 3}]}, \"Consume\": {\"PropList\": [{\"Id_I\": \"pr-2\"}]}}"));
			Guild();
			app.Variables["PropList"] = new List<DProp>();
			UIGuildTimeLimitTaskItemController done = TaskRow("p-1", TaskState.TS_COMPLETED), other = TaskRow("p-1", TaskState.TS_UNCOMPLETED);
			Button<CompleteGuildTimeTaskDelegate>(done.gameObject, "complete").uiRootCtrl = done;
			Button<GiveUpGuildTimeTaskDelegate>(other.gameObject, "giveUp").uiRootCtrl = other;
			Click(done, "complete");
			RunUntil(() => popUps.got.Count > 0);
			Assert.Equal((MGuildOperationConstants.COMPELITE_TASK, "task-1", true), (Op.OpType, Op.TaskId, done.stateGob[3].activeSelf));
			Assert.Equal(new[] { "pr-1", "pr-2" }, Cached<List<DProp>>("PropList").ConvertAll(p => p.Id_I));
			Assert.Equal("UICommonHuoDe", popUps.got[0]["uiName"]);
			// The pop-up lists the task's own AwardList object, not a copy built from the reply.
			Assert.Same(done.taskInfo.AwardList, ((Dictionary<string, object>)popUps.got[0]["param"])["collectList"]);
			Assert.True(other.stateGob[1].activeSelf);
			Click(other, "giveUp");
			// Giving up returns the row to its accept state.
			RunUntil(() => other.stateGob[0].activeSelf);
			Assert.Equal((MGuildOperationConstants.GIVE_UP_TASK, false), (Op.OpType, other.stateGob[1].activeSelf));
		}

		// The guild scene, its poll, strongholds and the satiation award.

		/// <summary>
		/// The guild scene as its prefab holds it: the camera, four red dots, the battle and task
		/// signs, and the hall (tagged "manager") at (300, 200); its screen UIGuildScene.
		/// </summary>
		private GuildSceneController GuildScene()
		{
			LoadBundles("GuildScene");
			// UIMainController.Instance reads this private static field. Setting it lets the scene
			// find this main UI, which the scene test expects hidden.
			typeof(UIMainController).GetField("_instance", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, Prefabs.Make<UIMainController>("MainUI"));
			new GameObject("UIChat").AddComponent<UIChatController>();
			AssetBundle.RegisterAsset("UIGuildScene", Prefabs.Make<UIGuildController>("UIGuildScene").gameObject);
			GuildSceneController scene = Prefabs.Make<GuildSceneController>("GuildScene");
			scene.cameraInst.gameObject.AddComponent<Camera>();
			// Red dots in order: sign, manage, guardian, task.
			scene.redFlag = System.Array.ConvertAll(new[] { "sign", "manage", "guardian", "task" }, n => Button<tk2dSprite>(scene.gameObject, n));
			scene.downCount.transform.SetParent(Prefabs.Child(scene.gameObject, "countdown").transform, false);
			BoxCollider hall = Button<BoxCollider>(scene.gameObject, "hall");
			// The tag and a 100 by 100 box around (300, 200) are what the hall tap must hit,
			// through the camera added above.
			hall.tag = "manager";
			hall.transform.position = new Vector3(300, 200, 0);
			hall.size = new Vector3(100, 100, 1);
			return Live(scene);
		}

		/// <summary>A tap at a point of the screen: the button goes down in one frame and up in the next.</summary>
		private static void Tap(Vector3 at)
		{
			Input.mousePosition = at;
			Input.buttonsDown.Add(0);
			Engine.RunFrames(1);
			// Down is cleared before up is added, so no frame sees both.
			Input.buttonsDown.Clear();
			Input.buttonsUp.Add(0);
			Engine.RunFrames(1);
			Input.buttonsUp.Clear();
		}

		[Fact]
		public void GuildSceneShowsItsBattleDaysAndDotsAndTappingTheHallFetchesTheGuildForTheManageWindow()
		{
			// Info reply (file _1): guild level 3, a guardian, a two-guild ranking, the members
			// and one applicant.
			StartServer(("MGuildOperation_1.json", "{\"Guild\": {\"Id_I\": \"g-1\", \"Lv\": 3}, \"ResGuardian\": {\"Id_I\": \"gd-1\"}, \"GuildList\": [{\"Id_I\": \"g-1\"}, {\"Id_I\": \"g-2\"}], \"MemberList\": [{\"Id_I\": \"p-1\"}], \"ApplicantList\": [{\"Id_I\": \"p-9\"}]}"));
			Guild();
			// The dot pattern asserted below is for a member RedFlag of 1.
			member.RedFlag = 1;
			Strings("{\"ui.week.1\": \"Mon\", \"ui.week.6\": \"Sat\", \"ui.guildbattle.opentip\": \"Opens at {0}\"}");
			GuildSceneController scene = GuildScene();
			Engine.RunFrames(2);
			// OpenDay {1, 6} gives "Mon Sat " with a trailing space, and "200000" gives 20:00 in
			// the open tip.
			Assert.Equal(("Mon Sat ", "Opens at 20:00", "Lions"), (scene.week.text, scene.open.text, scene.guildUI.guildName.text));
			Assert.Equal(new[] { false, true, true, false }, System.Array.ConvertAll(scene.redFlag, f => f.gameObject.activeSelf));
			// The main UI is hidden in the guild scene, and the task sign shows.
			Assert.Equal((false, true), (UIMainController.Instance.gameObject.activeSelf, scene.taskOpen.activeSelf));
			Tap(new Vector3(300, 200, 0));
			RunUntil(() => popUps.got.Count > 0);
			Assert.Equal(MGuildOperationConstants.GET_INFO, Op.OpType);
			Assert.Equal(("UIGuildGuanliyuan-1", "GuildScene", 3), (popUps.got[0]["uiName"], popUps.got[0]["bundleName"], ((DGuild)popUps.got[0]["param"]).Lv));
			// The info reply is cached under GuildRank, GuildApplyList and DGuardian.
			Assert.Equal((2, "p-9", "gd-1"), (Cached<List<DGuild>>("GuildRank").Count, Cached<List<DGuildMember>>("GuildApplyList")[0].Id_I, Cached<DGuardian>("DGuardian").Id_I));
		}

		[Fact]
		public void GuildScreenPollsTheGuildEveryFiveSecondsAndAFormerMemberIsSentHome()
		{
			// Update reply (file _20): renamed to Lionheart, with emblem 5 and a guardian.
			StartServer(("MGuildOperation_20.json", "{\"Guild\": {\"Id_I\": \"g-1\", \"Name_K\": \"Lionheart\", \"Icon\": \"5\", \"CurGuardianRefId\": \"\"}, \"ResMember\": {\"Id_I\": \"p-1\", \"GuildId\": \"g-1\", \"Mark\": 2}, \"ResGuardian\": {\"Id_I\": \"gd-1\"}}"));
			Guild();
			app.Variables["SceneCtrl"] = null;
			new GameObject("UIChat").AddComponent<UIChatController>();
			UIGuildController screen = Prefabs.Make<UIGuildController>("UIGuildScene");
			// The screen's own processor handles Game.UpdateGuild, so each poll reaches the update
			// action.
			On<UpdateGuildAction>(screen.gameObject, "Game.UpdateGuild").rootCtrl = screen;
			Live(screen);
			RunUntil(() => screen.icon.spriteName == "5");
			Assert.Equal((MGuildOperationConstants.UPDATE_GUILD, "Lionheart", "gd-1"), (Op.OpType, screen.guildName.text, Cached<DGuardian>("DGuardian").Id_I));
			// Rewriting the same reply file, so the next poll finds the player out of the guild.
			WriteFile("server/MGuildOperation_20.json", "{\"ResMember\": {\"Id_I\": \"p-1\", \"GuildId\": \"\", \"Mark\": 3}}");
			RunUntil(() => confirms.got.Count > 0);
			// The second update comes at least five seconds into the run.
			Assert.True(Time.time >= 5f);
			// Two posts, the first update and one poll. The cached guild is removed once the
			// player is found out of the guild.
			Assert.Equal((2, "ui.guild.notmember", false), (server.Posts, confirms.got[0]["message"], app.Variables.ContainsKey("DGuild")));
			Confirm(0);
			// Confirming the notice sends the former member home.
			Assert.Equal("Home", switches.got[0]["sceneName"]);
		}

		[Fact]
		public void EmptyStrongholdOpensTheLineupWhoseDefenseNeedsFiveHeroesOrAGuardianChoice()
		{
			// Open reply (file _3), with occupy times and GuildBattleTimes 2, and choose-defense
			// reply (file _8).
			StartServer(("MGuildBattleOperation_3.json", "{\"GuildBattleStrongPoint\": {\"Id_I\": \"sp-3\", \"RefId\": \"gbp-3\", \"Mark\": 2, \"GuildOccupyTime\": {\"g-1\": 125400, \"g-2\": 3000}}, \"ResGuildMember\": {\"Id_I\": \"p-1\", \"GuildBattleTimes\": 2, \"Mark\": 2}}"),
				("MGuildBattleOperation_8.json", "{\"GuildBattleStrongPoint\": {\"Id_I\": \"sp-3\", \"RefId\": \"gbp-3\", \"Mark\": 1, \"PointState\": 0, \"ChangeStateTime\": 5000, \"WinnerId\": \"p-1\"}}"));
			Guild();
			guild.Declaration = "Hold";
			LoadBundles("Global", "GuildCombat");
			// The stronghold this player won, empty again, opens its empty-point screen once.
			GuildResPointController resPoint = new GameObject("gbp-3").AddComponent<GuildResPointController>();
			// A point won by p-1, with a change-state time: the click opens the empty-point screen
			// once.
			resPoint.setData(new DGuildBattleStrongPoint { RefId = "gbp-3", WinnerId = "p-1", ChangeStateTime = 5000 });
			resPoint.onClick();
			RunUntil(() => popUps.got.Count > 0);
			Engine.RunFrames(2);
			Assert.Equal((MGuildBattleOperationConstants.OPEN_RES_POINT, "UIgonghuizhan-dian-kong"), (Sent<MGuildBattleOperation>().OpType, Assert.Single(popUps.got)["uiName"]));
			popUps.got.Clear();
			DGuildBattleStrongPoint point = new DGuildBattleStrongPoint { Id_I = "sp-3", RefId = "gbp-3", Mark = 1, GuildOccupyTime = new Dictionary<string, long>() };
			app.Variables["selectPoint"] = point;
			app.Variables["guildBattlePointList"] = new List<DGuildBattleStrongPoint> { point };
			app.Variables["HeroList"] = new List<DHero>();
			GuildBattleSceneController battle = Prefabs.Make<GuildBattleSceneController>("GuildCombat");
			battle.respointCtrl = new GuildResPointController[0];
			battle.mainUI = Prefabs.Make<UIGuildBattleController>("UIGuildCombat");
			battle.mainUI.guildPointL = new[] { Button<UILabel>(battle.mainUI.gameObject, "own"), Button<UILabel>(battle.mainUI.gameObject, "enemy") };
			battle.mainUI.declarationL = new[] { Button<UILabel>(battle.mainUI.gameObject, "ownWords") };
			battle.mainUI.timeTrans = new Transform[0];
			app.Variables["SceneCtrl"] = battle;
			UIGuildBattleEmptyPointController prefab = Prefabs.Make<UIGuildBattleEmptyPointController>("UIEmptyPoint");
			foreach (string name in new[] { "gwButton", "shsButton", "close" })
				Button<ChooseDefenseDelegate>(prefab.gameObject, name).ctrl = prefab;
			AssetBundle.RegisterAsset("UIEmptyPoint", prefab.gameObject);
			UIGuildBattleEmptyPointController popup = UIManager.pushUI("GuildCombat", "UIEmptyPoint", point).GetComponent<UIGuildBattleEmptyPointController>();
			// First no GuardianList is cached, then an empty one; both give ui.guild.noguardian.
			// With one guardian, the guardian switch screen opens.
			Click(popup, "shsButton");
			app.Variables["GuardianList"] = new List<DGuardian>();
			Click(popup, "shsButton");
			app.Variables["GuardianList"] = new List<DGuardian> { new DGuardian { Id_I = "gd-1" } };
			Click(popup, "shsButton");
			RunUntil(() => popUps.got.Count > 0);
			Assert.Equal(("UIGuardianSwitchCombat", "GuildCombat", point), (popUps.got[0]["uiName"], popUps.got[0]["bundleName"], popUps.got[0]["param"]));
			Click(popup, "close");
			Assert.Null(UIManager.Instance.getCurUI());

			UIManager.pushUI("GuildCombat", "UIEmptyPoint", point);
			// gwButton opens the combat prepare screen for a hero defense.
			Click(UIManager.Instance.getCurUI().transform, "gwButton");
			Assert.StartsWith("UICombatPrepare", UIManager.Instance.getCurUI().name);
			Dictionary<string, string> team = new Dictionary<string, string> { { "1", "h-1" }, { "2", "h-2" }, { "3", "h-3" }, { "4", "h-4" } };
			app.Variables["team"] = team;
			SaveDefenseHeroToGuildPointDelegate save = Button<SaveDefenseHeroToGuildPointDelegate>(UIManager.Instance.getCurUI(), "save");
			// Four heroes: ui.guildbattle.lessthan5hero, and nothing is sent.
			Click(save);
			team["5"] = "h-5";
			// The fifth slot is filled, and the team is sent in slot order.
			Click(save);
			// g-1's 125400 shows as "125" and g-2's 3000 as "3", which matches dividing by 1000
			// and dropping the fraction.
			RunUntil(() => battle.mainUI.guildPointL[0].text == "125");
			Assert.Equal(new object[] { "ui.guild.noguardian", "ui.guild.noguardian", "ui.guildbattle.lessthan5hero" }, Errors());
			MGuildBattleOperation sent = Sent<MGuildBattleOperation>();
			Assert.Equal((MGuildBattleOperationConstants.CHOOSE_DEFENSE_TYPE, 2, "gbp-3", "h-1,h-2,h-3,h-4,h-5"), (sent.OpType, sent.DefenseType, sent.PointRefId, string.Join(",", sent.TeamList)));
			// GuildBattleTimes 2 comes from the open reply's member, and the prepare screen is
			// closed.
			Assert.Equal(("3", "Hold", 2, null), (battle.mainUI.guildPointL[1].text, battle.mainUI.declarationL[0].text, Cached<DGuildMember>("DGuildMember").GuildBattleTimes, UIManager.Instance.getCurUI()));
		}

		[Fact]
		public void SatiationAwardIsClaimedAndShowsTheAwardOfTheGuardiansEvolution()
		{
			// Award reply (file _9): award status 1, the guardian at EvoLevel 2, and prop pr-1.
			StartServer(("MGuardianOperation_9.json", "{\"ResGuildMember\": {\"Id_I\": \"p-1\", \"GuardianAwardStatus\": 1, \"Mark\": 2}, \"ResGuardian\": {\"Id_I\": \"gd-1\", \"EvoLevel\": 2}, \"AwardWrapper\": {\"PropList\": [{\"Id_I\": \"pr-1\", \"PropNum\": 3}]}}"));
			Guild();
			app.Variables["PropList"] = new List<DProp>();
			// Two evolution rows. The one shown is row 2, matching the returned EvoLevel 2.
			Table(new IGuardianEvolution { Id = "1", SatiationAwardList = new[] { "prop-1X1" } }, new IGuardianEvolution { Id = "2", SatiationAwardList = new[] { "prop-1X3" } });
			Click(new GameObject("award").AddComponent<GetSatiationAwardDelegate>());
			RunUntil(() => popUps.got.Count > 0);
			Assert.Equal((MGuardianOperationConstants.GET_GUARDIAN_AWARD, 1, "UICommonHuoDe"), (Sent<MGuardianOperation>().OpType, Cached<DGuildMember>("DGuildMember").GuardianAwardStatus, popUps.got[0]["uiName"]));
			Assert.Equal("pr-1", Assert.Single(Cached<List<DProp>>("PropList")).Id_I);
			// The pop-up lists that row's SatiationAwardList, not the props in the reply.
			Assert.Equal(new[] { "prop-1X3" }, ((Dictionary<string, object>)popUps.got[0]["param"])["collectList"]);
		}
	}
}
