using FennoDex.StateMachine;
using UnityEngine;

namespace FennoDex.Scene
{
	/// <summary>
	/// Base of a scene's camera: holds the object's 2D Toolkit camera and Unity camera (found by
	/// init, or by a subclass's initBK for a background camera), the drag flags the subclasses'
	/// dragging reads and writes, and a state machine through which click handlers take the camera
	/// over (a shop view, a dungeon view...), each state being run by the handler that pushed it.
	/// </summary>
	public class SceneCamera : MonoBehaviour
	{
		/// <summary>
		/// The 2D Toolkit camera on this object; null until init (or initBK) runs.
		/// </summary>
		public tk2dCamera tkCamera { get; set; }

		/// <summary>
		/// The Unity camera on this object, used to turn taps into hits; null until init (or
		/// initBK) runs.
		/// </summary>
		public Camera unityCamera { get; set; }

		/// <summary>
		/// States that drive the camera for a while; empty when the player drags it freely.
		/// </summary>
		public FSM fsm { get; private set; } = new FSM();

		/// <summary>
		/// Whether the player may drag the camera. On unless a caller switches it off.
		/// </summary>
		public bool DragSwitch { get; set; } = true;

		/// <summary>
		/// True on a frame in which the camera is being dragged.
		/// </summary>
		public bool isDraging { get; protected set; }

		/// <summary>
		/// True while a hero is being moved in the scene (the hero-go-home panel is open).
		/// </summary>
		public bool isMoveHero { get; set; }

		/// <summary>
		/// Drag speed: a drag moves the camera by the "Mouse X" axis times xSpeed times 0.5, so the
		/// default moves it one unit per axis unit.
		/// </summary>
		public float xSpeed = 2f;

		/// <summary>
		/// Finds this object's 2D Toolkit camera and Unity camera. The scene controller calls it
		/// before it reads tkCamera or unityCamera.
		/// </summary>
		public void init()
		{
			tkCamera = gameObject.GetComponent<tk2dCamera>();
			unityCamera = gameObject.GetComponent<Camera>();
		}
	}
}
