// Stand-in for 2D Toolkit (tk2d; outside code that no registry serves, not rebuilt here): the
// camera and the progress bar the game's scripts call, with only the members they call. Nothing
// is drawn.
using UnityEngine;

/// <summary>Settings of a tk2d camera.</summary>
public class tk2dCameraSettings
{
	/// <summary>Screen pixels per world unit of an orthographic camera.</summary>
	public float orthographicPixelsPerMeter = 100f;
}

/// <summary>A 2D camera: its settings and the resolution it renders at (the screen's).</summary>
public class tk2dCamera : MonoBehaviour
{
	// Each camera has its own settings object (a field Instantiate would share is not used).
	private readonly tk2dCameraSettings cameraSettings = new tk2dCameraSettings();

	public tk2dCameraSettings CameraSettings { get { return cameraSettings; } }

	/// <summary>The screen's size in pixels.</summary>
	public Vector2 TargetResolution { get { return new Vector2(Screen.width, Screen.height); } }
}

/// <summary>A bar filled to a value from 0 to 1.</summary>
public class tk2dUIProgressBar : MonoBehaviour
{
	[SerializeField] private float percent;

	public float Value { get { return percent; } set { percent = Mathf.Clamp01(value); } }
}
