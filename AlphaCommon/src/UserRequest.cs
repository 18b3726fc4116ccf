/*
 * Account creation sends a nickname string under key A, and the notify returns a nickname under
 * the same key.
 */
using SelleRia.Common;
using Newtonsoft.Json;

namespace AlphaCommon
{
    /// <summary>
    /// 유저 정보 생성
    /// </summary>
    public class UserCreateRequest : BaseRequest
    {
        [JsonProperty("A")]
        public string Nick;
    }

    public class UserCreateNotify : BaseNotify
    {
        [JsonProperty("A")]
        public string Nick;
    }
}
