// Stand-in for the Unity engine (a host program, not rebuilt here): the camera settings and render
// texture format used to snapshot a posed avatar into a texture; kept as plain state, nothing is drawn.
namespace UnityEngine
{
	/// <summary>What a camera clears its target to before drawing.</summary>
	public enum CameraClearFlags { Skybox = 1, Color = 2, SolidColor = 2, Depth = 3, Nothing = 4 }

	/// <summary>Pixel layout of a render texture.</summary>
	public enum RenderTextureFormat { ARGB32 = 0, Depth = 1, ARGBHalf = 2, RGB565 = 4, ARGB4444 = 5, ARGB1555 = 6, Default = 7 }

	public partial class Camera
	{
		public CameraClearFlags clearFlags { get; set; } = CameraClearFlags.Skybox;
		/// <summary>Older name of orthographic.</summary>
		public bool isOrthoGraphic { get { return orthographic; } set { orthographic = value; } }
		public float nearClipPlane { get; set; } = 0.3f;
		public float farClipPlane { get; set; } = 1000f;
	}

	public partial class RenderTexture
	{
		public RenderTextureFormat format { get; set; }
		public RenderTexture(int width, int height, int depth, RenderTextureFormat format) : this(width, height, depth) { this.format = format; }
	}
}
