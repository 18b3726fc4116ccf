/*
 * A chat request carries only an int chat type, and its notify has no fields.
 */
using SelleRia.Common;
using Newtonsoft.Json;

namespace AlphaCommon
{
    /// <summary>
    /// 채팅
    /// </summary>
    public class PlayChatRequest : BaseRequest
    {
        [JsonProperty("A")]
        public int ChatType;
    }

    public class PlayChatNotify : BaseNotify
    {
    }
}
