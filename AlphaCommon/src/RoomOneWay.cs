/*
 * Room entry and exit messages are plain classes marked ProtocolMember rather than request or
 * notify types. Entry carries RoomPlayData, and exit carries a nickname and a chat channel.
 */
using System;
using SelleRia.Common;
using Newtonsoft.Json;

namespace AlphaCommon
{
    /// <summary>
    /// 룸에 입장함 알림
    /// </summary>
    [ProtocolMember]
    public class RoomEnterOneWayMessage
    {
        [JsonProperty("A")]
        public RoomPlayData PlayInfo;

    }

    /// <summary>
    /// 룸에서 퇴장함을 알림
    /// </summary>
    [ProtocolMember]
    public class RoomLeaveOneWayMessage
    {
        [JsonProperty("A")]
        public String Nick;

        /// <summary>
        /// The channel uses key F, not B.
        /// </summary>
        [JsonProperty("F")]
        public ChatChannelData Channel;
    }
}
