/*
 * Converts a recall declaration between two fields and a PlayEvent. A holds the card's team as an
 * integer and B its card number.
 */
using System;
using System.Collections.Generic;

namespace AlphaCommon
{
    ///<summary>
    ///產物回收 效果宣告 事件
    ///A 回收卡片陣營
    ///B 回收卡片號碼
    ///</summary>
    public class CustomEventCreatureRecall : IEvent
    {
        public ePlayTeamType CardTeam;
        public int CardNumber;

        /// <summary>
        /// 基礎事件轉換成自訂事件
        /// </summary>
        /// <param name="datas"></param>
        public override void BaseToCustom(Dictionary<string, int> datas)
        {
            // A missing A or B throws KeyNotFoundException; an undefined team number is cast
            // without a check.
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
            tmpEvent.Datas.Add("B", CardNumber);
            return tmpEvent;
        }

        public CustomEventCreatureRecall()
        {
            // ToBaseCast copies this category, so every PlayEvent it builds is tagged
            // CreatureRecall.
            Category = PlayEventType.CreatureRecall;
        }
    }
}
