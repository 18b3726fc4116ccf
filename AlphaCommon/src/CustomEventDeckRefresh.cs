/*
 * Reports a deck refresh for one side, converted between fields and a PlayEvent. A is the team, B
 * the deck's card count and C the grave's card count.
 */
using System;
using System.Collections.Generic;

namespace AlphaCommon
{
    ///<summary>
    ///牌組重新整理
    ///A 洗牌玩家陣營
    ///B 牌組卡片張數
    ///C 墓地牌組卡片張數
    ///</summary>
    public class CustomEventDeckRefresh : IEvent
    {
        public ePlayTeamType RefreshTeam;
        public int DeckCount;
        public int GraveCount;

        /// <summary>
        /// 基礎事件轉換成自訂事件
        /// </summary>
        /// <param name="datas"></param>
        public override void BaseToCustom(Dictionary<string, int> datas)
        {
            RefreshTeam = (ePlayTeamType)datas["A"];
            // The counts are copied as given; nothing here checks that they are non-negative or
            // relates B to C.
            DeckCount = datas["B"];
            GraveCount = datas["C"];
        }

        /// <summary>
        /// 自訂事件轉換成基礎事件
        /// </summary>
        /// <returns></returns>
        public override PlayEvent ToBaseCast()
        {
            PlayEvent tmpEvent = new PlayEvent();
            tmpEvent.Category = Category;
            tmpEvent.Datas.Clear();
            tmpEvent.Datas.Add("A", Convert.ToInt32(RefreshTeam));
            tmpEvent.Datas.Add("B", DeckCount);
            tmpEvent.Datas.Add("C", GraveCount);
            return tmpEvent;
        }

        public CustomEventDeckRefresh()
        {
            // ToBaseCast stamps this category on each PlayEvent it builds.
            Category = PlayEventType.DeckRefresh;
        }
    }
}
