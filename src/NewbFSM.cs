using System.Collections.Generic;
using com.model.bean.game.spec;
using com.model.thrift.game;
using FennoDex.Application;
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
	private readonly List<INewb> pending = new List<INewb>();
	private CallBack finishCallBack;

	/// <summary>
	/// True from startNewb on: the tutorial has the player.
	/// </summary>
	public bool isRunning { get; private set; }

	/// <summary>
	/// True when the steps are the newbie tutorial's own (init from the INewb table), false when
	/// they are a level's dialogue (init with step ids); a dialogue step pauses the battle only
	/// for the tutorial.
	/// </summary>
	public bool isNewB { get; private set; }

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
		isNewB = true;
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
	/// Collects the given steps (such as a level's dialogue), in their order, and what to call
	/// once they are done.
	/// </summary>
	public void init(string[] stepIds, CallBack finished)
	{
		pending.Clear();
		isNewB = false;
		finishCallBack = finished;
		if (stepIds == null)
		{
			return;
		}
		foreach (string id in stepIds)
		{
			INewb row = FennoDexApplication.getSpecItem<INewb>(id);
			if (row != null)
			{
				pending.Add(row);
			}
		}
	}

	/// <summary>
	/// Ends the current step and starts the next one; with none left the tutorial is over and
	/// the callback given to init runs.
	/// </summary>
	public void executeNextStep(bool runEnter)
	{
		State current = getCurState();
		if (current != null)
		{
			popState(current.name);
		}
		if (pending.Count == 0)
		{
			isRunning = false;
			CallBack finished = finishCallBack;
			finishCallBack = null;
			if (finished != null)
			{
				finished();
			}
			return;
		}
		INewb next = pending[0];
		pending.RemoveAt(0);
		pushState(createStep(next), runEnter);
	}

	/// <summary>
	/// The step class the row's Type names (INewb.Type: 0 camera, 1 dialogue, 2 plot, 3 battle
	/// screen effect, 4 battle special plot):
	/// 0 pans the camera: with a target path, an axis and a speed in Param the camera moves to the
	/// target (NewbStepCameraMoved), with a target path and an axis it follows the target
	/// (NewbStepCameraFollow), with no Param it is the plain step, which pans to CameraAnchor and
	/// waits for its Condition;
	/// 1 is a dialogue bubble (NewbStepDialogue);
	/// 2 places a hero or monster in the home scene (NewbInstanceRaAndMonster);
	/// 3 shows a hint icon over the frozen battle (NewbStepIkon);
	/// 4 takes a hero or monster out of the scene (NewbDestroyRaAndMonster).
	/// Any other type is a plain step.
	/// </summary>
	private NewbStep createStep(INewb row)
	{
		switch (row.Type)
		{
			case 0:
			{
				int count = row.Param == null ? 0 : row.Param.Length;
				if (count >= 3)
				{
					return new NewbStepCameraMoved(row, this);
				}
				if (count == 2)
				{
					return new NewbStepCameraFollow(row, this);
				}
				return new NewbStep(row, this);
			}
			case 1:
				return new NewbStepDialogue(row, this);
			case 2:
				return new NewbInstanceRaAndMonster(row, this);
			case 3:
				return new NewbStepIkon(row, this);
			case 4:
				return new NewbDestroyRaAndMonster(row, this);
			default:
				return new NewbStep(row, this);
		}
	}

	/// <summary>
	/// Starts the tutorial: it runs from now on, and its first step begins; a step whose scene is
	/// not the current one takes the game there when it is entered (NewbStep.onEnter).
	/// </summary>
	public void startNewb()
	{
		isRunning = true;
		executeNextStep(true);
	}

	/// <summary>
	/// Hands the event to the current step's processEvent; nothing happens while no step runs.
	/// </summary>
	public void processEvent(NewbEvent e)
	{
		NewbStep step = getCurState() as NewbStep;
		if (step != null)
		{
			step.processEvent(e);
		}
	}
}
