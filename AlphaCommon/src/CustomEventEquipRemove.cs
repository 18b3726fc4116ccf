/*
 * Removes an equipment from a target, with the same four keys as the recall event: A the
 * equipment's team, B its number, C the target's team and D the target number.
 */
using System;
using System.Collections.Generic;

namespace AlphaCommon
{
    ///<summary>
    ///裝備物移除 效果宣告 事件
    ///A 裝備物陣營
    ///B 裝備物號碼
    ///C 目標物陣營
    ///D 目標區域號碼
    ///</summary>
    public class CustomEventEquipRemove : IEvent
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
            // Each indexer throws KeyNotFoundException on a missing key, leaving earlier fields
            // already set; the team casts accept undefined numbers.
            EquipTeam = (ePlayTeamType)datas["A"];
            EquipNumber = datas["B"];
            TargetTeam = (ePlayTeamType)datas["C"];
            TargetNumber = datas["D"];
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
            // Convert.ToInt32 turns the target team into the number that the cast at C reads back.
            tmpEvent.Datas.Add("C", Convert.ToInt32(TargetTeam));
            tmpEvent.Datas.Add("D", TargetNumber);
            return tmpEvent;
        }

        public CustomEventEquipRemove()
        {
            Category = PlayEventType.EquipRemove;
        }
    }
}
