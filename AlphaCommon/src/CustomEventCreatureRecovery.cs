/*
 * Reports a creature's power figures after recovery. A and B locate the creature, and G to J carry
 * Power, PowerMax, PowerTemp and PowerCont. The letters reuse those of the power change events,
 * with C to F unused because this event holds no change amounts.
 */
using System;
using System.Collections.Generic;

namespace AlphaCommon
{
    ///<summary>
    ///產物復原通知
    ///A 產物陣營
    ///B 產物號碼
    ///G 目前產物戰損
    ///H 目前產物戰損上限值
    ///I 目前產物暫時戰損
    ///J 目前產物持續戰損
    ///</summary>
    public class CustomEventCreatureRecovery : IEvent
    {
        public ePlayTeamType CreatureTeam;
        public int CreatureNumber;
        public int Power;
        public int PowerMax;
        public int PowerTemp;
        public int PowerCont;

        /// <summary>
        /// 基礎事件轉換成自訂事件
        /// </summary>
        /// <param name="datas"></param>
        public override void BaseToCustom(Dictionary<string, int> datas)
        {
            CreatureTeam = (ePlayTeamType)datas["A"];
            CreatureNumber = datas["B"];
            // Keys C to F are never read, so their presence in the incoming dictionary has no
            // effect; G to J must all be present.
            Power = datas["G"];
            PowerMax = datas["H"];
            PowerTemp = datas["I"];
            PowerCont = datas["J"];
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
            // Written under G to J, not C to F, matching what BaseToCustom reads.
            tmpEvent.Datas.Add("G", Power);
            tmpEvent.Datas.Add("H", PowerMax);
            tmpEvent.Datas.Add("I", PowerTemp);
            tmpEvent.Datas.Add("J", PowerCont);
            return tmpEvent;
        }

        public CustomEventCreatureRecovery()
        {
            Category = PlayEventType.CreatureRecovery;
        }
    }
}
