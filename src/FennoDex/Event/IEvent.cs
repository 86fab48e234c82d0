using System.Collections.Generic;

namespace FennoDex.Event
{
    /// <summary>
    /// A named event with its parameters, handed to the actions whose fireKey matches the name.
    /// </summary>
    public interface IEvent
    {
        string Name { get; set; }

        Dictionary<string, object> Param { get; }
    }
}
