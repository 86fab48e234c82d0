using UnityEngine;

/// <summary>
/// The camera that draws skill effects into a texture; a skill board (SkillBoardController) shows
/// that texture through its material.
/// </summary>
public class EffectCameraController : MonoBehaviour
{
	/// <summary>The texture this object's camera draws into (its target texture).</summary>
	public RenderTexture renderTex
	{
		get { return GetComponent<Camera>().targetTexture; }
	}
}
