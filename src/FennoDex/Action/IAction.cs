using FennoDex.Event;

namespace FennoDex.Action
{
    /// <summary>
    /// Something that runs when an event fires it, and can be paused, resumed and reset.
    /// </summary>
    public interface IAction
    {
        void execute(IEvent e);

        void pause();

        void resume();

        void reset();
    }
}
