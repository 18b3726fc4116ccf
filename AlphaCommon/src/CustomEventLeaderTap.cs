/*
 * Declares a leader tap as two integers: A is the team and B a flag, which ToBaseCast writes as 1
 * for true and 0 for false.
 */
using System;
using System.Collections.Generic;

namespace AlphaCommon
{
    ///<summary>
    ///主帥休息 效果宣告 事件
    ///A 主帥陣營
    ///B 是否要休息
    ///</summary>
    public class CustomEventLeaderTap : IEvent
    {
        public ePlayTeamType LeaderTeam;
        public bool IsTap;

        /// <summary>
        /// 基礎事件轉換成自訂事件
        /// </summary>
        /// <param name="datas"></param>
        public override void BaseToCustom(Dictionary<string, int> datas)
        {
            LeaderTeam = (ePlayTeamType)datas["A"];
            // Any nonzero B reads as true, so 5 becomes true and goes back out as 1.
            IsTap = Convert.ToBoolean(datas["B"]);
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
            tmpEvent.Datas.Add("B", Convert.ToInt32(IsTap));
            return tmpEvent;
        }

        public CustomEventLeaderTap()
        {
            // Each PlayEvent built by ToBaseCast carries this category.
            Category = PlayEventType.LeaderTap;
        }
    }
}
