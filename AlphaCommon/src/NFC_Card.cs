/*
 * Card registration messages: adding sends a card code string and gets back refreshed CardData,
 * while removal sends a long code key and gets the same key back.
 */
using SelleRia.Common;
using Newtonsoft.Json;

namespace AlphaCommon
{
    /// <summary>
    /// 카드 추가
    /// </summary>
    public class NFCCardAddRequest : BaseRequest
    {
        [JsonProperty("A")]
        public string CardCode;
    }

    public class NFCCardAddNotify : BaseNotify
    {
        [JsonProperty("A")]
        public CardData RefreshCard;
    }

    /// <summary>
    /// 카드 제거
    /// </summary>
    public class NFCCardRemoveRequest : BaseRequest
    {
        /// <summary>
        /// Removal identifies the card by a long key, not by the code string used to add it.
        /// </summary>
        [JsonProperty("A")]
        public long CodeKey;
    }

    public class NFCCardRemoveNotify : BaseNotify
    {
        [JsonProperty("A")]
        public long CodeKey;
    }
}
