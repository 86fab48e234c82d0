/*
 * Holds a period, typed as DateTime, and getName returns the fixed name "CycleTimeEvent".
 */
using System;
namespace FennoDex.Event.TimeEvent
{
    public class CycleTimeEvent
    {
        public CycleTimeEvent()
        {
        }
        private DateTime _period;
        public DateTime Period
        {
            get { return _period; }
            set { _period = value; }
        }
        public string getName()
        {
            return "CycleTimeEvent";
        }
    }
}
