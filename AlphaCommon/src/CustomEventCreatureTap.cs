/*
 * A tap notice for one creature, carried as two integers: A is its team and B its number. The
 * class converts them to and from a PlayEvent.
 */
using System;
using System.Collections.Generic;

namespace AlphaCommon
{
    ///<summary>
    ///產物休息 通知
    ///A 產物陣營
    ///B 產物號碼
    ///</summary>
    public class CustomEventCreatureTap : IEvent
    {
        public ePlayTeamType CreatureTeam;
        public int CreatureNumber;

        /// <summary>
        /// 基礎事件轉換成自訂事件
        /// </summary>
        /// <param name="datas"></param>
        public override void BaseToCustom(Dictionary<string, int> datas)
        {
            // The team cast does not check that A names a defined team; a missing key throws
            // KeyNotFoundException.
            CreatureTeam = (ePlayTeamType)datas["A"];
            CreatureNumber = datas["B"];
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
            return tmpEvent;
        }

        public CustomEventCreatureTap()
        {
            // Each PlayEvent from ToBaseCast is tagged with this category.
            Category = PlayEventType.CreatureTap;
        }
    }
}
