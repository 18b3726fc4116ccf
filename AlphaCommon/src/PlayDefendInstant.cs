using System.Collections.Generic;
using Newtonsoft.Json;
using SelleRia.Common;

namespace AlphaCommon
{
    /// <summary>
    /// 필드에 나와있거나 갖고 있는 카드의 능력을 발동해야 할 경우.
    /// </summary>
    public class PlayDefendInstantRequest : BaseRequest
    {
        // 발동하는 카드
        [JsonProperty("A")]
        public int CardNumber;

        // 대상이 되는 플레이 중인 카드
        [JsonProperty("B")]
        public PlayCardData Target; // 없을 수도 있음.
    }

    /// <summary>
    /// 선택을 해야 하는 상황이 나왔을 경우 이 Notify를 받게 된다.
    /// </summary>
    public class PlayDefendInstantNotify : BaseNotify
    {
        /// <summary>
        /// 선택해야 하는 데이터
        /// 선택이 없을 수도 있음. 그때는 null
        /// </summary>
        [JsonProperty("A")]
        public ChoiceData Choice;


        /// <summary>
        /// 변화시킨 정보
        /// </summary>
        [JsonProperty("B")]
        public List<PlayCardEffect> Effects;


        /// <summary>
        /// 발동된 트리거 그룹 목록
        /// </summary>
        [JsonProperty("C")]
        public List<TriggerGroupData> TriggerGroups;
    }
}
