namespace FennoDex.Controller
{
	/// <summary>
	/// Controller of a plain object, such as a UI panel or list item, that works through the calls
	/// made on it rather than through work of its own every frame.
	/// </summary>
	public class NormalController : AbstractController
	{
	}
}
