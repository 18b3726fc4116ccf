/*
 * Reports a decrease to a creature's power figures. A is the creature's team and B its number, C
 * to F hold the amounts subtracted (Sub, SubMax, SubTemp, SubCont), and G to J hold the resulting
 * Power, PowerMax, PowerTemp and PowerCont. The key letters match the increase event's, with
 * subtraction amounts in place of additions, and both conversion methods use all ten keys.
 */
using System;
using System.Collections.Generic;

namespace AlphaCommon
{
    ///<summary>
    ///產物戰損減低通知
    ///A 產物陣營
    ///B 產物號碼
    ///C 戰損減低數值
    ///D 戰損減低上限值
    ///E 暫時戰損減低數值
    ///F 持續戰損減低數值
    ///G 目前戰損數值
    ///H 目前戰損上限值
    ///I 目前暫時戰損數值
    ///J 目前持續戰損數值
    ///</summary>
    public class CustomEventCreaturePowerSub : IEvent
    {
        public ePlayTeamType CreatureTeam;
        public int CreatureNumber;
        public int Sub;
        public int SubMax;
        public int SubTemp;
        public int SubCont;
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
            // Sub values are stored as received, with no sign change: a 3 in C becomes Sub = 3.
            Sub = datas["C"];
            SubMax = datas["D"];
            SubTemp = datas["E"];
            SubCont = datas["F"];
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
            // Each of the ten Add calls uses a distinct key, so after the Clear none of them can
            // collide.
            tmpEvent.Datas.Add("A", Convert.ToInt32(CreatureTeam));
            tmpEvent.Datas.Add("B", CreatureNumber);
            tmpEvent.Datas.Add("C", Sub);
            tmpEvent.Datas.Add("D", SubMax);
            tmpEvent.Datas.Add("E", SubTemp);
            tmpEvent.Datas.Add("F", SubCont);
            tmpEvent.Datas.Add("G", Power);
            tmpEvent.Datas.Add("H", PowerMax);
            tmpEvent.Datas.Add("I", PowerTemp);
            tmpEvent.Datas.Add("J", PowerCont);
            return tmpEvent;
        }

        public CustomEventCreaturePowerSub()
        {
            Category = PlayEventType.CreaturePowerSub;
        }
    }
}
