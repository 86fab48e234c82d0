namespace FennoDex.Controller
{
	/// <summary>
	/// Controller of an object that does its work frame by frame in its own Update or LateUpdate,
	/// such as an effect, a mask animation or a building button.
	/// </summary>
	public class FrameController : AbstractController
	{
	}
}
