// Stand-in for the Unity engine (a host program, not rebuilt here): the Transform keeps the
// parent/child tree and plain positions (a child's world position is its parent's plus its local
// one; rotation and scale are stored, not composed: nothing is rendered).
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	/// <summary>Place of a GameObject in the tree, with its position, rotation and scale.</summary>
	public partial class Transform : Component, IEnumerable
	{
		private Transform parentTransform;
		internal readonly List<Transform> children = new List<Transform>();

		public Vector3 localPosition { get; set; }
		public Quaternion localRotation { get; set; } = Quaternion.identity;
		public Vector3 localScale { get; set; } = Vector3.one;

		public Vector3 position
		{
			get { return parentTransform == null ? localPosition : parentTransform.position + localPosition; }
			set { localPosition = parentTransform == null ? value : value - parentTransform.position; }
		}

		public Quaternion rotation { get { return localRotation; } set { localRotation = value; } }

		public Vector3 eulerAngles { get { return localRotation.eulerAngles; } set { localRotation = Quaternion.Euler(value); } }

		public Vector3 forward { get { return new Vector3(0, 0, 1); } }
		public Vector3 up { get { return new Vector3(0, 1, 0); } }
		public Vector3 right { get { return new Vector3(1, 0, 0); } }

		public Transform parent
		{
			get { return parentTransform; }
			set { SetParent(value, true); }
		}

		public Transform root
		{
			get
			{
				Transform t = this;
				while (t.parentTransform != null)
					t = t.parentTransform;
				return t;
			}
		}

		public int childCount { get { return children.Count; } }

		public void SetParent(Transform p) { SetParent(p, true); }

		/// <summary>Moves this object under p (null: to the scene root).</summary>
		public void SetParent(Transform p, bool worldPositionStays)
		{
			if (p == parentTransform)
				return;
			Vector3 world = position;
			bool wasActive = gameObject.activeInHierarchy;
			if (parentTransform != null)
				parentTransform.children.Remove(this);
			else
				Engine.Unroot(gameObject);
			parentTransform = p;
			if (p != null)
				p.children.Add(this);
			else
				Engine.Root(gameObject);
			if (worldPositionStays)
				position = world;
			bool nowActive = gameObject.activeInHierarchy;
			if (wasActive != nowActive)
				Engine.ActiveChanged(gameObject, nowActive);
		}

		internal void SetParentQuiet(Transform p)
		{
			parentTransform = p;
			p.children.Add(this);
		}

		public Transform GetChild(int index) { return children[index]; }

		/// <summary>Finds a child by name, or by a path such as "a/b" below this one; an empty part names no child.</summary>
		public Transform Find(string path)
		{
			Transform t = this;
			foreach (string part in path.Split('/'))
			{
				Transform next = null;
				foreach (Transform c in t.children)
					if (c.gameObject.name == part)
					{
						next = c;
						break;
					}
				if (next == null)
					return null;
				t = next;
			}
			return t;
		}

		public Transform FindChild(string path) { return Find(path); }

		public void Translate(Vector3 translation) { localPosition = localPosition + translation; }

		public void Translate(float x, float y, float z) { Translate(new Vector3(x, y, z)); }

		public Vector3 InverseTransformPoint(Vector3 p) { return p - position; }

		public IEnumerator GetEnumerator() { return children.ToArray().GetEnumerator(); }

		internal IEnumerable<GameObject> SelfAndDescendants(bool includeInactive)
		{
			if (!includeInactive && !gameObject.activeInHierarchy)
				yield break;
			yield return gameObject;
			foreach (Transform c in children.ToArray())
				foreach (GameObject go in c.SelfAndDescendants(includeInactive))
					yield return go;
		}
	}
}
