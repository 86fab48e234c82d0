using System.Collections.Generic;
using UnityEngine;
using FennoDex.Application;
using FennoDex.Event;
using FennoDex.Util;
using com.model.thrift.game;

/// <summary>
/// The chat panel: one table of rows for the world channel and one for the guild channel, the
/// messages shown in each, the channel in use, and the pause between two sent messages. The panel
/// carries the actions for "Game.UpdateChat" (polling) and "Game.JudgeSendWorldTime" (end of the
/// pause); reached through Instance.
/// </summary>
public class UIChatController : UIController
{
	public const string JUDGE_SEND_TIME_EVENT = "Game.JudgeSendWorldTime";

	private static UIChatController _instance = null;
	public static UIChatController Instance
	{
		get
		{
			return UIChatController._instance;
		}
	}

	// Row prefab, one UITalkChatItemController per message.
	public GameObject talkChatItem;
	// Tables holding the world and guild rows.
	public Transform tableTrans;
	public Transform guildtableTrans;
	// Seconds to wait after a send before the next one is allowed.
	public float sendInterval = 5f;

	// "world" or "guild"; any other value is sent as guild chat.
	public string curChannel = "world";

	// Messages shown in each table, oldest first, and their row objects at the same indexes.
	public List<DChat> chatList = new List<DChat>();
	public List<GameObject> ObjList = new List<GameObject>();
	public List<DChat> guildChatList = new List<DChat>();
	public List<GameObject> guildObjList = new List<GameObject>();

	private bool sending = false;

	void Awake()
	{
		_instance = this;
	}

	new protected void OnDestroy()
	{
		base.OnDestroy();
		if (_instance == this)
		{
			_instance = null;
		}
	}

	/// <summary>
	/// Brings the panel in line with the player's guild: without a guild the guild channel falls
	/// back to world. Only the table of the channel in use is shown.
	/// </summary>
	public void changeChannel()
	{
		if (curChannel != "world" && !hasGuild())
		{
			curChannel = "world";
		}
		if (tableTrans != null)
		{
			tableTrans.gameObject.SetActive(curChannel == "world");
		}
		if (guildtableTrans != null)
		{
			guildtableTrans.gameObject.SetActive(curChannel != "world");
		}
	}

	private bool hasGuild()
	{
		if (!FennoDexApplication.Instance.Variables.ContainsKey("DGuildMember"))
		{
			return false;
		}
		DGuildMember member = FennoDexApplication.Instance.Variables["DGuildMember"] as DGuildMember;
		return member != null && !string.IsNullOrEmpty(member.GuildId);
	}

	/// <summary>
	/// With true, asks to send a message: refused (false) while the pause after the last send runs,
	/// otherwise the pause starts ("Game.JudgeSendWorldTime" after sendInterval seconds) and true
	/// is returned. With false, the pause is over and sending is allowed again.
	/// </summary>
	public bool changeContrlSend(bool send)
	{
		if (!send)
		{
			sending = false;
			return true;
		}
		if (sending)
		{
			return false;
		}
		sending = true;
		GameEvent judgeEvent = LuaUtil.createGameEvent(JUDGE_SEND_TIME_EVENT);
		LuaUtil.setGameEventParam(judgeEvent, "delay", sendInterval.ToString());
		EventManager.Instance.pushEvent(judgeEvent, this.gameObject);
		return true;
	}

	/// <summary>
	/// Makes room for a polled list: the server sends the latest resChatNum messages, and the table
	/// keeps no more than that. Rows that the new messages would push out are destroyed, oldest
	/// first. Returns the index in the sorted list from which add shows messages, which is used
	/// when the last shown message was among the rows removed.
	/// </summary>
	public int delete(int chatNum, int resChatNum, List<DChat> resChatList, List<DChat> mainUIChatList, List<GameObject> chatObjList, int instanceNum)
	{
		if (resChatNum == 0)
		{
			return instanceNum;
		}
		sortByTime(resChatList);

		// Without a match every message in the list is new.
		int start = 0;
		if (chatNum != 0)
		{
			int lastIndex = indexOf(resChatList, mainUIChatList[chatNum - 1]);
			if (lastIndex >= 0)
			{
				start = lastIndex + 1;
			}
		}

		int newNum = resChatNum - start;
		int excess = chatNum + newNum - resChatNum;
		for (int i = 0; i < excess && mainUIChatList.Count > 0; i++)
		{
			if (chatObjList.Count > 0)
			{
				GameObject row = chatObjList[0];
				chatObjList.RemoveAt(0);
				row.transform.parent = null;
				Destroy(row);
			}
			mainUIChatList.RemoveAt(0);
		}
		return start;
	}

	/// <summary>
	/// Adds a row under tableTrans for each message after the last one shown; when that message is
	/// not in the list (or nothing is shown), rows start at instanceNum of the time-sorted list.
	/// </summary>
	public void add(List<DChat> resChatList, List<DChat> mainUIChatList, List<GameObject> chatObjList, Transform table, int instanceNum)
	{
		sortByTime(resChatList);
		int start = instanceNum;
		if (mainUIChatList.Count != 0)
		{
			int lastIndex = indexOf(resChatList, mainUIChatList[mainUIChatList.Count - 1]);
			if (lastIndex >= 0)
			{
				start = lastIndex + 1;
			}
		}

		for (int i = start; i < resChatList.Count; i++)
		{
			DChat item = resChatList[i];
			GameObject chatObj = Object.Instantiate(talkChatItem) as GameObject;
			LuaUtil.initGameObject(chatObj, table, string.Empty);
			UITalkChatItemController tcc = chatObj.GetComponent<UITalkChatItemController>();
			tcc.setData(item);
			chatObjList.Add(chatObj);
			mainUIChatList.Add(item);
		}
	}

	private static void sortByTime(List<DChat> chats)
	{
		chats.Sort((DChat left, DChat right) => {
			return left.ChatCreateTime.CompareTo(right.ChatCreateTime);
		});
	}

	private static int indexOf(List<DChat> chats, DChat chat)
	{
		for (int i = 0; i < chats.Count; i++)
		{
			if (chat.Id_I.Equals(chats[i].Id_I))
			{
				return i;
			}
		}
		return -1;
	}
}
