/*
 * Carries a card-to-grave notice between typed fields and the generic PlayEvent form. BaseToCustom
 * reads keys A to D into the fields, and ToBaseCast writes the same four keys back. A round trip
 * therefore keeps every value, with the team passing through as an integer.
 */
using System;
using System.Collections.Generic;

namespace AlphaCommon
{
    ///<summary>
    ///卡片送墓通知
    ///A 卡片陣營
    ///B 卡片號碼
    ///C 卡片編號
    ///D 墓地卡片數量
    ///</summary>
    public class CustomEventCardToGrave : IEvent
    {
        public ePlayTeamType CardTeam;
        public int CardNumber;
        public int CardKey;
        public int GraveCount;

        /// <summary>
        /// 基礎事件轉換成自訂事件
        /// </summary>
        /// <param name="datas"></param>
        public override void BaseToCustom(Dictionary<string, int> datas)
        {
            // Each indexer lookup throws KeyNotFoundException if its key is absent. The enum cast
            // does not check that the number names a defined team.
            CardTeam = (ePlayTeamType)datas["A"];
            CardNumber = datas["B"];
            CardKey = datas["C"];
            GraveCount = datas["D"];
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
            tmpEvent.Datas.Add("A", Convert.ToInt32(CardTeam));
            tmpEvent.Datas.Add("B", CardNumber);
            tmpEvent.Datas.Add("C", CardKey);
            tmpEvent.Datas.Add("D", GraveCount);
            return tmpEvent;
        }

        public CustomEventCardToGrave()
        {
            Category = PlayEventType.CardToGrave;
        }
    }
}
