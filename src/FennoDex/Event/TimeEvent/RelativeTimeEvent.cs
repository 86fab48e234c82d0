/*
 * Holds a duration, typed as DateTime, and getName returns the fixed name "RelativeTimeEvent".
 */
using System;
namespace FennoDex.Event.TimeEvent
{
    public class RelativeTimeEvent
    {
        public RelativeTimeEvent()
        {
        }
        private DateTime _duration;
        public DateTime Duration
        {
            get { return _duration; }
            set { _duration = value; }
        }
        public string getName()
        {
            return "RelativeTimeEvent";
        }
    }
}
