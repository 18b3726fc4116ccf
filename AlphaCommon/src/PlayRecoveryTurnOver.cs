/*
 * Request and notify carry the same single field, a list of int card numbers serialized under the
 * JSON key A.
 */
using System.Collections.Generic;
using Newtonsoft.Json;
using SelleRia.Common;

namespace AlphaCommon
{
    /// <summary>
    /// 버린 카드 되돌림
    /// </summary>
    public class PlayRecoveryTurnOverRequest : BaseRequest
    {
        /// <summary>
        /// Both sides must use key A for Json.NET to bind this list.
        /// </summary>
        [JsonProperty("A")]
        public List<int> ThrowCards;
    }

    /// <summary>
    /// 버린 카드 되돌림
    /// </summary>
    public class PlayRecoveryTurnOverNotify : BaseNotify
    {
        [JsonProperty("A")]
        public List<int> ThrowCards;
    }
}
