/*
 * Login request carrying an ID and password, serialized under short JSON keys A and B.
 */
using Newtonsoft.Json;
using SelleRia.Common;

namespace AlphaCommon
{
    /// <summary>
    /// 로그인 요청
    /// </summary>
    public class LoginRequest : BaseRequest
    {
        [JsonProperty("A")]
        public string ID;
        [JsonProperty("B")]
        public string Password;
    }
}
