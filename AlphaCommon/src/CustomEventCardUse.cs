/*
 * Converts a card-use event between typed fields and the generic PlayEvent dictionary, in both
 * directions, using keys A (team, as an integer), B (CardNumber) and C (CardKey).
 */
using System;
using System.Collections.Generic;

namespace AlphaCommon
{
    ///<summary>
    ///卡片使用
    ///A 事件發生玩家陣營
    ///B 卡片解釋區域號碼
    ///C 卡片編號
    ///</summary>
    public class CustomEventCardUse : IEvent
    {
        public ePlayTeamType EventTeam;
        public int CardNumber;
        public int CardKey;

        /// <summary>
        /// 基礎事件轉換成自訂事件
        /// </summary>
        /// <param name="datas"></param>
        public override void BaseToCustom(Dictionary<string, int> datas)
        {
            EventTeam = (ePlayTeamType)datas["A"];
            CardNumber = datas["B"];
            CardKey = datas["C"];
        }

        /// <summary>
        /// 自訂事件轉換成基礎事件
        /// </summary>
        /// <returns></returns>
        public override PlayEvent ToBaseCast()
        {
            PlayEvent tmpEvent = new PlayEvent();
            tmpEvent.Category = Category;
            // Clearing first ensures Datas holds exactly the three keys added below and nothing
            // left from construction.
            tmpEvent.Datas.Clear();
            tmpEvent.Datas.Add("A", Convert.ToInt32(EventTeam));
            tmpEvent.Datas.Add("B", CardNumber);
            tmpEvent.Datas.Add("C", CardKey);
            return tmpEvent;
        }

        public CustomEventCardUse()
        {
            // ToBaseCast copies this Category into every PlayEvent it builds.
            Category = PlayEventType.CardUse;
        }
    }
}
