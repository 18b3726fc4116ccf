/*
 * Maps a cost-increase event to and from the generic PlayEvent form. A holds the cost type as its
 * integer value, B the amount added and C the cost after the change.
 */
using System;
using System.Collections.Generic;

namespace AlphaCommon
{
    ///<summary>
    ///費用增加
    ///A 費用類型
    ///B 費用增加數值
    ///C 目前費用數值
    ///</summary>
    public class CustomEventCostAdd : IEvent
    {
        public eCostType CostType;
        public int CostAdd;
        public int Cost;

        /// <summary>
        /// 基礎事件轉換成自訂事件
        /// </summary>
        /// <param name="datas"></param>
        public override void BaseToCustom(Dictionary<string, int> datas)
        {
            // The cast accepts any integer, so an undefined cost-type number passes through
            // unchecked; a missing key throws KeyNotFoundException.
            CostType = (eCostType)datas["A"];
            CostAdd = datas["B"];
            Cost = datas["C"];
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
            // Convert.ToInt32 on the enum yields its underlying number, the same value the cast in
            // BaseToCustom turns back into the enum.
            tmpEvent.Datas.Add("A", Convert.ToInt32(CostType));
            tmpEvent.Datas.Add("B", CostAdd);
            tmpEvent.Datas.Add("C", Cost);
            return tmpEvent;
        }

        public CustomEventCostAdd()
        {
            Category = PlayEventType.CostAdd;
        }
    }
}
