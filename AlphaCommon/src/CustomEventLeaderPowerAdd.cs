/*
 * Reports an increase to a leader's power. A is the team, B and C the amounts added to power and
 * its maximum, and D and E the resulting power and maximum. Both conversion methods use these five
 * keys, with the team stored as an integer.
 */
using System;
using System.Collections.Generic;

namespace AlphaCommon
{
    ///<summary>
    ///主帥戰損增加通知
    ///A 主帥陣營
    ///B 戰損增加數值
    ///C 戰損增加上限值
    ///D 目前戰損數值
    ///E 目前戰損上限值
    ///</summary>
    public class CustomEventLeaderPowerAdd : IEvent
    {
        public ePlayTeamType LeaderTeam;
        public int Add;
        public int AddMax;
        public int Power;
        public int PowerMax;

        /// <summary>
        /// 基礎事件轉換成自訂事件
        /// </summary>
        /// <param name="datas"></param>
        public override void BaseToCustom(Dictionary<string, int> datas)
        {
            LeaderTeam = (ePlayTeamType)datas["A"];
            Add = datas["B"];
            AddMax = datas["C"];
            // The totals in D and E are taken as sent, not computed from B and C.
            Power = datas["D"];
            PowerMax = datas["E"];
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
            // No creature number is written; the team alone names the leader.
            tmpEvent.Datas.Add("A", Convert.ToInt32(LeaderTeam));
            tmpEvent.Datas.Add("B", Add);
            tmpEvent.Datas.Add("C", AddMax);
            tmpEvent.Datas.Add("D", Power);
            tmpEvent.Datas.Add("E", PowerMax);
            return tmpEvent;
        }

        public CustomEventLeaderPowerAdd()
        {
            Category = PlayEventType.LeaderPowerAdd;
        }
    }
}
