// Stand-in for the Unity engine (a host program, not rebuilt here): cameras, physics rays,
// renderers, animators and particle systems, kept as plain state (nothing is drawn or simulated).
using System;

namespace UnityEngine
{
	/// <summary>A camera; converts between screen and world by plain offsets.</summary>
	public partial class Camera : Behaviour
	{
		public static Camera main { get { return Object.FindObjectOfType<Camera>(); } }
		public float orthographicSize { get; set; } = 1f;
		public bool orthographic { get; set; } = true;
		public float depth { get; set; }
		public int cullingMask { get; set; } = -1;
		public Color backgroundColor { get; set; }
		public RenderTexture targetTexture { get; set; }
		public Rect rect { get; set; } = new Rect(0, 0, 1, 1);
		public Vector3 WorldToScreenPoint(Vector3 position) { return position - transform.position; }
		public Vector3 ScreenToWorldPoint(Vector3 position) { return position + transform.position; }
		public Vector3 ViewportToWorldPoint(Vector3 position) { return ScreenToWorldPoint(position); }
		public Ray ScreenPointToRay(Vector3 position) { return new Ray(ScreenToWorldPoint(position), Vector3.forward); }
	}

	/// <summary>A texture a camera draws into.</summary>
	public partial class RenderTexture : Texture
	{
		public RenderTexture(int width, int height, int depth) { this.width = width; this.height = height; }
	}

	/// <summary>A ray from an origin along a direction.</summary>
	public partial struct Ray
	{
		public Vector3 origin;
		public Vector3 direction;
		public Ray(Vector3 origin, Vector3 direction) { this.origin = origin; this.direction = direction; }
	}

	/// <summary>What a ray hit.</summary>
	public partial struct RaycastHit
	{
		public Vector3 point { get; set; }
		public float distance { get; set; }
		public Collider collider { get; set; }
		public Transform transform { get { return collider == null ? null : collider.transform; } }
	}

	/// <summary>Ray casts against colliders: a ray hits the first active box collider whose bounds it passes through in x and y.</summary>
	public static partial class Physics
	{
		public static bool Raycast(Ray ray, out RaycastHit hit) { return Raycast(ray, out hit, float.PositiveInfinity); }

		public static bool Raycast(Ray ray, out RaycastHit hit, float maxDistance)
		{
			foreach (BoxCollider box in Object.FindObjectsOfType<BoxCollider>())
			{
				if (!box.enabled)
					continue;
				Vector3 c = box.transform.position + box.center;
				if (Math.Abs(ray.origin.x - c.x) <= box.size.x / 2 && Math.Abs(ray.origin.y - c.y) <= box.size.y / 2)
				{
					hit = new RaycastHit();
					hit.collider = box;
					hit.point = new Vector3(ray.origin.x, ray.origin.y, c.z);
					hit.distance = Math.Abs(c.z - ray.origin.z);
					return true;
				}
			}
			hit = new RaycastHit();
			return false;
		}
	}

	/// <summary>A shape that rays and clicks can hit.</summary>
	public partial class Collider : Component
	{
		public bool enabled { get; set; } = true;
		public bool isTrigger { get; set; }
	}

	/// <summary>A box-shaped collider.</summary>
	public partial class BoxCollider : Collider
	{
		public Vector3 center { get; set; }
		public Vector3 size { get; set; } = Vector3.one;
		public Bounds bounds { get { return new Bounds(transform.position + center, size); } }
	}

	/// <summary>An axis-aligned box in world space.</summary>
	public partial struct Bounds
	{
		public Vector3 center;
		public Vector3 size;
		public Bounds(Vector3 center, Vector3 size) { this.center = center; this.size = size; }
		public Vector3 min { get { return center - size / 2; } }
		public Vector3 max { get { return center + size / 2; } }
	}

	/// <summary>Draws an object; here only its switches and material are kept.</summary>
	public partial class Renderer : Component
	{
		public bool enabled { get; set; } = true;
		public Material material { get; set; } = new Material();
		public int sortingOrder { get; set; }
		public string sortingLayerName { get; set; }
	}

	/// <summary>A trail drawn behind a moving object.</summary>
	public partial class TrailRenderer : Renderer
	{
		public float time { get; set; }
	}

	/// <summary>The surface settings of a renderer.</summary>
	public partial class Material : Object
	{
		public Color color { get; set; } = Color.white;
		public Texture mainTexture { get; set; }
		public Shader shader { get; set; }
		public Material() { }
		public Material(Shader shader) { this.shader = shader; }
		/// <summary>Only the main texture ("_MainTex") is kept.</summary>
		public void SetTexture(string name, Texture value) { if (name == "_MainTex") mainTexture = value; }
	}

	/// <summary>A shader, found by name.</summary>
	public partial class Shader : Object
	{
		public static Shader Find(string name) { Shader s = new Shader(); s.name = name; return s; }
	}

	/// <summary>How an Animator counts time.</summary>
	public enum AnimatorUpdateMode { Normal = 0, AnimatePhysics = 1, UnscaledTime = 2 }

