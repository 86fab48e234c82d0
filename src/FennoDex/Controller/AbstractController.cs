using FennoDex.Lua;

namespace FennoDex.Controller
{
	/// <summary>
	/// Base of the game's controllers: a LuaWrapper whose objects can be clicked (onClick, called by
	/// the scene's input handling) and returned to a clean state (reset, called when a pooled object
	/// goes back to the cache). Both do nothing unless a controller overrides them.
	/// </summary>
	public abstract class AbstractController : LuaWrapper
	{
		protected AbstractController()
		{
		}

		/// <summary>
		/// The object was clicked or tapped.
		/// </summary>
		public virtual void onClick()
		{
		}

		/// <summary>
		/// Puts the object back in its starting state so it can be used again.
		/// </summary>
		public virtual void reset()
		{
		}
	}
}
