/*
 * Deck messages address a deck by an int slot. A deck can be created whole from a name, clan type
 * and card code strings, deleted by its slot, or edited one card at a time. Requests send code
 * strings or slots, and notifies answer with refreshed DeckData and CardData and with the long
 * code keys that each change used, failed on or removed.
 */
using System.Collections.Generic;
using SelleRia.Common;
using Newtonsoft.Json;

namespace AlphaCommon
{
    /// <summary>
    /// 덱 정보 추가
    /// </summary>
    public class NFCDeckAddRequest : BaseRequest
    {
        /// <summary>
        /// The same slot number identifies this deck in later remove and card edit requests.
        /// </summary>
        [JsonProperty("A")]
        public int DeckSlot;

        [JsonProperty("B")]
        public string DeckName;

        [JsonProperty("C")]
        public int ClanType;

        /// <summary>
        /// Cards go in as code strings, and the notify reports them back as long code keys split
        /// into failed, used and already-in-deck lists.
        /// </summary>
        [JsonProperty("D")]
        public List<string> CardCodes;
    }

    public class NFCDeckAddNotify : BaseNotify
    {
        [JsonProperty("A")]
        public DeckData RefreshDeck;

        /// <summary>
        /// The card data refreshed by this add, returned alongside the deck.
        /// </summary>
        [JsonProperty("B")]
        public List<CardData> RefreshCards;

        /// <summary>
        /// 추가 실패한 코드 키
        /// </summary>
        [JsonProperty("C")]
        public List<long> FailedCodeKey;

        /// <summary>
        /// 덱에 추가한 코드 키
        /// </summary>
        [JsonProperty("D")]
        public List<long> UseCodeKey;

        /// <summary>
        /// 덱에 껴져있는 코드키
        /// </summary>
        [JsonProperty("E")]
        public List<long> DeckCodeKey;
    }

    /// <summary>
    /// 덱 정보 제거
    /// </summary>
    public class NFCDeckRemoveRequest : BaseRequest
    {
        [JsonProperty("A")]
        public int DeckSlot;
    }

    public class NFCDeckRemoveNotify : BaseNotify
    {
        /// <summary>
        /// Echoes the slot of the deleted deck.
        /// </summary>
        [JsonProperty("A")]
        public int DeckSlot;

        /// <summary>
        /// 삭제된 코드키들
        /// </summary>
        [JsonProperty("B")]
        public List<long> RemoveCodeKeys;
    }


    /// <summary>
    /// 덱에 카드 추가
    /// </summary>
    public class NFCDeckCardAddRequest : BaseRequest
    {
        [JsonProperty("A")]
        public int DeckSlot;

        [JsonProperty("B")]
        public string CardCode;
    }

    public class NFCDeckCardAddNotify : BaseNotify
    {
        /// <summary>
        /// 갱신된 덱정보
        /// </summary>
        [JsonProperty("A")]
        public DeckData RefreshDeck;

        /// <summary>
        /// 갱신된 데이터
        /// </summary>
        [JsonProperty("B")]
        public CardData RefreshCard;
    }



    /// <summary>
    /// 덱에서 카드 제거
    /// </summary>
    public class NFCDeckCardRemoveRequest : BaseRequest
    {
        [JsonProperty("A")]
        public int DeckSlot;

        /// <summary>
        /// Removal uses the long code key, while adding a card to a deck sends the code string.
        /// </summary>
        [JsonProperty("B")]
        public long CodeKey;
    }

    public class NFCDeckCardRemoveNotify : BaseNotify
    {
        /// <summary>
        /// 갱신된 덱정보
        /// </summary>
        [JsonProperty("A")]
        public DeckData RefreshDeck;

        /// <summary>
        /// 제거된 코드키
        /// </summary>
        [JsonProperty("B")]
        public long RemoveCodeKey;
    }
}
