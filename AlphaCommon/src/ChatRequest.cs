using Newtonsoft.Json;
using SelleRia.Common;

namespace AlphaCommon
{
    /// <summary>
    /// 서버로 전송 하는 채팅
    /// </summary>
    public class ChatRequest : BaseRequest
    {
        /// <summary>
        /// Names are shortened to N and M on the wire.
        /// </summary>
        [JsonProperty("N")]
        public string Name;
        [JsonProperty("M")]
        public string Message;
    }
}
