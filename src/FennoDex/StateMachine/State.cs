using System.Collections.Generic;

namespace FennoDex.StateMachine
{
	/// <summary>
	/// One state of an FSM's stack. onEnter runs when the state becomes the running top, onExit
	/// when it stops being the top, run once per step while it is the top. name identifies the
	/// state for popState; param carries the values it was pushed with.
	/// </summary>
	public class State
	{
		private Dictionary<string, object> _param = new Dictionary<string, object>();

		public string name { get; set; }

		public Dictionary<string, object> param
		{
			get { return _param; }
			set { _param = value; }
		}

		/// <summary>
		/// An empty parameter map for pushing a state.
		/// </summary>
		public static Dictionary<string, object> createParam()
		{
			return new Dictionary<string, object>();
		}

		public virtual void onEnter()
		{
		}

		public virtual void onExit()
		{
		}

		public virtual void run()
		{
		}
	}
}
