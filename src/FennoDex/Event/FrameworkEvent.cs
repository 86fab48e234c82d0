namespace FennoDex.Event
{
    /// <summary>
    /// An event raised by the framework itself (server errors, connection changes) rather than by
    /// the game.
    /// </summary>
    public class FrameworkEvent : GameEvent
    {
        public FrameworkEvent(string name) : base(name)
        {
        }
    }
}
