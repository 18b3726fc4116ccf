/*
 * Reports an increase to a creature's power figures as ten integers. A and B locate the creature,
 * C to F give the added amounts (Add, AddMax, AddTemp, AddCont), and G to J give the resulting
 * Power, PowerMax, PowerTemp and PowerCont. BaseToCustom and ToBaseCast map the same ten keys, so
 * the event can travel as a PlayEvent and be rebuilt field for field.
 */
using System;
using System.Collections.Generic;

namespace AlphaCommon
{
    ///<summary>
    ///產物戰損增加通知
    ///A 產物陣營
    ///B 產物號碼
    ///C 戰損增加數值
    ///D 戰損增加上限值
    ///E 暫時戰損增加數值
    ///F 持續戰損增加數值
    ///G 目前戰損數值
    ///H 目前戰損上限值
    ///I 目前暫時戰損數值
    ///J 目前持續戰損數值
    ///</summary>
    public class CustomEventCreaturePowerAdd : IEvent
    {
        public ePlayTeamType CreatureTeam;
        public int CreatureNumber;
        public int Add;
        public int AddMax;
        public int AddTemp;
        public int AddCont;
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
            // The amounts and totals are copied as given. Nothing here checks, for example, that G
            // equals an earlier power plus C.
            Add = datas["C"];
            AddMax = datas["D"];
            AddTemp = datas["E"];
            AddCont = datas["F"];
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
            tmpEvent.Datas.Add("C", Add);
            tmpEvent.Datas.Add("D", AddMax);
            tmpEvent.Datas.Add("E", AddTemp);
            tmpEvent.Datas.Add("F", AddCont);
            // G to J are written from the stored totals, independent of the amounts in C to F.
            tmpEvent.Datas.Add("G", Power);
            tmpEvent.Datas.Add("H", PowerMax);
            tmpEvent.Datas.Add("I", PowerTemp);
            tmpEvent.Datas.Add("J", PowerCont);
            return tmpEvent;
        }

        public CustomEventCreaturePowerAdd()
        {
            Category = PlayEventType.CreaturePowerAdd;
        }
    }
}
