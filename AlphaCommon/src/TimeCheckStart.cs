/*
 * Starts a turn timer. The request names the team under key A and its remaining seconds under key
 * B, and the notify carries no fields.
 */
using Newtonsoft.Json;
using SelleRia.Common;

namespace AlphaCommon
{
    /// <summary>
    /// 시간 체크 시작
    /// </summary>
    public class TimeCheckStartRequest : BaseRequest
    {
        /// <summary>
        /// 팀
        /// </summary>
        [JsonProperty("A")]
        public ePlayTeamType Team;

        /// <summary>
        /// 남은 초
        /// </summary>
        [JsonProperty("B")]
        public int RemainSecond;
    }

    public class TimeCheckStartNotify : BaseNotify
    {
    }
}
