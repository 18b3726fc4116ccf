/*
 * Carries a game event as a category, a number and a string-to-int data map; subclasses of IEvent
 * turn that map into typed fields through BaseToCustom and back into a PlayEvent through
 * ToBaseCast.
 */
using System.Collections.Generic;
using Newtonsoft.Json;
using SelleRia.Common;

namespace AlphaCommon
{
    [ProtocolMember]
    public class PlayEvent
    {
        [JsonProperty("A")]
        public PlayEventType Category;
        [JsonProperty("B")]
        public int Number;

        /// <summary>
        /// Only Datas reaches the new object through BaseToCustom, so Category and Number on the
        /// result keep their defaults unless the caller sets them.
        /// </summary>
        public T Cast<T>() where T : IEvent, new()
        {
            var newObj = new T();
            newObj.BaseToCustom(Datas);
            return newObj;
        }
        [JsonProperty("C")]
        public Dictionary<string, int> Datas = new Dictionary<string, int>();
    }

    public abstract class IEvent
    {
        public PlayEventType Category;
        public int Number;
        public abstract void BaseToCustom(Dictionary<string, int> datas);
        public abstract PlayEvent ToBaseCast();
    }
}
