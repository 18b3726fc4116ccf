/*
 * Attaches an equipment to a target, converting each value between fields and a PlayEvent. A and B
 * give the equipment's team and number, C the target's team and E the target's number.
 */
using System;
using System.Collections.Generic;

namespace AlphaCommon
{
    ///<summary>
    ///裝備物裝備 效果宣告 事件
    ///A 裝備物陣營
    ///B 裝備物號碼
    ///C 目標物陣營
    ///E 目標物號碼
    ///</summary>
    public class CustomEventEquipAttach : IEvent
    {
        public ePlayTeamType EquipTeam;
        public int EquipNumber;
        public ePlayTeamType TargetTeam;
        public int TargetNumber;

        /// <summary>
        /// 基礎事件轉換成自訂事件
        /// </summary>
        /// <param name="datas"></param>
        public override void BaseToCustom(Dictionary<string, int> datas)
        {
            EquipTeam = (ePlayTeamType)datas["A"];
            EquipNumber = datas["B"];
            TargetTeam = (ePlayTeamType)datas["C"];
            // The target's number is read from E, not D, so a dictionary keyed A to D throws
            // KeyNotFoundException here.
            TargetNumber = datas["E"];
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
            tmpEvent.Datas.Add("A", Convert.ToInt32(EquipTeam));
            tmpEvent.Datas.Add("B", EquipNumber);
            tmpEvent.Datas.Add("C", Convert.ToInt32(TargetTeam));
            // Also written under E, so round trips through ToBaseCast and BaseToCustom agree.
            tmpEvent.Datas.Add("E", TargetNumber);
            return tmpEvent;
        }

        public CustomEventEquipAttach()
        {
            Category = PlayEventType.EquipAttach;
        }
    }
}
