using System.Collections.Generic;
using Newtonsoft.Json;
using SelleRia.Common;

namespace AlphaCommon
{
    /// <summary>
    /// 변경 되거나 발동해야 하는 트리거가 있을 경우에 이 Notify를 받게 된다.
    /// </summary>
    public class PlayDefendChoiceNotify : BaseNotify
    {
        /// <summary>
        /// 변화시킨 정보
        /// </summary>
        [JsonProperty("A")]
        public List<PlayCardEffect> Effects;


        /// <summary>
        /// 발동된 트리거 그룹 목록
        /// </summary>
        [JsonProperty("B")]
        public List<TriggerGroupData> TriggerGroups;
    }
}
