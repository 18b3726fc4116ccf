/*
 * Carries the mulligan step: a request with one flag, and a reply holding the hand as GameCardData
 * together with that flag.
 */
using System;
using System.Collections.Generic;
using Newtonsoft.Json;
using SelleRia.Common;

namespace AlphaCommon
{
    public class PlayMulliganRequest : BaseRequest
    {
        [JsonProperty("A")]
        public Boolean IsMulligan;
    }

    public class PlayMulliganNotify : BaseNotify
    {
        /// <summary>
        /// 손패 카드 목록
        /// </summary>
        [JsonProperty("A")]
        public List<GameCardData> HandCards;

        /// <summary>
        /// 멀리건 여부
        /// </summary>
        [JsonProperty("B")]
        public Boolean IsMulligan;
    }
}
