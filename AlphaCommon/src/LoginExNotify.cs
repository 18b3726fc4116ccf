using System;
using System.Collections.Generic;
using Newtonsoft.Json;
using SelleRia;
using SelleRia.Common;

namespace AlphaCommon
{
    /// <summary>
    /// 세션이 로그인 되고 정상적으로 처리 되었을때
    /// </summary>
    public class LoginExNotify : BaseNotify
    {
        /// <summary>
        /// 서버에서 관리하는 유니크키
        /// </summary>
        [JsonProperty("A")]
        public Int64 UID;

        /// <summary>
        /// 유저 닉네임
        /// </summary>
        [JsonProperty("B")]
        public String Nick;

        /// <summary>
        /// 유저 보유 리더 목록
        /// </summary>
        [JsonProperty("C")]
        public String Leaders;

        /// <summary>
        /// 유저 보유 카드 목록
        /// </summary>
        [JsonProperty("D")]
        public List<CardData> Cards;

        /// <summary>
        /// 유저 덱 정보 목록
        /// </summary>
        [JsonProperty("E")]
        public List<DeckData> Decks;

        /// <summary>
        /// 유저 전적 정보
        /// </summary>
        [JsonProperty("F")]
        public RecordData Record;

        /// <summary>
        /// 신규 생성된 계정인지
        /// </summary>
        [JsonProperty("G")]
        public Boolean IsUserCreate;

        /// <summary>
        /// 유저 채팅 채널 데이터
        /// </summary>
        [JsonProperty("H")]
        public ChatChannelData Channel;
    }
}
