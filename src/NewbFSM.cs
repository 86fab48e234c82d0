using System.Collections.Generic;
using System.Reflection;
using FennoDex.StateMachine;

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
