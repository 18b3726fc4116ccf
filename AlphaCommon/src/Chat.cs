/*
 * Channel change sends an int channel number, and the notify returns that channel's
 * ChatChannelData.
 */
using SelleRia.Common;
using Newtonsoft.Json;

namespace AlphaCommon
{
    /// <summary>
    /// 채팅 채널 변경
    /// </summary>
    public class ChatChannelChangeRequest : BaseRequest
    {
        [JsonProperty("A")]
        public int Number;
    }

    public class ChatChannelChangeNotify : BaseNotify
    {
        /// <summary>
        /// Serialized under key H rather than A.
        /// </summary>
        [JsonProperty("H")]
        public ChatChannelData Channel;
    }
}
