/*
 * Sends a card from deck to grave as four values: A the team, B the card key, C the card number
 * and D the cards left in the deck. ToBaseCast writes back the same keys that BaseToCustom reads.
 */
using System;
using System.Collections.Generic;

namespace AlphaCommon
{
    ///<summary>
    ///牌組送墓
    ///A 抽牌陣營
    ///B 卡片編號
    ///C 送墓的卡片編號
    ///D 送墓後牌組剩餘卡片數量
    ///</summary>
    public class CustomEventDeckToGrave : IEvent
    {
        public ePlayTeamType EventTeam;
        public int DrawCardKey;
        public int DrawCardNumber;
        public int DeckCount;

        /// <summary>
        /// 基礎事件轉換成自訂事件
        /// </summary>
        /// <param name="datas"></param>
        public override void BaseToCustom(Dictionary<string, int> datas)
        {
            EventTeam = (ePlayTeamType)datas["A"];
            // Here B holds the key and C the number. This is the reverse of the card-to-grave
            // notice, where B is CardNumber and C is CardKey.
            DrawCardKey = datas["B"];
            DrawCardNumber = datas["C"];
            DeckCount = datas["D"];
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
            tmpEvent.Datas.Add("A", Convert.ToInt32(EventTeam));
            tmpEvent.Datas.Add("B", DrawCardKey);
            tmpEvent.Datas.Add("C", DrawCardNumber);
            tmpEvent.Datas.Add("D", DeckCount);
            return tmpEvent;
        }

        public CustomEventDeckToGrave()
        {
            Category = PlayEventType.DeckToGrave;
        }
    }
}
