/*
 * Uses the same key layout as the attack declaration (A team, B creature number, C card number).
 * ToBaseCast tags the result with the CreatureAttackCancel category set in the constructor.
 */
using System;
using System.Collections.Generic;

namespace AlphaCommon
{
    ///<summary>
    ///產物攻擊 取消通知
    ///A 進攻產物陣營
    ///B 進攻產物號碼
    ///C 進攻卡片號碼
    ///</summary>
    public class CustomEventCreatureAttackCancel : IEvent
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
            // Category is copied in before the data, and Datas is cleared so that only the three
            // keys below are in it.
            PlayEvent tmpEvent = new PlayEvent();
            tmpEvent.Category = Category;
            tmpEvent.Datas.Clear();
            // Convert.ToInt32 gives the enum's number, the form that BaseToCustom casts back at
            // key A.
            tmpEvent.Datas.Add("A", Convert.ToInt32(CreatureTeam));
            tmpEvent.Datas.Add("B", CreatureNumber);
            tmpEvent.Datas.Add("C", CardNumber);
            return tmpEvent;
        }

        public CustomEventCreatureAttackCancel()
        {
            Category = PlayEventType.CreatureAttackCancel;
        }
    }
}
