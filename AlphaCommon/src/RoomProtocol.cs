/*
 * Defines the matchmaking-room messages and the per-player match state. A quick-match request
 * names a deck slot and a leader code key. RoomQuickNotify answers with one RoomData, which nests
 * two RoomPlayData entries, one for the red team and one for the blue team. The leave and chat
 * requests and the chat reply carry at most one field, so anything else they report must come from
 * their base types. GamePlayData is a flat snapshot of one player's counters, nickname, leader
 * key, team and timer.
 */
using System;
using Newtonsoft.Json;
using SelleRia.Common;

namespace AlphaCommon
{
    /// <summary>
    /// Every counter is a plain Int32, and nothing in this type keeps it within a range. Deck and
    /// Grave are single integers, not card lists.
    /// </summary>
    [ProtocolMember]
    public class GamePlayData
    {
        /// <summary>
        /// 닉네임
        /// </summary>
        [JsonProperty("A")]
        public String Nick;

        /// <summary>
        /// 체력
        /// </summary>
        [JsonProperty("B")]
        public Int32 Power;

        /// <summary>
        /// 쏘울
        /// </summary>
        [JsonProperty("C")]
        public Int32 Soul;

        /// <summary>
        /// 덱
        /// </summary>
        [JsonProperty("D")]
        public Int32 Deck;

        /// <summary>
        /// 무덤
        /// </summary>
        [JsonProperty("E")]
        public Int32 Grave;

        /// <summary>
        /// 리더 키
        /// </summary>
        [JsonProperty("F")]
        public Int32 LeaderKey;

        /// <summary>
        /// 플레이 팀
        /// </summary>
        [JsonProperty("G")]
        public ePlayTeamType Team;

        /// <summary>
        /// 남은 시간
        /// </summary>
        [JsonProperty("H")]
        public Int32 RemainSecond;
    }

    /// <summary>
    /// This is the minimal identity of a seated player. UID has the same Int64 type as the UID sent
    /// in LoginExNotify and PlatformLoginNotify.
    /// </summary>
    [ProtocolMember]
    public class RoomPlayData
    {
        /// <summary>
        /// 닉네임
        /// </summary>
        [JsonProperty("A")]
        public String Nick;

        /// <summary>
        /// 플레이 팀
        /// </summary>
        [JsonProperty("B")]
        public ePlayTeamType Team;

        /// <summary>
        /// 유니크키
        /// </summary>
        [JsonProperty("C")]
        public Int64 UID;
    }

    /// <summary>
    /// 빠른 매칭 시작
    /// </summary>
    public class RoomQuickRequest : BaseRequest
    {
        /// <summary>
        /// 선택된 덱 번호
        /// </summary>
        [JsonProperty("A")]
        public Int32 DeckSlot;

        /// <summary>
        /// 리더의 코드키
        /// </summary>
        [JsonProperty("B")]
        public Int64 LeaderCodeKey;
    }
    
    /// <summary>
    /// The room snapshot holds one RoomPlayData per team under keys C and D, beside the room number
    /// and the room master's nickname.
    /// </summary>
    [ProtocolMember]
    public class RoomData
    {
        /// <summary>
        /// 고유번호
        /// </summary>
        [JsonProperty("A")]
        public Int32 Number;

        /// <summary>
        /// 방장 닉네임
        /// </summary>
        [JsonProperty("B")]
        public String MasterNick;

        /// <summary>
        /// 레드 팀 데이터
        /// </summary>
        [JsonProperty("C")]
        public RoomPlayData RedPlay;

        /// <summary>
        /// 블루 팀 데이터
        /// </summary>
        [JsonProperty("D")]
        public RoomPlayData BluePlay;
    }

    /// <summary>
    /// 빠른 매칭 입장
    /// </summary>
    public class RoomQuickNotify : BaseNotify
    {
        /// <summary>
        /// 방 정보
        /// </summary>
        [JsonProperty("A")]
        public RoomData Room;
    }

    /// <summary>
    /// 방 퇴장
    /// </summary>
    public class RoomLeaveRequest : BaseRequest
    {

    }

    /// <summary>
    /// The reply's only member is a ChatChannelData under key F, the same type that LoginExNotify
    /// carries under key H.
    /// </summary>
    public class RoomLeaveNotify : BaseNotify
    {
        /// <summary>
        /// 채팅 채널 정보
        /// </summary>
        [JsonProperty("F")]
        public ChatChannelData Channel;
    }

    /// <summary>
    /// 방 채팅 요청
    /// </summary>
    public class RoomChatRequest : BaseRequest
    {
        /// <summary>
        /// 메세지
        /// </summary>
        [JsonProperty("A")]
        public String Message;
    }

    /// <summary>
    /// 방 채팅 결과
    /// </summary>
    public class RoomChatNotify : BaseNotify
    {

    }
}
