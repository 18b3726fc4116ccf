using System;
using System.Collections.Generic;

using SelleRia.Common;

namespace SelleRia.Client
{
    /// <summary>
    /// Base of the notify handlers: WebClient is set by the SmurfWebClient that owns the handler.
    /// </summary>
    public abstract class BaseNotifyHandler
    {
        public SmurfWebClient WebClient { get; internal set; }

        /// <summary>
        /// Registers the game's messages on a newly made socket.
        /// </summary>
        public abstract void OnSessionSetting(JsonWebSocket webSocket);

        public abstract bool AddEvent<T>(string name, Action<T> addEvent);

        public abstract bool RemoveEvent(string name, object removeEvent);

        /// <summary>
        /// Decodes the transport's own seed-0 notifies; null for any other type, which the game's
        /// handler decodes.
        /// </summary>
        public virtual object DeserializeObject(string json, Type type)
        {
            if (type == typeof(PrivateCertifyNotify))
            {
                var val = new PrivateCertifyNotify();
                MiniJsonConvert.Deserialize_PrivateCertifyNotify(ref val, _Parse(json));
                return val;
            }
            if (type == typeof(PrivateP2PEnable))
            {
                var val = new PrivateP2PEnable();
                MiniJsonConvert.Deserialize_PrivateP2PEnable(ref val, _Parse(json));
                return val;
            }
            if (type == typeof(PrivateSyncSamplingNotify))
            {
                var val = new PrivateSyncSamplingNotify();
                MiniJsonConvert.Deserialize_PrivateSyncSamplingNotify(ref val, _Parse(json));
                return val;
            }
            return null;
        }

        static Dictionary<string, object> _Parse(string json)
        {
            return (Dictionary<string, object>)MiniJSON.Json.Deserialize(json) ?? new Dictionary<string, object>();
        }
    }
}
