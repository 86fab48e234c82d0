using UnityEngine;
using com.model.thrift.game;
using FennoDex.Application;
using FennoDex.Event;
using FennoDex.Util;

/// <summary>
/// The arena screen over the PvP scene: the fighting capacity of the player's arena team and the
/// challenges left. It is reached through Instance while it exists, and carries the action for
/// "Game.UpdateArena", the polling of the arena that init starts.
/// </summary>
public class UIPvpController : UIController
{
	/// <summary>
	/// Fighting capacity of the player's arena team.
	/// </summary>
	public UILabel fight;

	/// <summary>
	/// Arena challenges the player has left.
	/// </summary>
	public UILabel challentNum;

	private static UIPvpController _instance = null;

	/// <summary>
	/// The arena screen now shown, or null when there is none.
	/// </summary>
	public static UIPvpController Instance
	{
		get
		{
			return _instance;
		}
	}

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
	/// Shows the player's arena record ("selfArena"; the labels keep their prefab text without
	/// one) and starts asking the server for arena updates every 5 seconds.
	/// </summary>
	public void init()
	{
		if (FennoDexApplication.Instance.Variables.ContainsKey("selfArena"))
		{
			DArena selfArena = FennoDexApplication.Instance.Variables["selfArena"] as DArena;
			fight.text = selfArena.FightingCapacity.ToString();
			challentNum.text = selfArena.ChallentNum.ToString();
		}

		GameEvent e = LuaUtil.createGameEvent("Game.UpdateArena");
		LuaUtil.setGameEventParam(e, "delay", "5");
		EventManager.Instance.pushEvent(e, this.gameObject);
	}
}
