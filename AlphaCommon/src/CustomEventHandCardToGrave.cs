/*
 * Sends a hand card to the grave, carried as two integers and converted between fields and a
 * PlayEvent. A is the card's team and B its hand card number.
 */
using System;
using System.Collections.Generic;

namespace AlphaCommon
{
    ///<summary>
    ///手卡送墓
    ///A 手卡陣營
    ///B 手卡號碼
    ///</summary>
    public class CustomEventHandCardToGrave : IEvent
    {
        public ePlayTeamType CardTeam;
        public int CardNumber;

        /// <summary>
        /// 基礎事件轉換成自訂事件
        /// </summary>
        /// <param name="datas"></param>
        public override void BaseToCustom(Dictionary<string, int> datas)
        {
            // Only A and B are read; other keys in the dictionary are ignored.
            CardTeam = (ePlayTeamType)datas["A"];
            CardNumber = datas["B"];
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
            // The team enum leaves as its integer value.
            tmpEvent.Datas.Add("B", CardNumber);
            return tmpEvent;
        }

        public CustomEventHandCardToGrave()
        {
            // ToBaseCast copies this category into every result.
            Category = PlayEventType.HandCardToGrave;
        }
    }
}
