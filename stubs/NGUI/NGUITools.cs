// Stand-in for NGUI (outside code that no registry serves; not rebuilt here): the NGUITools
// helpers the game's scripts call, with only the members they call.
using UnityEngine;

/// <summary>Helpers for UI objects.</summary>
public static class NGUITools
{
	/// <summary>The middles of the left, top, right and bottom edges of an orthographic camera's
	/// view, in world space: orthographicSize is half the view's height, and the width follows the
	/// screen's shape (times the camera's viewport rect).</summary>
	public static Vector3[] GetSides(Camera cam)
	{
		float halfHeight = cam.orthographicSize;
		float screenHeight = Screen.height * cam.rect.height;
		float aspect = screenHeight > 0f ? Screen.width * cam.rect.width / screenHeight : 1f;
		float halfWidth = halfHeight * aspect;
		Vector3 c = cam.transform.position;
		return new Vector3[]
		{
			c + new Vector3(-halfWidth, 0f, 0f),
			c + new Vector3(0f, halfHeight, 0f),
			c + new Vector3(halfWidth, 0f, 0f),
			c + new Vector3(0f, -halfHeight, 0f)
		};
	}
}
