// Stand-in for the Unity engine (a host program, not rebuilt here): components, behaviours and the
// MonoBehaviour's coroutines and Invoke timers, run by the frame loop in Engine.cs.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	/// <summary>A part of a GameObject.</summary>
	public partial class Component : Object
	{
		internal GameObject owner;

		public GameObject gameObject { get { return owner; } }

		public Transform transform { get { return owner == null ? null : owner.transform; } }

		public override string name
		{
			get { return owner == null ? base.name : owner.name; }
			set { if (owner == null) base.name = value; else owner.name = value; }
		}

		public string tag { get { return owner.tag; } set { owner.tag = value; } }

		/// <summary>The object's Renderer (the engine's old shortcut), or null.</summary>
		public Renderer renderer { get { return owner.GetComponent<Renderer>(); } }

		public T GetComponent<T>() { return owner.GetComponent<T>(); }
		public Component GetComponent(Type type) { return owner.GetComponent(type); }
		public Component GetComponent(string type) { return owner.GetComponent(type); }
		public T[] GetComponents<T>() { return owner.GetComponents<T>(); }
		public Component[] GetComponents(Type type) { return owner.GetComponents(type); }
		public T GetComponentInChildren<T>() { return owner.GetComponentInChildren<T>(); }
		public T GetComponentInChildren<T>(bool includeInactive) { return owner.GetComponentInChildren<T>(includeInactive); }
		public Component GetComponentInChildren(Type type) { return owner.GetComponentInChildren(type); }
		public T[] GetComponentsInChildren<T>() { return owner.GetComponentsInChildren<T>(); }
		public Component[] GetComponentsInChildren(Type type) { return owner.GetComponentsInChildren(type); }
		public Component[] GetComponentsInChildren(Type type, bool includeInactive) { return owner.GetComponentsInChildren(type, includeInactive); }
		public T[] GetComponentsInChildren<T>(bool includeInactive) { return owner.GetComponentsInChildren<T>(includeInactive); }
		public T GetComponentInParent<T>() { return owner.GetComponentInParent<T>(); }
		public void SendMessage(string methodName) { owner.SendMessage(methodName); }
		public void SendMessage(string methodName, object value) { owner.SendMessage(methodName, value); }
		public void SendMessage(string methodName, object value, SendMessageOptions options) { owner.SendMessage(methodName, value, options); }
		public void SendMessage(string methodName, SendMessageOptions options) { owner.SendMessage(methodName, options); }
	}

	/// <summary>A component that can be switched on and off.</summary>
	public partial class Behaviour : Component
	{
		private bool enabledFlag = true;

		public bool enabled
		{
			get { return enabledFlag; }
			set
			{
				if (enabledFlag == value)
					return;
				enabledFlag = value;
				if (owner != null && owner.activeInHierarchy)
					Engine.EnabledChanged(this, value);
			}
		}

		/// <summary>
		/// Unity has no such member: it sets the flag without the Engine.EnabledChanged call that
		/// the enabled setter makes, whatever the owner's state.
		/// </summary>
		internal void SetEnabledQuiet(bool value) { enabledFlag = value; }

	}

	/// <summary>A handle on a running coroutine.</summary>
	public sealed partial class Coroutine : YieldInstruction
	{
		internal readonly Stack<IEnumerator> stack = new Stack<IEnumerator>();
		internal object waitingOn;
		internal MonoBehaviour host;
		internal bool done;
		internal string methodName;
	}

	/// <summary>A script component: frame messages by name, coroutines and timers.</summary>
	public partial class MonoBehaviour : Behaviour
	{
		internal readonly List<Coroutine> coroutines = new List<Coroutine>();
		internal readonly List<Engine.Invocation> invocations = new List<Engine.Invocation>();
		internal bool awoken;
		internal bool started;

		/// <summary>Starts a coroutine: its first step runs now, the rest frame by frame.</summary>
		public Coroutine StartCoroutine(IEnumerator routine)
		{
			Coroutine c = new Coroutine();
			c.host = this;
			c.stack.Push(routine);
			coroutines.Add(c);
			Engine.StepCoroutine(c);
			return c;
		}

		public Coroutine StartCoroutine(string methodName) { return StartCoroutine(methodName, null); }

		public Coroutine StartCoroutine(string methodName, object value)
		{
			object result = Engine.Invoke(this, methodName, value);
			IEnumerator routine = result as IEnumerator;
			if (routine == null)
				return null;
			Coroutine c = StartCoroutine(routine);
			c.methodName = methodName;
			return c;
		}

		public void StopAllCoroutines()
		{
			foreach (Coroutine c in coroutines)
				c.done = true;
		}

		/// <summary>Calls the named method after time seconds.</summary>
		public void Invoke(string methodName, float time)
		{
			Engine.Invocation i = new Engine.Invocation();
			i.method = methodName;
			i.due = Time.time + time;
			invocations.Add(i);
		}

		public void CancelInvoke() { invocations.Clear(); }

		public void CancelInvoke(string methodName) { invocations.RemoveAll(i => i.method == methodName); }

		public static void print(object message) { Debug.Log(message); }
	}
}
