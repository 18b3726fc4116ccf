/*
 * Ends a turn timer with the same team and remaining-seconds fields as the start request, while
 * the notify carries no data.
 */
using Newtonsoft.Json;
using SelleRia.Common;

namespace AlphaCommon
{
    /// <summary>
    /// 시간 체크 종료
    /// </summary>
    public class TimeCheckEndRequest : BaseRequest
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

    public class TimeCheckEndNotify : BaseNotify
    {
    }
}
