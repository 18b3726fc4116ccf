/*
 * Defines the login notification and the types it nests: a list of cards, a list of decks whose
 * cards are Int64 values, and a record, plus chat channel entries. Each field serializes under a
 * one-letter JSON key, so renaming a field keeps the wire format while changing a key alters it.
 */
using System;
using System.Collections.Generic;
using Newtonsoft.Json;
using SelleRia.Common;

namespace AlphaCommon
{
    [ProtocolMember]
    public class CardData
    {
        [JsonProperty("A")]
        public Int64 CodeKey;
        [JsonProperty("B")]
        public int CountryCode;
        [JsonProperty("C")]
        public int Season;
        [JsonProperty("D")]
        public int Episode;
        [JsonProperty("E")]
        public int Index;
        [JsonProperty("F")]
        public int CardKey;
        [JsonProperty("G")]
        public int CardType;
        /// <summary>
        /// Newtonsoft writes this DateTime as an ISO 8601 string by default.
        /// </summary>
        [JsonProperty("H")]
        public DateTime RegDate;
    }

    [ProtocolMember]
    public class DeckData
    {
        /// <summary>
        /// Keys restart at A in each class; they only need to be unique within one type.
        /// </summary>
        [JsonProperty("A")]
        public int Deck;
        [JsonProperty("B")]
        public string DeckName;
        [JsonProperty("C")]
        public int ClanType;

        [JsonProperty("D")]
        public List<Int64> Cards;
    }

    /// <summary>
    /// 로그인 응답
    /// </summary>
    public class LoginNotify : BaseNotify
    {
        [JsonProperty("A")]
        public Int64 UID;
        [JsonProperty("B")]
        public string Nick;
        [JsonProperty("C")]
        public string Leaders;

        [JsonProperty("D")]
        public List<CardData> Cards;
        [JsonProperty("E")]
        public List<DeckData> Decks;
        [JsonProperty("F")]
        public RecordData Record;
    }

    [ProtocolMember]
    public class ChatChannelData
    {
        [JsonProperty("A")]
        public int Number;
        [JsonProperty("B")]
        public string Name;
    }
}
