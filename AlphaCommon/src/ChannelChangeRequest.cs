/*
 * Request carrying one channel index, serialized under JSON key C.
 */
using Newtonsoft.Json;
using SelleRia.Common;

namespace AlphaCommon
{
    public class ChannelChangeRequest : BaseRequest
    {
        [JsonProperty("C")]
        public int ChannelIndex;
    }
}
