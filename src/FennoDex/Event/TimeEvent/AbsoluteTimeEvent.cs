/*
 * Holds a target DateTime for an event, and getName reports the fixed type name
 * "AbsoluteTimeEvent".
 */
using System;
namespace FennoDex.Event.TimeEvent
{
    public class AbsoluteTimeEvent
    {
        public AbsoluteTimeEvent()
        {
        }
        private DateTime _targetTime;
        public DateTime TargetTime
        {
            get { return _targetTime; }
            set { _targetTime = value; }
        }
        public string getName()
        {
            return "AbsoluteTimeEvent";
        }
    }
}
