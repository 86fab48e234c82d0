/*
 * A named event that carries a parameter dictionary. The dictionary is created on first access, so
 * Param never returns null and callers can add entries directly.
 */
using System.Collections.Generic;
namespace FennoDex.Event
{
    public class GameEvent:IEvent
    {
        private Dictionary<string,object> _param;
        public GameEvent(string name)
        {
            this.Name = name;
        }
        public virtual string Name {
            get;
            set;}
        public Dictionary<string,object> Param {
            get {
                if(_param == null)
                    _param = new Dictionary<string, object>();
                return _param;}
            }
    }
}
