/*
 * Reports a decrease to a leader's power with the same five keys as the increase event. A is the
 * team, B and C the amounts subtracted from power and its maximum, and D and E the resulting
 * values.
 */
using System;
using System.Collections.Generic;

namespace AlphaCommon
{
    ///<summary>
    ///主帥戰損減低通知
    ///A 主帥陣營
    ///B 戰損減低數值
    ///C 戰損減低上限值
    ///D 目前戰損數值
    ///E 目前戰損上限值
    ///</summary>
    public class CustomEventLeaderPowerSub : IEvent
    {
        public ePlayTeamType LeaderTeam;
        public int Sub;
        public int SubMax;
        public int Power;
        public int PowerMax;

        /// <summary>
        /// 基礎事件轉換成自訂事件
        /// </summary>
        /// <param name="datas"></param>
        public override void BaseToCustom(Dictionary<string, int> datas)
        {
            LeaderTeam = (ePlayTeamType)datas["A"];
            // Sub and SubMax are stored with no sign change, so a 2 in B gives Sub = 2.
            Sub = datas["B"];
            SubMax = datas["C"];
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
            tmpEvent.Datas.Add("A", Convert.ToInt32(LeaderTeam));
            // D and E go out from the stored totals, independent of B and C.
            tmpEvent.Datas.Add("B", Sub);
            tmpEvent.Datas.Add("C", SubMax);
            tmpEvent.Datas.Add("D", Power);
            tmpEvent.Datas.Add("E", PowerMax);
            return tmpEvent;
        }

        public CustomEventLeaderPowerSub()
        {
            Category = PlayEventType.LeaderPowerSub;
        }
    }
}
