/*
 * Pairs an attacker with a defender in one event. Keys A to C describe the attacking creature
 * (team, creature number, card number) and D to F describe the defending one in the same order.
 * BaseToCustom reads all six into fields and ToBaseCast writes them back under the same keys, so
 * the two methods reverse each other for defined team values.
 */
using System;
using System.Collections.Generic;

namespace AlphaCommon
{
    ///<summary>
    ///產物防禦 效果宣告 事件
    ///A 進攻產物陣營
    ///B 進攻產物號碼
    ///C 進攻卡片號碼
    ///D 防禦產物陣營
    ///E 防禦產物號碼
    ///F 防禦卡片號碼
    ///</summary>
    public class CustomEventCreatureDefend : IEvent
    {
        public ePlayTeamType AttackCreatureTeam;
        public int AttackCreatureNumber;
        public int AttackCardNumber;
        public ePlayTeamType DefendCreatureTeam;
        public int DefendCreatureNumber;
        public int DefendCardNumber;

        /// <summary>
        /// 基礎事件轉換成自訂事件
        /// </summary>
        /// <param name="datas"></param>
        public override void BaseToCustom(Dictionary<string, int> datas)
        {
            AttackCreatureTeam = (ePlayTeamType)datas["A"];
            AttackCreatureNumber = datas["B"];
            AttackCardNumber = datas["C"];
            // The defender's team is cast from D just as the attacker's is from A; neither cast
            // checks the value against ePlayTeamType's members.
            DefendCreatureTeam = (ePlayTeamType)datas["D"];
            DefendCreatureNumber = datas["E"];
            DefendCardNumber = datas["F"];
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
            tmpEvent.Datas.Add("A", Convert.ToInt32(AttackCreatureTeam));
            tmpEvent.Datas.Add("B", AttackCreatureNumber);
            tmpEvent.Datas.Add("C", AttackCardNumber);
            tmpEvent.Datas.Add("D", Convert.ToInt32(DefendCreatureTeam));
            tmpEvent.Datas.Add("E", DefendCreatureNumber);
            tmpEvent.Datas.Add("F", DefendCardNumber);
            return tmpEvent;
        }

        public CustomEventCreatureDefend()
        {
            // The category set here is what marks the PlayEvent as a defend declaration.
            Category = PlayEventType.CreatureDefend;
        }
    }
}
