/*
 * Declares that a property is attached to a creature. A is the team, B the creature number, C the
 * property type and D a flag. Each is stored as an integer in the PlayEvent and as a typed field
 * here.
 */
using System;
using System.Collections.Generic;

namespace AlphaCommon
{
    ///<summary>
    ///產物特徵附加 效果宣告 事件
    ///A 產物陣營
    ///B 產物號碼
    ///C 附加屬性
    ///D 是否永久附加
    ///</summary>
    public class CustomEventCreaturePropertyAttach : IEvent
    {
        public ePlayTeamType CreatureTeam;
        public int CreatureNumber;
        public ePropertyType PropertyType;
        public bool IsTemp;

        /// <summary>
        /// 基礎事件轉換成自訂事件
        /// </summary>
        /// <param name="datas"></param>
        public override void BaseToCustom(Dictionary<string, int> datas)
        {
            CreatureTeam = (ePlayTeamType)datas["A"];
            CreatureNumber = datas["B"];
            PropertyType = (ePropertyType)datas["C"];
            // Convert.ToBoolean treats any nonzero integer as true, so a 2 in D becomes true and
            // is written back as 1 by ToBaseCast.
            IsTemp = Convert.ToBoolean(datas["D"]);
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
            // The property enum goes out as its underlying number, which the cast at key C
            // restores.
            tmpEvent.Datas.Add("C", Convert.ToInt32(PropertyType));
            tmpEvent.Datas.Add("D", Convert.ToInt32(IsTemp));
            return tmpEvent;
        }

        public CustomEventCreaturePropertyAttach()
        {
            Category = PlayEventType.CreaturePropertyAttach;
        }
    }
}
