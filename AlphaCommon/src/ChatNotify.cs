/*
 * Empty chat notification plus a chat payload whose name and message serialize as N and M.
 */
using Newtonsoft.Json;
using SelleRia.Common;

namespace AlphaCommon
{
    public class ChatNotify : BaseNotify
    {
    }

    [ProtocolMember]
    public class ChatOneWayMessage
    {
        [JsonProperty("N")]
        public string Name;
        [JsonProperty("M")]
        public string Message;
    }
}