	/// <summary>Plays state-machine animations; here it keeps the state and parameters it is given.</summary>
	public partial class Animator : Behaviour
	{
		private readonly System.Collections.Generic.Dictionary<string, object> parameters = new System.Collections.Generic.Dictionary<string, object>();
		public AnimatorUpdateMode updateMode { get; set; }
		public float speed { get; set; } = 1f;
		public string currentState { get; private set; }
		public void Play(string stateName) { currentState = stateName; }
		public void Play(string stateName, int layer) { currentState = stateName; }
		public void Play(string stateName, int layer, float normalizedTime) { currentState = stateName; }
		public void SetBool(string name, bool value) { parameters[name] = value; }
		public void SetInteger(string name, int value) { parameters[name] = value; }
		public int GetInteger(string name) { object v; return parameters.TryGetValue(name, out v) && v is int ? (int)v : 0; }
		/// <summary>No transitions run here: a state is entered at once.</summary>
		public bool IsInTransition(int layerIndex) { return false; }
		/// <summary>The state last played.</summary>
		public AnimatorStateInfo GetCurrentAnimatorStateInfo(int layerIndex) { return new AnimatorStateInfo(currentState); }
	}

	/// <summary>The state an Animator is in, known by name.</summary>
	public partial struct AnimatorStateInfo
	{
		private readonly string stateName;
		internal AnimatorStateInfo(string stateName) { this.stateName = stateName; }
		/// <summary>True for the state's own name or its path "Base Layer.name".</summary>
		public bool IsName(string name)
		{
			if (stateName == null)
				return false;
			return name == stateName || name == "Base Layer." + stateName;
		}
	}

	/// <summary>One clip of a legacy Animation.</summary>
	public partial class AnimationState
	{
		public float speed { get; set; } = 1f;
		public float time { get; set; }
		public float length { get; set; }
		public string name { get; set; }
	}

	/// <summary>Legacy clip player: clips by name, the one playing.</summary>
	public partial class Animation : Behaviour, System.Collections.IEnumerable
	{
		private readonly System.Collections.Generic.Dictionary<string, AnimationState> states = new System.Collections.Generic.Dictionary<string, AnimationState>();
		private string playing;
		public AnimationState this[string name]
		{
			get
			{
				AnimationState s;
				if (!states.TryGetValue(name, out s))
				{
					s = new AnimationState();
					s.name = name;
					states[name] = s;
				}
				return s;
			}
		}
		public bool isPlaying { get { return playing != null; } }
		public bool Play() { return true; }
		public bool Play(string name) { playing = name; return true; }
		public void Stop() { playing = null; }
		public System.Collections.IEnumerator GetEnumerator() { return states.Values.GetEnumerator(); }
	}

	/// <summary>A particle effect: play state only.</summary>
	public partial class ParticleSystem : Component
	{
		public bool isPlaying { get; private set; }
		public bool isStopped { get { return !isPlaying; } }
		public float duration { get; set; } = 1f;
		public bool loop { get; set; }
		public Color startColor { get; set; } = Color.white;
		public void Play() { isPlaying = true; }
		public void Play(bool withChildren) { Play(); }
		public void Stop() { isPlaying = false; }
		public void Stop(bool withChildren) { Stop(); }
		public void Clear() { }
		public void Simulate(float t) { }
		public void Simulate(float t, bool withChildren, bool restart) { }
	}

	/// <summary>Keys of the keyboard (and the Android back button as Escape).</summary>
	public enum KeyCode { None = 0, Escape = 27, Space = 32, Return = 13, Mouse0 = 323 }

	/// <summary>A finger on the screen.</summary>
	public partial struct Touch
	{
		public Vector2 position { get; set; }
	}

	/// <summary>Keyboard, mouse and touch input; nothing is pressed unless a test sets it.</summary>
	public static partial class Input
	{
		public static Vector3 mousePosition { get; set; }
		public static int touchCount { get { return touches.Length; } }
		public static Touch[] touches { get; set; } = new Touch[0];
		public static bool GetKeyDown(KeyCode key) { return false; }
		/// <summary>Mouse buttons that go down in the current frame; a test sets them for the frame of a press.</summary>
		public static System.Collections.Generic.HashSet<int> buttonsDown { get; set; } = new System.Collections.Generic.HashSet<int>();
		/// <summary>Mouse buttons that come up in the current frame; a test sets them for the frame of a release.</summary>
		public static System.Collections.Generic.HashSet<int> buttonsUp { get; set; } = new System.Collections.Generic.HashSet<int>();
		public static bool GetMouseButtonDown(int button) { return buttonsDown.Contains(button); }
		public static bool GetMouseButtonUp(int button) { return buttonsUp.Contains(button); }
		public static bool GetMouseButton(int button) { return false; }
		public static Touch GetTouch(int index) { return touches[index]; }
	}

	/// <summary>The platform the game runs on.</summary>
	public enum RuntimePlatform { OSXEditor = 0, OSXPlayer = 1, WindowsPlayer = 2, WindowsEditor = 7, IPhonePlayer = 8, Android = 11, LinuxPlayer = 13, LinuxEditor = 16 }

	/// <summary>The screen's size.</summary>
	public static partial class Screen
	{
		public static int width { get; set; } = 1280;
		public static int height { get; set; } = 720;
	}
}

namespace UnityEngine
{
	/// <summary>3D text: its string and colour are kept.</summary>
	public partial class TextMesh : Component
	{
		public string text { get; set; } = "";
		public Color color { get; set; } = Color.white;
		public int fontSize { get; set; }
	}
}
