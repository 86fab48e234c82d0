// Stand-in for the Unity engine (a host program, not rebuilt here): the frame loop. One frame
// calls Start (once, before the first Update), FixedUpdate, Update, the coroutines, the Invoke
// timers and LateUpdate of each active behaviour, by name through reflection as Unity does, then
// destroys what was destroyed during the frame. The player and the tests run frames with RunFrames.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	/// <summary>The engine's main loop and scene registry.</summary>
	public static partial class Engine
	{
		internal class Invocation
		{
			internal string method;
			internal float due;
		}

		private class PendingDestroy
		{
			internal Object target;
			internal float due;
		}

		private static readonly List<GameObject> roots = new List<GameObject>();
		private static readonly List<PendingDestroy> pending = new List<PendingDestroy>();
		private static readonly Dictionary<string, MethodInfo> methods = new Dictionary<string, MethodInfo>();
		private const BindingFlags AnyInstance = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;

		/// <summary>Runs count frames.</summary>
		public static void RunFrames(int count)
		{
			for (int i = 0; i < count; i++)
				RunFrame();
		}

		/// <summary>Runs frames until done() holds (checked before each frame), at most maxFrames; true when it held.</summary>
		public static bool RunFramesUntil(Func<bool> done, int maxFrames)
		{
			for (int i = 0; i < maxFrames; i++)
			{
				if (done())
					return true;
				RunFrame();
				if (WWW.Pending > 0)
					System.Threading.Thread.Sleep(1);
			}
			return done();
		}

		/// <summary>Destroys every object and sets the clock and the preferences back, for a fresh start.</summary>
		public static void Reset()
		{
			foreach (GameObject go in roots.ToArray())
				DestroyNow(go);
			roots.Clear();
			pending.Clear();
			Time.time = 0f;
			Time.unscaledTime = 0f;
			Time.frameCount = 0;
			Time.timeScale = 1f;
			PlayerPrefs.DeleteAll();
			AssetBundle.ClearRegisteredAssets();
		}

		private static void RunFrame()
		{
			List<MonoBehaviour> live = ActiveBehaviours();
			foreach (MonoBehaviour b in live)
				if (!b.started && IsLive(b))
				{
					b.started = true;
					Call(b, "Start", null, false);
				}
			// FixedUpdate runs exactly once per frame here, in step with Time.deltaTime; Unity
			// calls it on its own fixed timestep, so a Unity frame may get no call or several.
			foreach (MonoBehaviour b in live)
				if (IsLive(b))
					Call(b, "FixedUpdate", null, false);
			foreach (MonoBehaviour b in live)
				if (IsLive(b))
					Call(b, "Update", null, false);
			// Only enabled behaviours are in the list, because ActiveBehaviours filters on
			// enabled, so the coroutines of a disabled behaviour pause in this stub; Unity keeps
			// them running until the object is deactivated or destroyed.
			foreach (MonoBehaviour b in live)
				if (IsLive(b) || b.coroutines.Count > 0)
					StepCoroutines(b);
			foreach (MonoBehaviour b in live)
				if (IsLive(b))
					RunInvocations(b);
			foreach (MonoBehaviour b in live)
				if (IsLive(b))
					Call(b, "LateUpdate", null, false);
			foreach (PendingDestroy p in pending.ToArray())
				if (p.due <= Time.time)
				{
					pending.Remove(p);
					DestroyNow(p.target);
				}
			Time.frameCount++;
			Time.time += Time.deltaTime;
			Time.unscaledTime += Time.unscaledDeltaTime;
		}

		private static bool IsLive(MonoBehaviour b)
		{
			return !b.destroyed && b.enabled && b.gameObject != null && b.gameObject.activeInHierarchy;
		}

		private static List<MonoBehaviour> ActiveBehaviours()
		{
			List<MonoBehaviour> live = new List<MonoBehaviour>();
			foreach (GameObject root in roots.ToArray())
				foreach (GameObject go in root.transform.SelfAndDescendants(false))
					foreach (Component c in go.components)
						if (c is MonoBehaviour && ((MonoBehaviour)c).enabled)
							live.Add((MonoBehaviour)c);
			return live;
		}

		private static void RunInvocations(MonoBehaviour b)
		{
			foreach (Invocation i in b.invocations.ToArray())
			{
				if (i.due > Time.time || !b.invocations.Contains(i))
					continue;
				b.invocations.Remove(i);
				Call(b, i.method, null, false);
			}
		}

		private static void StepCoroutines(MonoBehaviour b)
		{
			foreach (Coroutine c in b.coroutines.ToArray())
				if (!c.done && Ready(c.waitingOn))
					StepCoroutine(c);
			b.coroutines.RemoveAll(c => c.done);
		}

		private static bool Ready(object waitingOn)
		{
			// WaitForEndOfFrame resumes here in the next frame's coroutine pass, after that
			// frame's Update; Unity resumes it at the end of the same frame.
			if (waitingOn == null || waitingOn is WaitForEndOfFrame || waitingOn is WaitForFixedUpdate)
				return true;
			WaitForSeconds w = waitingOn as WaitForSeconds;
			if (w != null)
				return Time.time >= w.until;
			WWW www = waitingOn as WWW;
			if (www != null)
				return www.isDone;
			AsyncOperation op = waitingOn as AsyncOperation;
			if (op != null)
				return op.isDone;
			Coroutine inner = waitingOn as Coroutine;
			if (inner != null)
				return inner.done;
			return true;
		}

		/// <summary>Runs a coroutine until it yields something to wait on, or ends.</summary>
		internal static void StepCoroutine(Coroutine c)
		{
			c.waitingOn = null;
			while (c.stack.Count > 0 && !c.done)
			{
				IEnumerator top = c.stack.Peek();
				bool more;
				try
				{
					more = top.MoveNext();
				}
				catch (Exception e)
				{
					Debug.LogException(e);
					c.done = true;
					return;
				}
				if (!more)
				{
					c.stack.Pop();
					continue;
				}
				object current = top.Current;
				if (current is IEnumerator)
				{
					c.stack.Push((IEnumerator)current);
					continue;
				}
				WaitForSeconds w = current as WaitForSeconds;
				if (w != null)
					w.until = Time.time + w.seconds;
				c.waitingOn = current;
				return;
			}
			c.done = true;
		}

		/// <summary>Calls a method by name on a component (any access, inherited too); false when it has none.</summary>
		internal static bool Call(Component target, string name, object arg, bool withArg)
		{
			MethodInfo m = Find(target.GetType(), name, withArg && arg != null ? arg.GetType() : null);
			if (m == null)
				return false;
			ParameterInfo[] ps = m.GetParameters();
			try
			{
				m.Invoke(target, ps.Length == 0 ? null : new object[] { arg });
			}
			catch (TargetInvocationException e)
			{
				Debug.LogException(e.InnerException);
			}
			return true;
		}

		internal static object Invoke(Component target, string name, object arg)
		{
			MethodInfo m = Find(target.GetType(), name, arg == null ? null : arg.GetType());
			if (m == null)
				return null;
			return m.Invoke(target, m.GetParameters().Length == 0 ? null : new object[] { arg });
		}

		private static MethodInfo Find(Type type, string name, Type argType)
		{
			string key = type.FullName + "::" + name + "::" + (argType == null ? "" : argType.FullName);
			MethodInfo found;
			if (methods.TryGetValue(key, out found))
				return found;
			for (Type t = type; t != null && found == null; t = t.BaseType)
				foreach (MethodInfo m in t.GetMethods(AnyInstance | BindingFlags.DeclaredOnly))
				{
					if (m.Name != name || m.IsGenericMethodDefinition)
						continue;
					ParameterInfo[] ps = m.GetParameters();
					if (ps.Length == 0 || (ps.Length == 1 && (argType == null ? !ps[0].ParameterType.IsValueType : ps[0].ParameterType.IsAssignableFrom(argType))))
					{
						found = m;
						if (ps.Length == (argType == null ? 0 : 1))
							break;
					}
				}
			methods[key] = found;
			return found;
		}

		internal static void Register(GameObject go) { roots.Add(go); }

		internal static void Root(GameObject go)
		{
			if (!roots.Contains(go))
				roots.Add(go);
		}

		internal static void Unroot(GameObject go) { roots.Remove(go); }

		internal static IEnumerable<GameObject> Roots() { return roots.ToArray(); }

		internal static IEnumerable<GameObject> AllGameObjects()
		{
			foreach (GameObject root in roots.ToArray())
				foreach (GameObject go in root.transform.SelfAndDescendants(true))
					yield return go;
		}

		/// <summary>A new component: Awake and OnEnable when its object is active.</summary>
		internal static void ComponentAdded(Component c)
		{
			MonoBehaviour b = c as MonoBehaviour;
			if (b != null && c.gameObject.activeInHierarchy)
				Wake(b);
		}

		private static void Wake(MonoBehaviour b)
		{
			if (!b.awoken)
			{
				b.awoken = true;
				Call(b, "Awake", null, false);
			}
			if (b.enabled && !b.destroyed)
				Call(b, "OnEnable", null, false);
		}

		internal static void EnabledChanged(Behaviour b, bool enabled)
		{
			MonoBehaviour mb = b as MonoBehaviour;
			if (mb == null)
				return;
			if (enabled)
				Wake(mb);
			else
				Call(mb, "OnDisable", null, false);
		}

		/// <summary>An object became active or inactive in the hierarchy: its behaviours and its children's wake or sleep.</summary>
		internal static void ActiveChanged(GameObject go, bool active)
		{
			foreach (GameObject g in go.transform.SelfAndDescendants(true))
			{
				if (g != go && !g.activeSelf)
					continue;
				if (active && !g.activeInHierarchy)
					continue;
				foreach (Component c in g.components.ToArray())
				{
					MonoBehaviour b = c as MonoBehaviour;
					if (b == null)
						continue;
					if (active)
						Wake(b);
					else if (b.enabled)
					{
						Call(b, "OnDisable", null, false);
						b.StopAllCoroutines();
					}
				}
			}
		}

		internal static void ScheduleDestroy(Object obj, float t)
		{
			PendingDestroy p = new PendingDestroy();
			p.target = obj;
			p.due = Time.time + t;
			pending.Add(p);
		}

		/// <summary>Destroys an object now: OnDisable and OnDestroy, detached from its parent.</summary>
		internal static void DestroyNow(Object obj)
		{
			if (obj.destroyed)
				return;
			GameObject go = obj as GameObject;
			if (go != null)
			{
				foreach (Transform child in go.transform.children.ToArray())
					DestroyNow(child.gameObject);
				bool active = go.activeInHierarchy;
				foreach (Component c in go.components.ToArray())
					DestroyComponent(c, active);
				if (go.transform.parent != null)
					go.transform.parent.children.Remove(go.transform);
				roots.Remove(go);
				go.destroyed = true;
				return;
			}
			Component comp = obj as Component;
			if (comp != null)
			{
				// Destroying a Transform here destroys its whole GameObject; Unity refuses to
				// destroy a Transform component and logs an error instead.
				if (comp is Transform)
				{
					DestroyNow(comp.gameObject);
					return;
				}
				DestroyComponent(comp, comp.gameObject != null && comp.gameObject.activeInHierarchy);
				comp.gameObject.components.Remove(comp);
				return;
			}
			obj.destroyed = true;
		}

		private static void DestroyComponent(Component c, bool active)
		{
			MonoBehaviour b = c as MonoBehaviour;
			if (b != null)
			{
				if (active && b.enabled)
					Call(b, "OnDisable", null, false);
				if (b.awoken)
					Call(b, "OnDestroy", null, false);
				b.coroutines.Clear();
				b.invocations.Clear();
			}
			c.destroyed = true;
		}

		/// <summary>Clones a GameObject tree: components and their fields, references inside the tree pointed at the copies.</summary>
		internal static GameObject Clone(GameObject original, Transform parent)
		{
			Dictionary<Object, Object> map = new Dictionary<Object, Object>();
			GameObject copy = CloneTree(original, map);
			copy.name = original.name + "(Clone)";
			foreach (KeyValuePair<Object, Object> pair in map)
				if (pair.Key is Component && !(pair.Key is Transform))
					CopyFields(pair.Key, pair.Value, map);
			if (parent != null)
				copy.transform.SetParent(parent, false);
			if (copy.activeInHierarchy)
				ActiveChanged(copy, true);
			return copy;
		}

		private static GameObject CloneTree(GameObject original, Dictionary<Object, Object> map)
		{
			GameObject copy = new GameObject(original.name);
			copy.SetActiveQuiet(original.activeSelf);
			copy.tag = original.tag;
			copy.layer = original.layer;
			copy.transform.localPosition = original.transform.localPosition;
			copy.transform.localRotation = original.transform.localRotation;
			copy.transform.localScale = original.transform.localScale;
			map[original] = copy;
			map[original.transform] = copy.transform;
			foreach (Component c in original.components)
			{
				if (c is Transform)
					continue;
				Component cc = (Component)Activator.CreateInstance(c.GetType(), true);
				cc.owner = copy;
				copy.components.Add(cc);
				map[c] = cc;
			}
			foreach (Transform child in original.transform.children)
			{
				GameObject cc = CloneTree(child.gameObject, map);
				Unroot(cc);
				cc.transform.SetParentQuiet(copy.transform);
			}
			return copy;
		}

		private static void CopyFields(Object from, Object to, Dictionary<Object, Object> map)
		{
			for (Type t = from.GetType(); t != null && t != typeof(MonoBehaviour) && t != typeof(Component); t = t.BaseType)
				foreach (FieldInfo f in t.GetFields(AnyInstance | BindingFlags.DeclaredOnly))
				{
					if (f.IsInitOnly || f.IsLiteral)
						continue;
					if (!f.IsPublic && f.GetCustomAttribute(typeof(SerializeField)) == null)
						continue;
					f.SetValue(to, CopyValue(f.GetValue(from), map, 0));
				}
			Behaviour b = from as Behaviour;
			if (b != null)
				((Behaviour)to).SetEnabledQuiet(b.enabled);
		}

		/// <summary>
		/// A new component's saved fields as Unity's serializer leaves them: a [Serializable] class
		/// value left null is created (and its own such fields in turn), so it is never null.
		/// </summary>
		internal static void CreateSerializedValues(object o, int depth = 0)
		{
			for (Type t = o.GetType(); t != null && t != typeof(MonoBehaviour) && t != typeof(Component) && t != typeof(object); t = t.BaseType)
				foreach (FieldInfo f in t.GetFields(AnyInstance | BindingFlags.DeclaredOnly))
				{
					Type ft = f.FieldType;
					if (f.IsInitOnly || f.IsLiteral || depth > 7 || f.GetValue(o) != null || (!f.IsPublic && f.GetCustomAttribute(typeof(SerializeField)) == null)
						|| !ft.IsClass || ft.IsAbstract || ft.IsArray || ft.IsGenericType || ft == typeof(string) || typeof(Object).IsAssignableFrom(ft) || typeof(Delegate).IsAssignableFrom(ft)
						|| !ft.IsDefined(typeof(SerializableAttribute), false) || ft.GetConstructor(AnyInstance, null, Type.EmptyTypes, null) == null)
						continue;
					object v = Activator.CreateInstance(ft, true);
					CreateSerializedValues(v, depth + 1);
					f.SetValue(o, v);
				}
		}

		/// <summary>
		/// A serialized value as Unity copies it: a reference into the cloned tree points at the
		/// copy; arrays, lists and [Serializable] classes are copied (each clone has its own), with
		/// the references inside them pointed at the copies too; anything else is kept as it is.
		/// </summary>
		private static object CopyValue(object v, Dictionary<Object, Object> map, int depth)
		{
			if (v == null)
				return null;
			Object uo = v as Object;
			if (!ReferenceEquals(uo, null))
			{
				Object mapped;
				return map.TryGetValue(uo, out mapped) ? mapped : v;
			}
			Type t = v.GetType();
			// Unity serializes nested values to a limited depth (no cycles).
			if (depth > 7 || t.IsValueType || t == typeof(string) || typeof(Delegate).IsAssignableFrom(t))
				return v;
			if (t.IsArray)
			{
				Array src = (Array)v;
				Array dst = Array.CreateInstance(t.GetElementType(), src.Length);
				for (int i = 0; i < src.Length; i++)
					dst.SetValue(CopyValue(src.GetValue(i), map, depth + 1), i);
				return dst;
			}
			if (t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>))
			{
				IList dst = (IList)Activator.CreateInstance(t);
				foreach (object item in (IList)v)
					dst.Add(CopyValue(item, map, depth + 1));
				return dst;
			}
			// A public or [SerializeField] field holding an object of a class without
			// [Serializable] is shared by the original and the clone here; Unity does not
			// serialize such a field, so the clone keeps what its own initializer gives.
			if (!t.IsDefined(typeof(SerializableAttribute), false))
				return v;
			object copy = t.GetConstructor(AnyInstance, null, Type.EmptyTypes, null) != null
				? Activator.CreateInstance(t, true)
				: System.Runtime.CompilerServices.RuntimeHelpers.GetUninitializedObject(t);
			for (Type c = t; c != null && c != typeof(object); c = c.BaseType)
				foreach (FieldInfo f in c.GetFields(AnyInstance | BindingFlags.DeclaredOnly))
				{
					if (f.IsInitOnly || f.IsLiteral)
						continue;
					if (!f.IsPublic && f.GetCustomAttribute(typeof(SerializeField)) == null)
						continue;
					f.SetValue(copy, CopyValue(f.GetValue(v), map, depth + 1));
				}
			return copy;
		}
	}
}
