/*
 * Carries an attack declaration as three values (attacking team, creature number and card number)
 * under keys A, B and C. It converts between these fields and a PlayEvent in either direction.
 */
using System;
using System.Collections.Generic;

namespace AlphaCommon
{
    ///<summary>
    ///產物攻擊 效果宣告 事件
    ///A 進攻產物陣營
    ///B 進攻產物號碼
    ///C 進攻卡片號碼
    ///</summary>
    public class CustomEventCreatureAttack : IEvent
    {
        public ePlayTeamType CreatureTeam;
        public int CreatureNumber;
        public int CardNumber;

        /// <summary>
        /// 基礎事件轉換成自訂事件
        /// </summary>
        /// <param name="datas"></param>
        public override void BaseToCustom(Dictionary<string, int> datas)
        {
            // All three keys must be present, or the indexer throws KeyNotFoundException. Fields
            // assigned before the failing key keep their new values: if only C is missing,
            // CreatureTeam and CreatureNumber are already overwritten.
            CreatureTeam = (ePlayTeamType)datas["A"];
            CreatureNumber = datas["B"];
            CardNumber = datas["C"];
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
            tmpEvent.Datas.Add("A", Convert.ToInt32(CreatureTeam));
            tmpEvent.Datas.Add("B", CreatureNumber);
            tmpEvent.Datas.Add("C", CardNumber);
            return tmpEvent;
        }

        public CustomEventCreatureAttack()
        {
            Category = PlayEventType.CreatureAttack;
        }
    }
}
