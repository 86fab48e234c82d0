/*
 * Builds, in a constructor run for each test, a home scene with a seeded player, bag, city and
 * VIP, the confirm dialogs, a recorder of COMMON_ERROR refusals and a main screen installed as
 * UIMainController's instance. Tests then drive mail, chat, notices, shops, exchanges, payments,
 * VIP, gift codes and stamina or gold through their delegates. Spec tables live in Config["spec"],
 * one dictionary per row type keyed by Id, filled by Table. Actions are attached with On, each on
 * its own processor, and buttons are pressed by sending OnClick. Checks read the last message of a
 * type through Sent, the cached Variables, labels and the top of the UI stack.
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
	/// Mail, chat and notices (MMail, MChatOperation, MAnnouncementList, MNotice), and the shops,
	/// exchanges, purchases and VIP screens (MShopOperation, MHeroOperation, MVipOperation,
	/// MActivityOperation, MPlayerProfileOperation), each against the game server stand-in with the
	/// test's own data. Payments go to the native billing stand-in, which answers unpaid.
	/// </summary>
	public class MailChatShopTests : GameTestBase
	{
		/// <summary>
		/// Every COMMON_ERROR raised in a test, in order; Refusals reads their messages and tests
		/// also read their params.
		/// </summary>
		private readonly RecordingAction errors;
		/// <summary>
		/// The home root under the app, also stored as HomeRoot; PopUIAction and the billboard
		/// action run on it.
		/// </summary>
		private readonly GameObject home;
		/// <summary>
		/// Installed as UIMainController's instance; its diamond and black diamond labels show the
		/// cached money after replies.
		/// </summary>
		private readonly UIMainController main;

		public MailChatShopTests()
		{
			// The billboard shows once per run and the tutorial is a singleton: fresh ones for each game.
			typeof(ShowBillBoardAction).GetField("hasBillBoardShow", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, false);
			typeof(NewbFSM).GetField("_instance", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, null);
			// xUnit makes a new class instance for each test, so the spec tables start empty and
			// each test fills its own with Table.
			app.Config["spec"] = new Dictionary<string, Dictionary<string, object>>();
			// The banned word the chat stars: damn becomes four stars.
			app.Config["keyword"] = new[] { "damn" };
			// J turns single quotes into double quotes so the JSON fits inside a C# string.
			Strings(J("{'ui.mail.message.bysystem': 'From the system', 'ui.chat.channel1': 'Guild', 'ui.hero.name.hero-1': 'Aria',"
				+ " 'ui.notice.hero_quality.100': '{0} got [{1}]{2}', 'ui.buy.equip.confirm': 'Buy it?', 'ui.equip.confirm': 'Swap it?',"
				+ " 'ui.confirmDlg.confirm.are you sure to buy power': 'Buy stamina?'}"));
			LoadBundles("Global", "Home");
			// CurRes index 1 holds the diamonds, 100 here, and index 2 the black diamonds, as the
			// diamond and heizuan labels show them after replies; bag-1 and city-1 go out with
			// mail and shop requests.
			foreach (var (key, value) in new (string, object)[] { ("DPlayerProfile", new DPlayerProfile { Id_I = "p-1", NickName_K = "Kay", Level_K = 10, CurRes = new List<long> { 1000, 100, 0 }, Mark = 1 }),
				("DBag", new DBag { Id_I = "bag-1", Mark = 1 }), ("DCity", new DCity { Id_I = "city-1", BagId = "bag-1", Mark = 1 }), ("DVip", new DVip { Id_I = "v-1", VipLevel = 2, Mark = 1 }),
				("DKingdom", new DKingdom { KingdomImage = 3 }), ("isFriendHome", false), ("current_scene", "Home"), ("HomeRoot", home = Prefabs.Child(appObject, "Home")) })
				app.Variables[key] = value;
			home.AddComponent<HomeController>();
			// Delegates that raise Game.PopUI open their screens through this PopUIAction on the
			// home root.
			On<PopUIAction>(home, "Game.PopUI");
			// Both confirm prefabs are registered, so PopConfirmDlgAction can push either.
			foreach (string name in new[] { "CommonConfirm", "CommonConfirm-2" })
			{
				GameObject dialog = Prefabs.Make(name);
				dialog.AddComponent<ConfirmDialogue>().textLabel = Prefabs.Child(dialog, "Text").AddComponent<UILabel>();
				AssetBundle.RegisterAsset(name, dialog);
			}
			OnApplication<PopConfirmDlgAction>(UIManager.POP_CONFIRM_DLG);
			errors = OnApplication<RecordingAction>(FrameworkEventType.COMMON_ERROR);
			// The main screen, kept from its own Start and init: the tests read its money labels.
			Table(new IPlayer { Id = "10", Power = 60, Exp1 = 100 }, new IPlayer { Id = "9", Exp2 = 0 }, new IConstant { Id = "constant-20", Value = 100000 }, new IConstant { Id = "constant-37", Value = 5 });
			main = Prefabs.Make<UIMainController>("MainUI");
			// The power labels and bar the main screen's power display writes to.
			foreach (string label in new[] { "zuida", "xianyou" })
				Prefabs.Child(main.powerRoot.gameObject, label).AddComponent<UILabel>();
			Prefabs.Child(main.powerRoot.gameObject, "Progress Bar").AddComponent<UISlider>();
			typeof(UIMainController).GetField("constInfo", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(main, Spec<IConstant>("constant-20"));
			// UIMainController.Instance then returns this main screen.
			typeof(UIMainController).GetField("_instance", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, main);
			home.GetComponent<HomeController>().mainUIObject = main.gameObject;
		}

		private Dictionary<string, Dictionary<string, object>> Specs => (Dictionary<string, Dictionary<string, object>>)app.Config["spec"];

		/// <summary>Puts the rows in Config["spec"], one table per row type, under its short type name.</summary>
		private void Table(params object[] rows)
		{
			// Groups rows by runtime type and keys each by its Id property; a table is replaced,
			// not merged, so a later Table call of a type drops its earlier rows, and duplicate
			// ids in one call make ToDictionary throw.
			foreach (IGrouping<System.Type, object> table in rows.GroupBy(row => row.GetType()))
				Specs[table.Key.Name] = table.ToDictionary(row => (string)table.Key.GetProperty("Id").GetValue(row));
		}

		/// <summary>
		/// An empty table for screens that look up a type none of the test's rows fill.
		/// </summary>
		private void Table<T>() => Specs[typeof(T).Name] = new Dictionary<string, object>();

		private static T Spec<T>(string id) => FennoDex.Application.FennoDexApplication.getSpecItem<T>(id);
		private static string J(string json) => json.Replace('\'', '"');
		/// <summary>
		/// The last message of the type, or null: a test that sends a type more than once checks
		/// the latest.
		/// </summary>
		private T Sent<T>() where T : class => server.Received.OfType<T>().LastOrDefault();
		private static GameObject TopUI() => UIManager.Instance.getCurUI();
		private DPlayerProfile Profile => (DPlayerProfile)app.Variables["DPlayerProfile"];
		private List<TItem> Cached<TItem>(string key) => (List<TItem>)app.Variables[key];
		/// <summary>
		/// The messages of the recorded refusals, in the order raised.
		/// </summary>
		private object[] Refusals() => errors.got.Select(e => e["message"]).ToArray();
		private static void Click(GameObject button) => button.SendMessage("OnClick");

		/// <summary>A button on parent carrying the delegate, as the screens' prefabs have them.</summary>
		private static T Button<T>(GameObject parent, string name) where T : Component => Prefabs.Child(parent, name).AddComponent<T>();

		/// <summary>Puts the action on a processor of target, fired by fireKey, as a scene's root or a screen carries it.</summary>
		private static T On<T>(GameObject target, string fireKey) where T : AbstractAction
		{
			// The action gets its own GameObject named after its fire key and is set to repeat.
			T action = new GameObject(fireKey).AddComponent<T>();
			(action.fireKey, action.actionType) = (fireKey, ActionType.AT_REPEAT);
			// Each call adds another ActionProcessor with a one-action list, so several actions
			// can listen on one object.
			target.AddComponent<ActionProcessor>().actionList = new ActionCollection { Param = { new ActionCollectionItem { Action = action } } };
			return action;
		}

		// Mail.

		private MailBoxController mailbox;

		/// <summary>The city's mailbox; the Home bundle's mail box (two grids, a row with its open button) and popup (accept, refuse).</summary>
		private void ShipMail()
		{
			// The city's mailbox with its mark child, which the mail test checks after the box
			// closes.
			mailbox = Prefabs.Child(home, "MailBox").AddComponent<MailBoxController>();
			mailbox.mark = Prefabs.Child(mailbox.gameObject, "mark");
			UIMailBoxController box = Prefabs.Make<UIMailBoxController>("UIMail");
			// Each grid gets a UIGrid for the rows placed on it.
			box.gridTrans1.gameObject.AddComponent<UIGrid>();
			box.gridTrans2.gameObject.AddComponent<UIGrid>();
			Button<GainAllMailResDelegate>(box.gameObject, "gainAll").uiRootCtrl = box;
			Button<UpdateMailDelegate>(box.gameObject, "refresh").uiRootCtrl = box;
			// The row prefab's open button carries OpenMailDelegate bound to that row; the box
			// builds one row per mail from it.
			UIMailItemController row = Prefabs.Make<UIMailItemController>("MailItem");
			row.open.AddComponent<OpenMailDelegate>().uiRootCtrl = row;
			box.mailItem = row.gameObject;
			AssetBundle.RegisterAsset("UIMail", box.gameObject);
			UIMailPopupController popup = Prefabs.Make<UIMailPopupController>("UIMailPopup-1");
			// The popup's type children, friend then system.
			popup.type = new[] { Prefabs.Child(popup.gameObject, "friend"), Prefabs.Child(popup.gameObject, "system") };
			Button<MailAcceptDelegate>(popup.gameObject, "accept").uiRootCtrl = popup;
			Button<MailRefuseDelegate>(popup.gameObject, "refuse").uiRootCtrl = popup;
			// Registered under the names the mailbox and the rows push.
			AssetBundle.RegisterAsset("UIMailPopup-1", popup.gameObject);
		}

		/// <summary>
		/// One mail in single-quoted JSON for J; owner and content derive from the id, so m-1 has
		/// OwnerId owner-m-1 and content mail.m-1, and the bool is lowercased to JSON true or
		/// false.
		/// </summary>
		private static string Mail(string id, int type, bool read, string time) =>
			$"{{'Id_I': '{id}', 'Type': {type}, 'HaveRead': {read.ToString().ToLower()}, 'Time': '{time}', 'NickName_K': 'ui.mail.sender', 'OwnerId_K': 'owner-{id}', 'MailContent': 'mail.{id}'}}";

		/// <summary>Taps the city's mailbox and gives the mail screen once the server's list shows on it.</summary>
		private UIMailBoxController OpenBox()
		{
			// Tapping the mailbox requests the list; the screen is taken once it is on top and
			// active.
			mailbox.onClick();
			RunUntil(() => TopUI() != null && TopUI().activeSelf);
			return TopUI().GetComponent<UIMailBoxController>();
		}

		/// <summary>
		/// Mail ids in a grid, space-separated in child order; an empty grid gives an empty string.
		/// </summary>
		private static string Rows(Transform grid) => string.Join(" ", grid.GetComponentsInChildren<UIMailItemController>().Select(r => r.mailData.Id_I));

		[Fact]
		public void MailOpenedFromTheCityIsMarkedReadAndAcceptingItTakesItsAwardsAndDropsItFromTheBox()
		{
			// Replies for listing the mail, changing a mail's state and gaining its resources:
			// five gems and a profile whose diamonds become 150.
			StartServer(("MMail_1.json", J("{'MailList': [" + Mail("m-1", 2, false, "2016-01-02 10:00:00") + ", " + Mail("m-2", 1, true, "2016-01-01 09:00:00") + "]}")),
				("MMail_3.json", "{}"),
				("MMail_4.json", J("{'Award': [{'GemList': [{'Id_I': 'g-1', 'RefId': 'gem-1', 'GemNum': 5, 'Mark': 1}], 'PlayerProfile': {'Id_I': 'p-1', 'Level_K': 10, 'CurRes': [1000, 150, 0], 'Mark': 2}}]}")));
			ShipMail();
			UIMailBoxController box = OpenBox();
			Assert.Equal((MMailConstants.GET_MAIL_LIST, "p-1"), (Sent<MMail>().OpType, Sent<MMail>().PlayerId));
			// System mail goes to the second grid and lights its red point; the rest to the first.
			Assert.Equal(("m-1", "m-2", true), (Rows(box.gridTrans2), Rows(box.gridTrans1), box.redPoint.activeSelf));
			Click(box.gridTrans2.GetChild(0).GetComponent<UIMailItemController>().open);
			RunUntil(() => TopUI().name == "UIMailPopup-1");
			// Opening the mail sends CHANGE_MAIL_STATE for it.
			Assert.Equal((MMailConstants.CHANGE_MAIL_STATE, "m-1"), (Sent<MMail>().OpType, Sent<MMail>().MailId));
			UIMailPopupController popup = TopUI().GetComponent<UIMailPopupController>();
			// The sender shows the mail's NickName_K as given, and the title is the localized
			// system string for system mail.
			Assert.Equal(("ui.mail.sender", "From the system", "mail.m-1"), (popup.senderName.text, popup.mailTitle.text, popup.mailContent.text));
			Click(popup.transform.Find("accept").gameObject);
			RunUntil(() => TopUI() == box.gameObject);
			// Accepting sends GAIN_MAIL_RES with the player, mail and bag; the reply's gems are
			// cached and the profile's diamonds set from it.
			Assert.Equal((MMailConstants.GAIN_MAIL_RES, "p-1", "m-1", "bag-1"), (Sent<MMail>().OpType, Sent<MMail>().PlayerId, Sent<MMail>().MailId, Sent<MMail>().BagId));
			Assert.Equal((5, 150L), (Cached<DGem>("GemList").Single().GemNum, Profile.CurRes[1]));
			// The mail leaves the system grid, whose empty label then shows, and the red point
			// goes off.
			Assert.Equal(("", "m-2", true, false), (Rows(box.gridTrans2), Rows(box.gridTrans1), box.emptyLabel2.activeSelf, box.redPoint.activeSelf));
			// Closing the box leaves the city's mark off: what is left has been read.
			mailbox.mark.SetActive(true);
			// popUI(1, true) closes the box.
			UIManager.Instance.popUI(1, true);
			Assert.False(mailbox.mark.activeSelf);
		}

		[Theory]
		[InlineData(0, 4, "p-1")]
		[InlineData(1, 7, "owner-m-1")]
		[InlineData(2, 4, "p-1")]
		[InlineData(3, 8, "owner-m-1")]
		public void AcceptSendsTheOperationOfTheMailsTypeAndOnlyAFriendRequestCanBeRefused(int type, int op, string player)
		{
			// One unread mail of the tested type.
			StartServer(("MMail_1.json", J("{'MailList': [" + Mail("m-1", type, false, "2016-01-02 10:00:00") + "]}")));
			ShipMail();
			UIMailBoxController box = OpenBox();
			// The popup is pushed with its mail and box directly, without the open button.
			UIMailPopupController popup = UIManager.pushUI("Home", "UIMailPopup-1", new Dictionary<string, object> { { "mailData", box.mailList[0] }, { "mailBox", box } }).GetComponent<UIMailPopupController>();
			Click(popup.transform.Find("refuse").gameObject);
			// Only type 1, the friend request, can be refused: DELETE_MAIL goes out with no player
			// id and the mail leaves the list.
			if (type == 1)
			{
				RunUntil(() => TopUI() == box.gameObject);
				Assert.Equal((MMailConstants.DELETE_MAIL, "m-1", null), (Sent<MMail>().OpType, Sent<MMail>().MailId, Sent<MMail>().PlayerId));
				Assert.Empty(box.mailList);
				return;
			}
			// For the other types refusing does nothing: after ten frames the list request is
			// still the only post.
			Engine.RunFrames(10);
			Assert.Equal(1, server.Posts);
			Click(popup.transform.Find("accept").gameObject);
			RunUntil(() => TopUI() == box.gameObject);
			// Accept then sends the operation for the type: op 4 with the player's own id for
			// types 0 and 2, op 8 with the mail owner's id for type 3.
			Assert.Equal((op, player, "m-1"), (Sent<MMail>().OpType, Sent<MMail>().PlayerId, Sent<MMail>().MailId));
		}

		[Fact]
		public void GainAllAndRefreshShowTheServersListUnreadFirstThenOldestFirst()
		{
			// m-1 is read; m-2 and m-3 are unread, dated 3 and 2 January.
			StartServer(("MMail_1.json", J("{'MailList': [" + Mail("m-1", 1, true, "2016-01-01 09:00:00") + ", " + Mail("m-2", 1, false, "2016-01-03 09:00:00") + ", "
					+ Mail("m-3", 0, false, "2016-01-02 09:00:00") + "]}")),
				("MMail_5.json", J("{'MailList': [" + Mail("m-4", 2, true, "2016-01-01 09:00:00") + "], 'Award': [{'PropList': [{'Id_I': 'pr-1', 'RefId': 'prop-1', 'PropNum': 2, 'Mark': 1}]}]}")));
			ShipMail();
			UIMailBoxController box = OpenBox();
			// Unread first, the older m-3 before m-2, then the read m-1.
			Assert.Equal("m-3 m-2 m-1", Rows(box.gridTrans1));
			// Gain all sends GAIN_All_RES with the bag and replaces the list with the reply's
			// single system mail m-4; its award prop is cached.
			Click(box.transform.Find("gainAll").gameObject);
			RunUntil(() => Rows(box.gridTrans2) == "m-4");
			Assert.Equal((MMailConstants.GAIN_All_RES, "bag-1"), (Sent<MMail>().OpType, Sent<MMail>().BagId));
			// The first grid is now empty and shows its label.
			Assert.Equal((2, true, true), (Cached<DProp>("PropList").Single().PropNum, box.emptyLabel1.activeSelf, box.redPoint.activeSelf));
			// Refresh gets the first list again; three posts in all, and the waiting mask is down
			// after the last reply.
			Click(box.transform.Find("refresh").gameObject);
			RunUntil(() => Rows(box.gridTrans1) == "m-3 m-2 m-1");
			Assert.Equal((3, MMailConstants.GET_MAIL_LIST, false), (server.Posts, Sent<MMail>().OpType, UIManager.waiting.gameObject.activeSelf));
		}

		// Chat.

		private UIChatController chat;
		private UIInput line;

		/// <summary>The main screen's chat panel: its tables, row prefab, line, buttons, slide, toggles and the pause and polling actions.</summary>
		private void ShipChat(string guildId)
		{
			// The chat reads the player's guild from DGuildMember; an empty GuildId means no
			// guild.
			app.Variables["DGuildMember"] = new DGuildMember { GuildId = guildId };
			chat = Prefabs.Child(UIManager.Instance.uiMainAttach.gameObject, "UIChat").AddComponent<UIChatController>();
			// Two tables, world and guild, that the message rows are placed on.
			chat.tableTrans = Button<UITable>(chat.gameObject, "world").transform;
			chat.guildtableTrans = Button<UITable>(chat.gameObject, "guild").transform;
			UITalkChatItemController row = Prefabs.Make<UITalkChatItemController>("TalkChatItem");
			// Two VIP sprites, one per digit of the sender's VIP level, as the guild test shows.
			row.vipLv = new[] { Button<UISprite>(row.gameObject, "vip1"), Button<UISprite>(row.gameObject, "vip2") };
			Button<ShowChatInfoDelegate>(row.gameObject, "head").uiRootCtrl = row;
			chat.talkChatItem = row.gameObject;
			UILabel text = Button<UILabel>(chat.gameObject, "line");
			(line = text.gameObject.AddComponent<UIInput>()).label = text;
			SendChatDelegate send = Button<SendChatDelegate>(chat.gameObject, "send");
			(send.chatToWorld, send.input, send.talkChatItem) = (text, line, row.gameObject);
			TweenPosition slide = Button<TweenPosition>(chat.gameObject, "panel");
			(slide.to, slide.duration, slide.enabled) = (new Vector3(300, 0, 0), 0.2f, false);
			Transform open = Button<OpenAndCloseChatDelegate>(chat.gameObject, "zhangkai").transform, close = Button<OpenAndCloseChatDelegate>(chat.gameObject, "shouru").transform;
			foreach (OpenAndCloseChatDelegate button in chat.GetComponentsInChildren<OpenAndCloseChatDelegate>())
				(button.TweenObj, button.zhangkaiTrans, button.shouruTrans) = (slide.gameObject, open, close);
			// The close button starts hidden, with the panel closed.
			close.gameObject.SetActive(false);
			UIToggle[] toggles = { Button<UIToggle>(chat.gameObject, "Toggle1-1"), Button<UIToggle>(chat.gameObject, "Toggle1-2") };
			foreach (UIToggle toggle in toggles)
				toggle.gameObject.AddComponent<ChatChannelDelegate>().toggle = toggles;
			// The pause between world messages and the polling for new ones run as actions on the
			// chat object.
			On<JudgeSendWorldTimeAction>(chat.gameObject, UIChatController.JUDGE_SEND_TIME_EVENT);
			On<UpdateChatListAction>(chat.gameObject, "Game.UpdateChat");
		}

		/// <summary>
		/// One message in single-quoted JSON; Talk("c-1", "p-2", 10) gives N-p-2 saying say-c-1 at
		/// time 10, at VIP 3 unless given.
		/// </summary>
		private static string Talk(string id, string sender, long time, int vip = 3) =>
			$"{{'Id_I': '{id}', 'SenderId': '{sender}', 'SenderName': 'N-{sender}', 'SenderLv': 7, 'SenderVipLv': {vip}, 'ChatContent': 'say-{id}', 'Type': 1, 'ChatCreateTime': {time}}}";

		/// <summary>
		/// Message ids in a table, in child order.
		/// </summary>
		private static string Shown(Transform table) => string.Join(" ", table.GetComponentsInChildren<UITalkChatItemController>().Select(r => r.chatData.Id_I));

		/// <summary>
		/// Types the text into the line and presses send.
		/// </summary>
		private void Send(string text) { line.value = text; Click(chat.transform.Find("send").gameObject); }

		[Fact]
		public void ChatOpenedOnTheGuildChannelSendsTheLineAndShowsTheRepliedMessagesWhoseSenderOpensOnTap()
		{
			// The guild list holds the player's own c-2 at time 20 and p-2's c-1 at time 10 with
			// VIP 12; a tap on p-2 gets their friend data.
			StartServer(("MChatOperation_2.json", J("{'ResChatGuildList': [" + Talk("c-2", "p-1", 20) + ", " + Talk("c-1", "p-2", 10, 12) + "]}")),
				("MChatOperation_4.json", J("{'ResFriend': {'Id_I': 'p-2', 'Mark': 1}}")));
			ShipChat("guild-1");
			RecordingAction pops = OnApplication<RecordingAction>("Game.PopUI");
			Click(chat.transform.Find("zhangkai").gameObject);
			// Frames for the slide to finish.
			Engine.RunFrames(15);
			Assert.Equal((new Vector3(300, 0, 0), true, false), (chat.transform.Find("panel").localPosition, chat.transform.Find("shouru").gameObject.activeSelf, chat.transform.Find("zhangkai").gameObject.activeSelf));
			// The guild toggle switches the channel, as the player has a guild.
			Click(chat.transform.Find("Toggle1-2").gameObject);
			Assert.Equal("guild", chat.curChannel);
			// Spaces go, a keyword is starred, and the line empties at once.
			Send("hi there damn");
			Assert.Equal("", line.value);
			RunUntil(() => chat.guildChatList.Count == 2);
			// Sent as SEND_GUILD_CHAT with the cleaned content and KingHead from the kingdom
			// image, 3; rows sort by time, c-1 at 10 before c-2 at 20.
			Assert.Equal((MChatOperationConstants.SEND_GUILD_CHAT, "hithere****", "3", "c-1 c-2"), (Sent<MChatOperation>().OpType, Sent<MChatOperation>().ChatContent, Sent<MChatOperation>().KingHead, Shown(chat.guildtableTrans)));
			UITalkChatItemController other = chat.guildObjList[0].GetComponent<UITalkChatItemController>(), own = chat.guildObjList[1].GetComponent<UITalkChatItemController>();
			// Another sender's name is white and the channel tag green; VIP 12 shows the digit
			// sprites vipshuzi-1 and vipshuzi-2.
			Assert.Equal(("[ffffff]N-p-2", "[00c552]say-c-1", "[00ff6c][Guild]", "vipshuzi-1", "vipshuzi-2"), (other.nameLabel.text, other.contentLabel.text, other.channel.text, other.vipLv[0].spriteName, other.vipLv[1].spriteName));
			// The player's own name has its own colour, and VIP 3 needs only the first sprite.
			Assert.Equal(("[38f7e3]N-p-1", false), (own.nameLabel.text, own.vipLv[1].gameObject.activeSelf));
			// Tapping the head asks for the sender's info; the reply pops UIFriendMessage with the
			// friend and type chat.
			Click(other.transform.Find("head").gameObject);
			RunUntil(() => pops.got.Count == 1);
			Assert.Equal((MChatOperationConstants.GET_CHATINFO, "p-2"), (Sent<MChatOperation>().OpType, Sent<MChatOperation>().ReceiverId));
			Dictionary<string, object> param = (Dictionary<string, object>)pops.got[0]["param"];
			Assert.Equal(("UIFriendMessage", "p-2", "chat"), (pops.got[0]["uiName"], ((DFriend)param["friend"]).Id_I, param["type"]));
		}

		[Fact]
		public void ChatOpensFromItsLevelTheGuildChannelNeedsAGuildAnEmptyLineIsNotSentAndASendWaitsOutThePause()
		{
			StartServer(("MChatOperation_1.json", "{}"));
			ShipChat("");
			// A level the chat refuses; the refusal's first param is 5.
			Profile.Level_K = 4;
			Click(chat.transform.Find("zhangkai").gameObject);
			Engine.RunFrames(15);
			// The panel stays closed.
			Assert.True(chat.transform.Find("zhangkai").gameObject.activeSelf && chat.transform.Find("panel").localPosition == Vector3.zero);
			UIToggle[] toggles = chat.transform.Find("Toggle1-2").GetComponent<ChatChannelDelegate>().toggle;
			// Turning the guild toggle on without a guild is refused, and the world toggle is put
			// back on.
			toggles[1].value = true;
			Click(toggles[1].gameObject);
			Assert.Equal(("world", true, false, 5), (chat.curChannel, toggles[0].value, toggles[1].value, ((object[])errors.got[0]["param"])[0]));
			Assert.Equal(new object[] { "ui.talk.level", "ui.guild.notalk" }, Refusals());
			errors.got.Clear();
			// Blank text, and text in a gray label, both count as empty: two ui.word.isnull
			// refusals and no post.
			Send("   ");
			line.label.color = Color.gray;
			Send("hello");
			line.label.color = Color.white;
			Engine.RunFrames(5);
			Assert.Equal((2, 0), (Refusals().Count(r => (string)r == "ui.word.isnull"), server.Posts));
			// The first hello goes; again, sent right after it, falls in the pause and is never
			// sent, even a hundred frames on.
			Send("hello");
			Send("again");
			RunUntil(() => server.Posts == 1);
			Engine.RunFrames(100);
			Assert.Equal((1, MChatOperationConstants.SEND_WORLD_CHAT), (server.Posts, Sent<MChatOperation>().OpType));
			// Five seconds on, the pause is over.
			Engine.RunFrames(200);
			// After the pause the next line goes out.
			Send("again");
			RunUntil(() => server.Posts == 2);
			Assert.Equal("again", Sent<MChatOperation>().ChatContent);
		}

		[Fact]
		public void PollingEveryFiveSecondsAddsTheNewMessagesAndKeepsOnlyAsManyAsTheServerSends()
		{
			StartServer(("MChatOperation_3.json", J("{'ResChatWorldList': [" + Talk("c-3", "p-2", 30) + ", " + Talk("c-2", "p-2", 20) + "], 'ResChatGuildList': []}")));
			ShipChat("");
			// Two messages already shown, c-1 and c-2.
			chat.add(new List<DChat> { new DChat { Id_I = "c-1", SenderId = "p-2", ChatCreateTime = 10 }, new DChat { Id_I = "c-2", SenderId = "p-2", ChatCreateTime = 20 } },
				chat.chatList, chat.ObjList, chat.tableTrans, 0);
			// Polls at once with delay 0.
			EventManager.Instance.pushEvent(new GameEvent("Game.UpdateChat") { Param = { { "delay", "0" } } }, chat.gameObject);
			// The reply adds c-3, keeps c-2 without doubling it and drops c-1, leaving as many as
			// the server sent, two.
			RunUntil(() => chat.chatList.Count == 2 && chat.chatList[1].Id_I == "c-3");
			Engine.RunFrames(2);
			Assert.Equal(("c-2 c-3", MChatOperationConstants.UPDATE_CHAT), (Shown(chat.tableTrans), Sent<MChatOperation>().OpType));
			Assert.Equal(1, server.Posts);
			// The next poll comes within 300 frames and changes nothing, as the reply is the same.
			RunUntil(() => server.Posts == 2, 300);
			Assert.Equal("c-2 c-3", Shown(chat.tableTrans));
		}

		// The billboard and the notice bar.

		[Fact]
		public void BillboardAsksForTheAnnouncementsOnceAndShowsTheServersAndTheTablesByPriority()
		{
			// Two server announcements with priorities 1 and 9, and one table row.
			StartServer(("MAnnouncementList.json", J("{'AnnouncementList': [{'Id_I': 'a-1', 'Title': 'Low', 'Priority': 1}, {'Id_I': 'a-2', 'Title': 'High', 'Priority': 9}]}")));
			Table(new IAnnouncement { Id = "a-3", Title = "Table", FirstInit = 5 });
			AssetBundle.RegisterAsset("UIBillBoard", Prefabs.Make<UIBillBoardController>("UIBillBoard").gameObject);
			AssetBundle.RegisterAsset("BillItem-1", Prefabs.Make<UIBillItemController>("BillItem-1").gameObject);
			// The billboard action on the home root, with the city controller in the event.
			On<ShowBillBoardAction>(home, "Game.ShowBillBoard");
			EventManager.Instance.pushEvent(new GameEvent("Game.ShowBillBoard") { Param = { { "cityCtrl", home.GetComponent<HomeController>() } } }, home);
			RunUntil(() => TopUI() != null);
			// Once a run: a second entry into the city asks nothing.
			EventManager.Instance.pushEvent(new GameEvent("Game.ShowBillBoard") { Param = { { "cityCtrl", home.GetComponent<HomeController>() } } }, home);
			Engine.RunFrames(30);
			// One post only, for the first entry, and the billboard stays on top.
			Assert.Equal((1, "UIBillBoard"), (server.Posts, TopUI().name));
			// Server announcements by Priority, 9 before 1, then the table's row.
			Assert.Equal(new[] { "High", "Low", "Table" }, TopUI().GetComponent<UIBillBoardController>().billAnchor.GetComponentsInChildren<UIBillItemController>().Select(b => b.title.text));
			Assert.False(UIManager.waiting.gameObject.activeSelf);
		}

		[Fact]
		public void NoticeBarPlaysTheNoticesOldestFirstThenHidesAndAsksAgainEveryFiveSeconds()
		{
			// n-2, a hero notice at time 2, comes before n-1, a plain notice at time 1, in the
			// reply.
			StartServer(("MNotice.json", J("{'ResNoticeList': [{'Id_I': 'n-2', 'Type': 100, 'Content': 'hero-1', 'PlayerNickName': 'Bo', 'TimeStamp': 2},"
				+ " {'Id_I': 'n-1', 'Type': 0, 'Content': 'Maintenance at noon', 'TimeStamp': 1}]}")));
			// The hero whose quality the notice text colours by.
			Table(new IHero { Id = "hero-1", Quality = 3 });
			AssetBundle.RegisterAsset("TimingCallBackAction", Prefabs.Make("TimingCallBackAction").AddComponent<TimingCallBackAction>().gameObject);
			Prefabs.Child(appObject, "Actions");
			UINoticeController notice = Prefabs.Child(UIManager.Instance.gameObject, "UINotice").AddComponent<UINoticeController>();
			notice.noticeObj = Prefabs.Child(notice.gameObject, "notice");
			(notice.noticeText, notice.tween) = (Button<UILabel>(notice.noticeObj, "text"), Button<TweenPosition>(notice.noticeObj, "scroll"));
			notice.tween.enabled = false;
			// The end of each scroll reaches the controller through onFinish.
			notice.tween.onFinished.Add(new EventDelegate(notice.onFinish));
			// One frame lets the new components start before the notices are asked for.
			Engine.RunFrames(1);
			notice.StartNotice();
			RunUntil(() => notice.noticeObj.activeSelf);
			// n-1, the older, plays first, its content as given.
			Assert.Equal("Maintenance at noon", notice.noticeText.text);
			RunUntil(() => notice.noticeText.text != "Maintenance at noon");
			// The hero notice fills ui.notice.hero_quality.100 with Bo, FF8000 as asserted for a
			// quality 3 hero, and the localized name Aria.
			Assert.Equal("Bo got [FF8000]Aria", notice.noticeText.text);
			// The bar hides after the last notice, with one request made.
			RunUntil(() => !notice.noticeObj.activeSelf, 100);
			Assert.Equal(1, server.Posts);
			// Five seconds after the answer it asks again; only the queue is checked for repeats, so
			// notices sent again after they played are played again.
			RunUntil(() => notice.noticeObj.activeSelf, 300);
			Assert.Equal((2, "Maintenance at noon"), (server.Posts, notice.noticeText.text));
		}

		// Buying from the shops.

		private static void Set(object target, string property, object value) => target.GetType().GetProperty(property).SetValue(target, value);

		/// <summary>
		/// The confirm dialog on top of the UI stack.
		/// </summary>
		private ConfirmDialogue Dialog() => TopUI().GetComponent<ConfirmDialogue>();

		[Fact]
		public void ShopItemOpensItsDetailAndBuyingItAfterConfirmingStoresTheAwardAndTheDiamondsLeft()
		{
			// The buy reply: diamonds become 40 and equip eq-1 is awarded.
			StartServer(("MShopOperation_1.json", J("{'ResPlayerProfile': {'Id_I': 'p-1', 'Level_K': 10, 'CurRes': [1000, 40, 0], 'Mark': 2},"
				+ " 'Award': {'EquipList': [{'Id_I': 'eq-1', 'RefId': 'equip-1', 'Mark': 1}]}}")));
			// The equip costs 60 at index 1 of its price, against the profile's 100 diamonds.
			Table(new IEquip { Id = "equip-1", EquipPrice = new[] { 0, 60 } });
			(app.Variables["EquipList"], app.Variables["shopType"]) = (new List<DEquip>(), "normal");
			RecordingAction pops = OnApplication<RecordingAction>("Game.PopUI");
			UIShopItemController cell = new GameObject("cell").AddComponent<UIShopItemController>();
			(cell.refId, cell.ItemNum) = ("equip-1", new GameObject("num").AddComponent<UILabel>());
			// shopItemId is the id the purchase sends, not the equipment's refId.
			Set(cell, "shopItemId", "ps-3");
			Button<OpenShopEquipDetailDelegate>(cell.gameObject, "open").shopCtrl = cell;
			Click(cell.transform.Find("open").gameObject);
			Engine.RunFrames(1);
			// The open button stores the shop item and pops the equip detail in buy mode.
			Assert.Equal(("ps-3", "UIKingDetailInfo-1", "buy"), (app.Variables["selectShopItem"], pops.got[0]["uiName"], ((Dictionary<string, object>)pops.got[0]["param"])["openType"]));
			// The detail's buy button asks first.
			UIManager.Instance.pushUI("Global", "UIKingDetailInfo-1");
			Click(Button<BuyShopEquipDelegate>(TopUI(), "buy").gameObject);
			// The buy button only shows the confirm dialog; nothing is posted before confirming.
			Assert.Equal(("Buy it?", 0), (Dialog().textLabel.text, server.Posts));
			Dialog().onConfirm();
			RunUntil(() => main.diamondLabel.text == "40");
			MShopOperation sent = Sent<MShopOperation>();
			// BUY_EQUIP goes with the city, the shop item id as EquipId, and the shop type.
			Assert.Equal((MShopOperationConstants.BUY_EQUIP, "city-1", "ps-3", "normal"), (sent.OpType, sent.CityId, sent.EquipId, sent.ShopType));
			Assert.Equal(("eq-1", 40L), (Cached<DEquip>("EquipList").Single().Id_I, Profile.CurRes[1]));
			// The detail is closed after the purchase.
			Assert.Null(TopUI());
		}

		[Theory]
		[InlineData(false, 59, "Game.BuyField")]
		[InlineData(false, 60, "Game.BuyEquip")]
		[InlineData(true, 29, "Game.BuyField")]
		[InlineData(true, 30, "Game.BuyEquip")]
		public void EquipmentAndGemsOfferTheDiamondShopWhenShortAndOtherwiseGoToTheirBuyAction(bool gem, long diamonds, string raised)
		{
			// Either one short of the price or just equal to it: 59 and 60 against the equip's 60,
			// 29 and 30 against the gem's 30.
			Profile.CurRes[1] = diamonds;
			GameObject detail = new GameObject("detail");
			// Two processors on the detail record which action the button raises.
			RecordingAction field = On<RecordingAction>(detail, "Game.BuyField"), buy = On<RecordingAction>(detail, "Game.BuyEquip");
			if (gem)
			{
				detail.AddComponent<UIGemDetailController>().gemSpec = new IGem { Id = "gem-1", SalePrice = new[] { 0, 30 } };
				// The gem detail's buy button sits on the detail, the equip detail's inside a
				// buttons child.
				Button<BuyShopAwardDelegate>(detail, "buy").uiRoot = detail;
			}
			else
			{
				detail.AddComponent<UIShopEquipDetailController>().equipInfo = new IEquip { Id = "equip-1", EquipPrice = new[] { 0, 60 } };
				Button<BuyEquipDelegate>(Prefabs.Child(detail, "buttons"), "buy").uiRoot = detail;
			}
			// The one delegate under the detail is its buy button.
			Click(detail.GetComponentInChildren<FennoDex.Delegate.UIDelegate>().gameObject);
			Engine.RunFrames(1);
			// Too few diamonds raises Game.BuyField, enough raises Game.BuyEquip, never both.
			Assert.Equal((raised == "Game.BuyField" ? 1 : 0, raised == "Game.BuyEquip" ? 1 : 0), (field.got.Count, buy.got.Count));
			// The buy event names the gem by awardId and the equip by its spec.
			if (buy.got.Count == 1)
				Assert.Equal(gem ? "gem-1" : "equip-1", gem ? buy.got[0]["awardId"] : ((IEquip)buy.got[0]["equip"]).Id);
		}

		[Fact]
		public void GuildDiamondShopOpensFromItsVipLevelAndTheSmeltScreenOpensTheHeroSoulShop()
		{
			// Guild row 1 sets the guild diamond shop at VIP 3.
			Table(new IGuild { Id = "1", DiamondShopLimit = 3 }, new IEquip { Id = "equip-1" });
			RecordingAction pops = OnApplication<RecordingAction>("Game.PopUI");
			UIShopItemController cell = new GameObject("cell").AddComponent<UIShopItemController>();
			(cell.refId, cell.isChip) = ("equip-1", true);
			Set(cell, "shopType", "guildDiamond");
			Button<OpenShopEquipDetailDelegate>(cell.gameObject, "open").shopCtrl = cell;
			// At VIP 2 the open is refused with the needed level, 3, as param; raised to 3, the
			// next open pops the equip detail.
			Click(cell.transform.Find("open").gameObject);
			((DVip)app.Variables["DVip"]).VipLevel = 3;
			Click(cell.transform.Find("open").gameObject);
			OpenShopFromSmeltDelegate smelt = Button<OpenShopFromSmeltDelegate>(new GameObject("smelt"), "shop");
			smelt.rootCtrl = new GameObject("UIRebrithHero").AddComponent<UIRebrithHeroController>();
			Click(smelt.gameObject);
			Engine.RunFrames(1);
			Assert.Equal(("ui.guild.diamondshopvip", 3), (Assert.Single(Refusals()), ((object[])errors.got[0]["param"])[0]));
			// Only two pops: the refused open popped nothing.
			Assert.Equal(new[] { "UIBackpackDetail-equip", "UIShop-2" }, pops.got.Select(p => (string)p["uiName"]));
			// The smelt screen opens UIShop-2 with heroSoul as its param.
			Assert.Equal("heroSoul", pops.got[1]["param"]);
		}

		// Exchanges.

		[Theory]
		[InlineData(false)]
		[InlineData(true)]
		public void EquipmentSwappedOntoAHeroAfterConfirmingReplacesTheCachedEquipAndReopensTheHeroFromTheBackpack(bool fromHeroInfo)
		{
			// The exchange reply: the hero, the bag at Mark 2 and the new equip eq-2.
			StartServer(("MHeroOperation_" + MHeroOperationConstants.EXCHANGE_EQUIP + ".json", J("{'ResHero': {'Id_I': 'h-1', 'RefId': 'hero-1', 'Level': 4, 'Mark': 2},"
				+ " 'ResBag': {'Id_I': 'bag-1', 'Mark': 2, 'NewBag': 0}, 'Equip': {'Id_I': 'eq-2', 'RefId': 'equip-1', 'Mark': 1}}")));
			// The equip's Type, 3, is stored as EquipType after the swap.
			Table(new IEquip { Id = "equip-1", Type = 3 });
			DHero hero = new DHero { Id_I = "h-1", RefId = "hero-1", Level = 4, Mark = 1 };
			DEquip equip = new DEquip { Id_I = "eq-1", RefId = "equip-1", Mark = 1 };
			(app.Variables["HeroList"], app.Variables["EquipList"], app.Variables["HeroInfoData"]) = (new List<DHero> { hero }, new List<DEquip> { equip }, hero);
			// The home root the hero screen reopens on, recording it (the hero screen's init is not tested here).
			RecordingAction reopen = On<RecordingAction>((GameObject)(app.Variables["HomeRoot"] = new GameObject("Home")), "Game.PopUI");
			GameObject row = new GameObject("row"), button = new GameObject("swap");
			// From the hero info, the row holds the equip; from the give list, the row holds the
			// hero and the list holds the equip as transData.
			if (fromHeroInfo)
				(row.AddComponent<UIInfoEquipGiveItemController>().data, button.AddComponent<ExchangeInfoEquipDelegate>().uiRoot) = (equip, row);
			else
			{
				UIEquipGiveItemController item = row.AddComponent<UIEquipGiveItemController>();
				(item.data, item.uiRoot, button.AddComponent<ExchangeEquipDelegate>().uiRoot) = (hero, new GameObject("list").AddComponent<UIEquipGiveController>(), row);
				item.uiRoot.transData = equip;
			}
			// The exchange action sits on the row, where the button raises its event.
			On<ExchangeEquipAction>(row, "Game.ExchangeEquip");
			Click(button);
			// The swap is confirmed first.
			Assert.Equal("Swap it?", Dialog().textLabel.text);
			Dialog().onConfirm();
			RunUntil(() => Cached<DEquip>("EquipList").Any(e => e.Id_I == "eq-2"));
			Engine.RunFrames(1);
			// The request carries the hero, the old equip eq-1 and the bag.
			Assert.Equal(("h-1", "eq-1", "bag-1"), (Sent<MHeroOperation>().HeroId, Sent<MHeroOperation>().EquipId, Sent<MHeroOperation>().BagId));
			Assert.Equal(("eq-2", 2L, 3), (Cached<DEquip>("EquipList").Single().Id_I, ((DBag)app.Variables["DBag"]).Mark, app.Variables["EquipType"]));
			// Only the give-list path reopens UIHeroInfo_now on the home root, and no screen is
			// left on top either way.
			Assert.Equal((fromHeroInfo ? "" : "UIHeroInfo_now", (object)null), (string.Join(",", reopen.got.Select(e => e["uiName"])), TopUI()));
		}

		[Fact]
		public void BlackDiamondExchangeStoresTheAwardAndDisablesItsButtonWhenThePropsRunOutAndAnUsedUpActivityExchangeSendsNothing()
		{
			// The exchange reply: one prop-1 left and black diamonds at 7.
			StartServer(("MShopOperation_4.json", J("{'Award': {'PropList': [{'Id_I': 'pr-1', 'RefId': 'prop-1', 'PropNum': 1, 'Mark': 2}], 'PlayerProfile': {'Id_I': 'p-1', 'Level_K': 10, 'CurRes': [1000, 100, 7], 'Mark': 2}}}")));
			// Three prop-1 before the exchange.
			app.Variables["PropList"] = new List<DProp> { new DProp { Id_I = "pr-1", RefId = "prop-1", PropNum = 3, Mark = 1 } };
			UIBlackDiamondController shop = new GameObject("UIShop-heizhuan").AddComponent<UIBlackDiamondController>();
			UIBlackDiamondItemController item = Prefabs.Make<UIBlackDiamondItemController>("item-1");
			(item.blackDiamondCtrl, item.buttonGo.AddComponent<UIButton>().isEnabled) = (shop, true);
			Set(item, "blackDiamondInfo", new IBlackDiamondShop { Id = "item-1", PropId = new[] { "prop-1X2" }, BlackDiamondNum = 7 });
			((List<UIBlackDiamondItemController>)typeof(UIBlackDiamondController).GetField("blackDiamondItemList", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(shop)).Add(item);
			Button<CompleteBKExchangeDelegate>(item.gameObject, "exchange").uiRoot = item.gameObject;
			Click(item.transform.Find("exchange").gameObject);
			// The success message arrives as a COMMON_ERROR event.
			RunUntil(() => errors.got.Count > 0);
			Assert.Equal((MShopOperationConstants.EXCHANGE_BLACK_DIAMOND, "item-1"), (Sent<MShopOperation>().OpType, Sent<MShopOperation>().AwardId));
			// The reply's prop count and black diamonds replace the cached ones, and heizuanLabel
			// shows 7.
			Assert.Equal(("ui.shop.ExchangeSuccess", 1, "7"), (errors.got[0]["message"], Cached<DProp>("PropList").Single().PropNum, main.heizuanLabel.text));
			// With one prop-1 left, the exchange button is disabled.
			Assert.False(item.buttonGo.GetComponent<UIButton>().isEnabled);
			// An entry of two props lists both, with one price after them.
			UIBlackDiamondItemController listed = Prefabs.Make<UIBlackDiamondItemController>("item-2");
			// An item cell that shows nothing and a di-1 child are placed under the award item
			// before setData lays out the entry.
			listed.awardItem.AddComponent<PlainCell>();
			Prefabs.Child(listed.awardItem, "di-1").AddComponent<UIDragScrollView>();
			listed.setData(shop, new IBlackDiamondShop { Id = "item-2", PropId = new[] { "prop-1X2", "prop-2X1" }, BlackDiamondNum = 7 });
			// Two award cells, one price cell, and the second plus sign hidden.
			Assert.Equal((2, 1, false), (listed.awardTrans.childCount, listed.heiZuanTrans.childCount, listed.add2.activeSelf));
			// An activity exchange whose redemptions are used up (progress at the third condition) is refused.
			UIHolidayActivityItemController task = new GameObject("task-7").AddComponent<UIHolidayActivityItemController>();
			(task.dt, task.taskSpec) = (new DTask { RefId = "task-7", Progress = "3" }, new ITask { Id = "task-7", ConditionParam = new[] { "prop-1X2", "r1X10", "3" } });
			Button<CompleteExchangeActivityDelegate>(task.gameObject, "redeem").taskVertical = task;
			// Refused before sending: the server still has only the first exchange.
			Click(task.transform.Find("redeem").gameObject);
			Assert.Equal(("ui.exchange.noenoughtime", 1), (errors.got.Last()["message"], server.Posts));
		}

		/// <summary>An item cell that shows nothing.</summary>
		private class PlainCell : UIItemController
		{
		}

		// Diamonds, gifts and the growth plan.

		/// <summary>The purchase buttons of the diamond and gift shops, on a channel that takes payments.</summary>
		private GameObject PayButton(bool gift, int type = 1)
		{
			(app.Variables["ChannelId"], app.Variables["AccountId"], app.Variables["WorldId"]) = ("ch-1", "acc-1", "w-1");
			// PayFlag 1 is a channel that takes payments; the refusal test sets it to 0.
			app.Variables["ChannelConfig"] = new com.model.thrift.global.DChannelConfig { PayFlag = 1, PayPluginId = "plugin-1" };
			// Price 650 for 60 diamonds, of the caller's Type; each call replaces the IDiamondShop
			// table.
			Table(new IDiamondShop { Id = "diamond-2", Type = type, Price = 650, Diamond = 60, CurrencySymbol = "USD" });
			// Cleared so only the purchase's native calls are checked.
			AndroidNativeCallerImpl.Calls.Clear();
			if (gift)
			{
				UIGiftShopItemControllercs item = new GameObject("gift").AddComponent<UIGiftShopItemControllercs>();
				// The gift points at diamond-2, so both buttons buy through the same diamond row.
				item.setData(new IGiftShop { Id = "gift-1", DiamondId = "diamond-2" });
				Button<BuyGiftDelegate>(item.gameObject, "buy").uiRootCtrl = item;
				return item.transform.Find("buy").gameObject;
			}
			UIShopDiamondItemController row = new GameObject("row").AddComponent<UIShopDiamondItemController>();
			(row.diamondItemInfo, row.productPrice, row.productPriceUnit) = (Spec<IDiamondShop>("diamond-2"), 6.5f, "USD");
			Button<BuyDiamondDelegate>(row.gameObject, "buy").uiRootCtrl = row;
			return row.transform.Find("buy").gameObject;
		}

		[Theory]
		[InlineData(false, "diamond-2")]
		[InlineData(true, "gift-1")]
		public void PurchaseGetsItsOrderFromTheServerAndBillingAnswersUnpaidSoNothingIsGranted(bool gift, string product)
		{
			// The server's only reply is the order id.
			StartServer(("MVipOperation_1.json", J("{'OrderId': 'order-9'}")));
			Click(PayButton(gift));
			RunUntil(() => AndroidNativeCallerImpl.Calls.Any(c => c.StartsWith("pay ")));
			// Frames for any later request, which the unpaid answer never makes.
			Engine.RunFrames(20);
			Dictionary<string, string> order = Sent<MVipOperation>().OrderData;
			// The order request sends GET_ORDERID with the product id, a price of 6, the player as
			// role and the channel.
			Assert.Equal((MVipOperationConstants.GET_ORDERID, product, "6", "p-1", "ch-1"), (Sent<MVipOperation>().OpType, order["Product_Id"], order["Product_Price"], order["Role_Id"], order["Channel_Id"]));
			// The native pay call is "pay " then comma-separated key=value pairs, among them the
			// server's order id and the product.
			string[] pay = AndroidNativeCallerImpl.Calls.Single(c => c.StartsWith("pay ")).Substring(4).Split(',');
			Assert.True(pay.Contains("orderId=order-9") && pay.Contains("Product_Id=" + product));
			// A charge-request report also goes to the native side.
			Assert.Contains("sendDataToTalkingData onChargeRequest", AndroidNativeCallerImpl.Calls);
			// Unpaid: no more is asked, no diamonds or VIP experience come, and the waiting mask is never taken down.
			Assert.Equal((1, 100L, 0L), (server.Posts, Profile.CurRes[1], ((DVip)app.Variables["DVip"]).VipExp));
			Assert.True(UIManager.waiting.isShow);
		}

		[Fact]
		public void PaymentsAreRefusedOnAChannelWithoutThemOrForASecondMonthCardAndTheGrowthPlanChecksBeforeSending()
		{
			// The growth plan's reply is an error, raised as COMMON_ERROR with its message.
			StartServer(("MActivityOperation_10.json", J("{'error': {'code': '500', 'message': 'error.plan.closed'}}")));
			// A Type 2 diamond button and a gift button.
			GameObject diamond = PayButton(false, 2), giftButton = PayButton(true);
			((com.model.thrift.global.DChannelConfig)app.Variables["ChannelConfig"]).PayFlag = 0;
			// With PayFlag 0 both purchases are refused as payments not open.
			Click(diamond);
			Click(giftButton);
			((com.model.thrift.global.DChannelConfig)app.Variables["ChannelConfig"]).PayFlag = 1;
			((DVip)app.Variables["DVip"]).VipMonthCardDays = 12;
			// With twelve month-card days left the diamond button is refused with
			// ui.shop.diamond.nextcard.
			Click(diamond);
			// The plan needs VIP 3 and 100 diamonds.
			Table(new IGrowthPlan { Id = "1", VipLvLimit = 3, Price = new[] { 0, 100 } });
			BuyGrowthPlanDelegate planButton = Button<BuyGrowthPlanDelegate>(new GameObject("UIActivity"), "plan");
			planButton.rootObj = planButton.transform.parent.gameObject;
			// Bought already; below the VIP level; a diamond short; then it asks.
			foreach (var (bought, vipLevel, diamonds) in new[] { (true, 0, 100L), (false, 0, 100L), (false, 3, 99L), (false, 3, 100L) })
			{
				(Profile.BuyGrowhPlan, Profile.VipLevel_K, Profile.CurRes[1]) = (bought, vipLevel, diamonds);
				Click(planButton.gameObject);
			}
			// Seven refusals: two for payments off, one for the month card, three from the plan's
			// own checks, and the server's error for its one request.
			RunUntil(() => errors.got.Count == 7);
			Assert.Equal(new object[] { "ui.confirm.error.charge function is not open", "ui.confirm.error.charge function is not open", "ui.shop.diamond.nextcard",
				"ui.plan.is.buy", "ui.vipLevel.less.than.limit", "ui.money.not.enough.growthplan", "error.plan.closed" }, Refusals());
			// Only the plan's last try reached the server, and no pay call went out.
			Assert.Equal((1, "p-1"), (server.Posts, Sent<MActivityOperation>().PlayerId));
			Assert.DoesNotContain(AndroidNativeCallerImpl.Calls, c => c.StartsWith("pay "));
		}

		// The VIP and black-diamond shops.

		[Fact]
		public void VipButtonsOpenTheTopUpOrThePerksOfTheTierAndTheArrowsBrowseTheNextTier()
		{
			Strings(J("{'ui.vip.needdiamond': '{0} diamonds to the next tier', 'ui.vip.privilege.goldBuyTimes': '{0}. Buy gold {1} times', 'ui.vip.privilege.dungeonchestAward': '{0}. Chests x{1}'}"));
			// Tier 2 needs 100 experience and tier 3 300; with VipExp 250 the bar is (250 - 100) /
			// (300 - 100) = 0.75.
			Table(new IVip { Id = "2", Exp = 100, GoldBuyTimes = 4, DungeonBoxAward = 2, ItemList = new[] { "null" } }, new IVip { Id = "3", Exp = 300, GoldBuyTimes = 6, DungeonBoxAward = 3, ItemList = new string[0] }, new IVip { Id = "0", WorldRecruitTime = 10 });
			// The other perks' tables, out of reach of tiers 2 and 3.
			Table(new ISoulBox { Id = "1", SeeVipLv = 9, UseVipLv = 9 }, new IGrowthPlan { Id = "1", VipLvLimit = 9 }, new IGuild { Id = "1", DiamondShopLimit = 9 }, new IGuildIcon { Id = "6", VipLimit = 9 },
				new IConstant { Id = "constant-41", Value = 9 }, new IConstant { Id = "constant-42", Value = 9 });
			Table<IDiamondShop>();
			Table<IBlackDiamondShop>();
			(app.Variables["world"], ((DVip)app.Variables["DVip"]).VipExp) = (new com.model.thrift.global.DWorld(), 250);
			UIVipController vip = Prefabs.Make<UIVipController>("UIVipLevel-1");
			// Sixteen children, 0 to 15, under the level and logo parents; fifteen, 0 to 14, under
			// the progress parent.
			for (int i = 0; i <= 15; i++)
				foreach (Transform parent in new[] { vip.vipProgressLevelParent, vip.vipLevelParent, vip.vipLogoParent })
					if (i < 15 || parent != vip.vipProgressLevelParent)
						Prefabs.Child(parent.gameObject, i.ToString());
			vip.vipAwardItemAnchor.gameObject.AddComponent<UIGrid>();
			AssetBundle.RegisterAsset("UIVipLevel-1", vip.gameObject);
			AssetBundle.RegisterAsset("UIShop-heizhuan", Prefabs.Make<UIBlackDiamondController>("UIShop-heizhuan").gameObject);
			OnApplication<PopUIAction>("Game.PopUI");
			// The chongzhi button opens the VIP screen on its top-up side.
			Click(Button<OpenVipShopDelegate>(new GameObject("main"), "chongzhi").gameObject);
			RunUntil(() => TopUI() != null);
			vip = TopUI().GetComponent<UIVipController>();
			// The top-up side shows the bar at 0.75 and the profile's 100 diamonds.
			Assert.Equal((true, false, 0.75f, "500 diamonds to the next tier", "100"), (vip.vipShop.activeSelf, vip.vipPrivilege.activeSelf, vip.vipProgress.value, vip.needDiamond.text, vip.curDiamondNum1.text));
			// The tequan button opens a new VIP screen on the perks of the current tier, 2.
			Click(Button<OpenVipShopDelegate>(new GameObject("main"), "tequan").gameObject);
			RunUntil(() => TopUI() != vip.gameObject);
			vip = TopUI().GetComponent<UIVipController>();
			Assert.True(vip.vipPrivilege.activeSelf && vip.vipLogoParent.Find("2").gameObject.activeSelf);
			// Tier 2's perks are numbered lines from its row: 4 gold buys, then 2 chests.
			Assert.StartsWith("1. Buy gold 4 times\n2. Chests x2", vip.vipPrivilegeDiscription.text);
			// A second click at once is not taken.
			vip.onRightClick();
			vip.onRightClick();
			// Only the first right arrow is taken, moving to tier 3.
			Assert.True(vip.vipPrivilegeDiscription.text.StartsWith("1. Buy gold 6 times\n2. Chests x3") && vip.vipLevelParent.Find("3").gameObject.activeSelf);
			// Clicks are taken again a few frames on.
			Engine.RunFrames(6);
			vip.onLeftClick();
			// After six frames the left arrow is taken, back to tier 2.
			Assert.StartsWith("1. Buy gold 4 times", vip.vipPrivilegeDiscription.text);
			// The heizuan button opens the black diamond shop.
			Click(Button<OpenHeiZuanDelegate>(new GameObject("main"), "heizuan").gameObject);
			RunUntil(() => TopUI().name == "UIShop-heizhuan");
		}

		// Gift codes, and buying stamina or gold.

		[Fact]
		public void GiftCodePanelOpensOnTheKingsDetailAndSendsTheCodeTyped()
		{
			StartServer(("MActivityOperation_12.json", "{}"));
			// The king's detail with its gift anchor and an avatar holding one child.
			UIKingDetailController king = new GameObject("UIKingDetail").AddComponent<UIKingDetailController>();
			(king.giftAnchor, king.avatorTrans1) = (Prefabs.Child(king.gameObject, "gift").transform, Prefabs.Child(king.gameObject, "avatar").transform);
			king.giftObj = Prefabs.Make<UIGiftController>("UIGift").gameObject;
			Button<ConvertGiftDelegate>((GameObject)king.giftObj, "send").uiRoot = (GameObject)king.giftObj;
			Prefabs.Child(king.avatorTrans1.gameObject, "king");
			Button<OpenConvertGiftDelegate>(king.gameObject, "open").uiRoot = king.gameObject;
			// Opening puts the gift panel under the anchor, empties the avatar and gives the panel
			// the detail as its root.
			Click(king.transform.Find("open").gameObject);
			GameObject shown = king.giftAnchor.GetChild(0).gameObject;
			Assert.True(shown.activeSelf && king.avatorTrans1.childCount == 0 && shown.GetComponent<UIGiftController>().rootCtrl == king);
			shown.GetComponent<UIGiftController>().put.value = "GIFT-2016";
			Click(shown.transform.Find("send").gameObject);
			RunUntil(() => errors.got.Count > 0);
			// The typed code goes out as ConversionCode; the success shows as a COMMON_ERROR
			// message and the waiting mask comes down.
			Assert.Equal((MActivityOperationConstants.ConversionCode, "GIFT-2016", "ui.reward.sent"), (Sent<MActivityOperation>().OpType, Sent<MActivityOperation>().ConversionCodeId, errors.got[0]["message"]));
			Assert.False(UIManager.waiting.isShow);
		}

		[Fact]
		public void StaminaBoughtAfterConfirmingShowsTheServersStaminaAndBuysLeft()
		{
			// The reply sets stamina to 60, diamonds to 50 and stamina buys left to 1.
			StartServer(("MPlayerProfileOperation_1.json", J("{'PlayerProfile': {'Id_I': 'p-1', 'Level_K': 10, 'CurPower': 60, 'CurRes': [1000, 50, 0], 'Mark': 2}, 'VipData': {'Id_I': 'v-1', 'VipLevel': 2, 'PowerBuyTimes': 1, 'Mark': 2}}")));
			((DVip)app.Variables["DVip"]).PowerBuyTimes = 2;
			Click(Button<FullPowerDelegate>(main.gameObject, "power+").gameObject);
			// Confirm first; nothing posted yet.
			Assert.Equal(("Buy stamina?", 0), (Dialog().textLabel.text, server.Posts));
			Dialog().onConfirm();
			RunUntil(() => main.diamondLabel.text == "50");
			// FULL_POWER for the player; the current-stamina label and the cached buys follow the
			// reply.
			Assert.Equal((MPlayerProfileOperationConstants.FULL_POWER, "p-1", "60", 1), (Sent<MPlayerProfileOperation>().OpType, Sent<MPlayerProfileOperation>().PlayerId, main.powerRoot.Find("xianyou").GetComponent<UILabel>().text, ((DVip)app.Variables["DVip"]).PowerBuyTimes));
		}

		[Theory]
		[InlineData("power+", 49, 2, 2, "ui.confirmDlg.error.diamond is not enough")]
		[InlineData("power+", 50, 0, 2, "ui.condirmDlg.error.buy power times is not enough")]
		[InlineData("gold+", 9, 2, 2, "ui.confirmDlg.error.diamond is not enough")]
		[InlineData("gold+", 10, 2, 0, "ui.buygold.notime")]
		[InlineData("gold+", 10, 0, 3, null)]
		public void StaminaAndGoldNeedDiamondsAndBuysLeftAndTheGoldDialogCountsThem(string button, long diamonds, int powerBuys, int goldBuys, string refusal)
		{
			// No replies: none of these cases posts.
			StartServer();
			Strings(J("{'ui.confirmDlg.confirm.are you sure to buy gold': 'Buy gold? {0} of {1} left'}"));
			// Tier 2 allows 5 gold buys, the second number in the gold dialog.
			Table(new IVip { Id = "2", GoldBuyTimes = 5 });
			// Stamina needs 50 diamonds and gold 10: 49 and 9 are refused for diamonds, while 50
			// with no stamina buys and 10 with no gold buys are refused for buys left.
			Profile.CurRes[1] = diamonds;
			(((DVip)app.Variables["DVip"]).PowerBuyTimes, ((DVip)app.Variables["DVip"]).GoldBuyTimes) = (powerBuys, goldBuys);
			// Both buttons carry the same delegate and differ only in name, which picks stamina or
			// gold.
			Click(Button<FullPowerDelegate>(main.gameObject, button).gameObject);
			Engine.RunFrames(5);
			// With 3 of 5 gold buys left the dialog reads "Buy gold? 3 of 5 left"; even then
			// nothing is posted before confirming.
			Assert.Equal((refusal, refusal == null ? "Buy gold? 3 of 5 left" : null, 0), ((string)Refusals().SingleOrDefault(), TopUI()?.GetComponent<ConfirmDialogue>().textLabel.text, server.Posts));
		}
	}
}
