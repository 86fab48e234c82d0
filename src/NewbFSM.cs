using System.Collections.Generic;
using System.Reflection;
using com.model.bean.game.spec;
using com.model.thrift.game;
using FennoDex.Application;
using FennoDex.Event;
using FennoDex.StateMachine;
using FennoDex.Util;

/// <summary>
/// The tutorial's state machine: its states are the tutorial steps (NewbStep), and the UI reports
/// clicks and closed screens to the current step as NewbEvents.
/// </summary>
public class NewbFSM : FSM
{
	/// <summary>
	/// What the UI reports to the tutorial.
	/// </summary>
	public enum NewbEventType
	{
		NET_CLICK_UI,
		NET_CLOSE_UI
	}

	/// <summary>
	/// A report from the UI, with the objects it concerns (such as the screen that closed).
	/// </summary>
	public class NewbEvent
	{
		public NewbEventType type;
		public List<object> param = new List<object>();
	}

	private static NewbFSM _instance;
	private readonly List<INewb> pending = new List<INewb>();

	/// <summary>
	/// True from startNewb on: the tutorial has the player.
	/// </summary>
	public bool isRunning { get; private set; }

	/// <summary>
	/// True when init found tutorial steps still ahead of the player.
	/// </summary>
	public bool shouldBeRun
	{
		get { return pending.Count > 0; }
	}

	public static NewbFSM instance
	{
		get
		{
			if (_instance == null)
			{
				_instance = new NewbFSM();
			}
			return _instance;
		}
	}

	/// <summary>
	/// Collects the tutorial steps still ahead of the player, in order: the INewb rows after the
	/// player's NewbRecord, when the tutorial is switched on (Constant "execute_newb").
	/// </summary>
	public void init()
	{
		pending.Clear();
		object on;
		if (!FennoDexApplication.Instance.Constant.TryGetValue("execute_newb", out on) || !(bool)on)
		{
			return;
		}
		object profile;
		FennoDexApplication.Instance.Variables.TryGetValue("DPlayerProfile", out profile);
		int done = profile is DPlayerProfile ? ((DPlayerProfile)profile).NewbRecord : 0;
		ICollection<object> rows = FennoDexApplication.getAllSpecItem<INewb>();
		if (rows == null)
		{
			return;
		}
		foreach (INewb row in rows)
		{
			if (row.Idx > done)
			{
				pending.Add(row);
			}
		}
		pending.Sort((a, b) => a.Idx.CompareTo(b.Idx));
	}

	/// <summary>
	/// Starts the tutorial: it runs from now on, and the game goes to the scene its first step
	/// takes place in.
	/// </summary>
	public void startNewb()
	{
		isRunning = true;
		GameEvent evt = LuaUtil.createGameEvent("Game.SwitchScene");
		evt.Param.Add("sceneName", pending[0].Scene);
		EventManager.Instance.pushEvent(evt, FennoDexApplication.Instance.gameObject);
	}

	/// <summary>
	/// Hands the event to the current step's processEvent; nothing happens while no step runs.
	/// </summary>
	public void processEvent(NewbEvent e)
	{
		State step = getCurState();
		if (step != null)
		{
			MethodInfo handler = step.GetType().GetMethod("processEvent", new[] { typeof(NewbEvent) });
			if (handler != null)
			{
				handler.Invoke(step, new object[] { e });
			}
		}
	}
}
