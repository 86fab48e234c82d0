using System.Collections.Generic;

namespace FennoDex.StateMachine
{
	/// <summary>
	/// Stack of states; the top one runs. Pushing a state takes the old top out (onExit) and,
	/// when asked, enters the new one; a state pushed without entering waits until the states
	/// above it are popped. Popping the top enters the state below it again.
	/// </summary>
	public class FSM
	{
		protected Stack<State> stateStack = new Stack<State>();

		/// <summary>Pushes the state and enters it at once.</summary>
		public void pushState(State s)
		{
			pushState(s, true);
		}

		public virtual void pushState(State s, bool runEnter)
		{
			if (stateStack.Count != 0)
			{
				stateStack.Peek().onExit();
			}
			if (runEnter)
			{
				s.onEnter();
			}
			stateStack.Push(s);
		}

		/// <summary>
		/// Removes the uppermost state called name. When it is the top it exits and the state
		/// below enters; a state lower down has already exited and is just taken out. Nothing
		/// happens when no state has that name.
		/// </summary>
		public virtual void popState(string name)
		{
			if (stateStack.Count == 0)
			{
				return;
			}
			State top = stateStack.Peek();
			if (top.name == name)
			{
				stateStack.Pop();
				top.onExit();
				if (stateStack.Count != 0)
				{
					stateStack.Peek().onEnter();
				}
				return;
			}

			// Stack enumerates from the top down.
			List<State> states = new List<State>(stateStack);
			int index = states.FindIndex(s => s.name == name);
			if (index < 0)
			{
				return;
			}
			states.RemoveAt(index);
			stateStack.Clear();
			for (int i = states.Count - 1; i >= 0; i--)
			{
				stateStack.Push(states[i]);
			}
		}

		/// <summary>
		/// The top state, or null when the stack is empty.
		/// </summary>
		public virtual State getCurState()
		{
			if (stateStack.Count == 0)
			{
				return null;
			}
			return stateStack.Peek();
		}

		/// <summary>
		/// The top state exits and every state is dropped.
		/// </summary>
		public virtual void clearState()
		{
			if (stateStack.Count != 0)
			{
				stateStack.Peek().onExit();
			}
			stateStack.Clear();
		}

		/// <summary>
		/// One step of the top state.
		/// </summary>
		public virtual void run()
		{
			if (stateStack.Count != 0)
			{
				stateStack.Peek().run();
			}
		}
	}
}
