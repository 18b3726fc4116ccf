/*
 * Records a creature's flip between tap states. A is the team and B the creature number; C and D
 * are flags for the state before and after. The flags are stored in the PlayEvent as 0 or 1.
 */
using System;
using System.Collections.Generic;

namespace AlphaCommon
{
    ///<summary>
    ///產物翻轉通知
    ///A 產物陣營
    ///B 產物號碼
    ///C 是否為未休息
    ///D 休息後是否為未休息
    ///</summary>
    public class CustomEventCreatureReverse : IEvent
    {
        public ePlayTeamType CreatureTeam;
        public int CreatureNumber;
        public bool IsBeforeTap;
        public bool IsAfterTap;

        /// <summary>
        /// 基礎事件轉換成自訂事件
        /// </summary>
        /// <param name="datas"></param>
        public override void BaseToCustom(Dictionary<string, int> datas)
        {
            CreatureTeam = (ePlayTeamType)datas["A"];
            CreatureNumber = datas["B"];
            // Any nonzero integer converts to true and 0 converts to false. For example, C = 0 and
            // D = 1 give IsBeforeTap false and IsAfterTap true.
            IsBeforeTap = Convert.ToBoolean(datas["C"]);
            IsAfterTap = Convert.ToBoolean(datas["D"]);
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
            // Convert.ToInt32 maps true to 1 and false to 0, so these keys never hold other values
            // on the way out.
            tmpEvent.Datas.Add("C", Convert.ToInt32(IsBeforeTap));
            tmpEvent.Datas.Add("D", Convert.ToInt32(IsAfterTap));
            return tmpEvent;
        }

        public CustomEventCreatureReverse()
        {
            Category = PlayEventType.CreatureReverse;
        }
    }
}
