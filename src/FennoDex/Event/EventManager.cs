using FennoDex.Action;
using FennoDex.Application;
using UnityEngine;

namespace FennoDex.Event
{
    /// <summary>
    /// Hands events to the ActionProcessors on a target object, whose actions fire on the event's
    /// name: at once, or queued on the application to run in a later frame.
    /// </summary>
    public class EventManager
    {
        private static EventManager _instance;

        public static EventManager Instance
        {
            get
            {
                if (_instance == null)
                {
                    _instance = new EventManager();
                }
                return _instance;
            }
        }

        /// <summary>
        /// Queues the event on the application's executable stack; it reaches the target's
        /// processors when the application's Update runs it.
        /// </summary>
        public void pushEvent(IEvent e, GameObject target)
        {
            FennoDexApplication.FrameExcutable frame = new FennoDexApplication.FrameExcutable();
            frame.func = delegate { pushEventAndExcute(e, target); };
            FennoDexApplication.Instance.ExecutableStack.AddLast(frame);
        }

        /// <summary>
        /// Hands the event to the target's processors now. A destroyed target gets nothing.
        /// </summary>
        public void pushEventAndExcute(IEvent e, GameObject target)
        {
            if (target == null)
            {
                return;
            }
            foreach (ActionProcessor processor in target.GetComponents<ActionProcessor>())
            {
                processor.executeEvent(e);
            }
        }

        /// <summary>
        /// Drops the events still queued.
        /// </summary>
        public void clear()
        {
            FennoDexApplication.Instance.clearExecutableStack();
        }
    }
}
