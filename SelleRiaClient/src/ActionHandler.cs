using System;
using System.Collections.Generic;

namespace SelleRia.Client
{
    /// <summary>
    /// A message name and the game's handler for it.
    /// </summary>
    public class ActionData
    {
        public string Name;
        public Delegate Event;

        public ActionData(string name, Delegate eventHandler)
        {
            Name = name;
            Event = eventHandler;
        }
    }

    /// <summary>
    /// Subscribes game handlers on the client's notify handler and remembers them, so Release
    /// removes exactly what was added. A null client subscribes nothing.
    /// </summary>
    public class ActionHandler
    {
        ISmurfWebClient client;
        List<ActionData> actions = new List<ActionData>();

        public ActionHandler(ISmurfWebClient client)
        {
            this.client = client;
        }

        public void AddEvent<T>(ActionData data)
        {
            if (client == null || client.Stub == null)
                return;
            if (client.Stub.AddEvent<T>(data.Name, data.Event as Action<T>))
                actions.Add(data);
        }

        public void Release()
        {
            foreach (var data in actions)
                client.Stub.RemoveEvent(data.Name, data.Event);
            actions.Clear();
        }
    }
}
