/*
 * Leader card add and remove messages; these fields have no JsonProperty, so Json.NET writes them
 * under their own names.
 */
using SelleRia.Common;
using Newtonsoft.Json;

namespace AlphaCommon
{
    /// <summary>
    /// 리더 카드 추가
    /// </summary>
    public class NFCLeaderAddRequest : BaseRequest
    {
        public string Code;
    }

    public class NFCLeaderAddNotify : BaseNotify
    {
        public string Code;
    }

    /// <summary>
    /// 리더 카드 제거
    /// </summary>
    public class NFCLeaderRemoveRequest : BaseRequest
    {
        /// <summary>
        /// Removal is requested by an int card number, while the notify reports a string code.
        /// </summary>
        public int Card;
    }

    public class NFCLeaderRemoveNotify : BaseNotify
    {
        public string Code;
    }
}
