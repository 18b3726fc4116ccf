/*
 * A test request and notify each carry one string under JSON key D, and the request class also
 * holds a static key string.
 */
using Newtonsoft.Json;
using SelleRia.Common;

namespace AlphaCommon
{
    /// <summary>
    /// 테스트하는 request
    /// </summary>
    public class TestByteRequest : BaseRequest
    {
        /// <summary>
        /// JsonIgnore keeps this field out of the serialized message.
        /// </summary>
        [JsonIgnore]
        public static string EncryptKey = "YOUR_ENCRYPT_KEY";

        [JsonProperty("D")]
        public string Data;
    }

    public class TestByteNotify : BaseNotify
    {
        [JsonProperty("D")]
        public string Data;
    }
}
