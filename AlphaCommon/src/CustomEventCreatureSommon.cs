/*
 * Announces a creature entering play with twelve values: team and creature number, three property
 * types, power and its maximum, two flags, then a team, a card key and a card number. BaseToCustom
 * and ToBaseCast use the same key set, A to K and then N, with L and M unused. The fields
 * therefore survive a round trip, with the booleans normalised to 0 or 1.
 */
using System;
using System.Collections.Generic;

namespace AlphaCommon
{
    ///<summary>
    ///產物召喚 事件
    ///A 產物陣營
    ///B 產物號碼
    ///C 產物屬性1
    ///D 產物屬性2
    ///E 產物屬性3
    ///F 目前產物戰損
    ///G 目前產物戰損上限值
    ///H 是否為未休息
    ///I 是否有後遺症
    ///J 召喚來源區域
    ///K 召喚來源所對應的卡片號碼
    ///N 產物所對應的卡片號碼
    ///</summary>
    public class CustomEventCreatureSommon : IEvent
    {
        public ePlayTeamType CreatureTeam;
        public int CreatureNumber;
        public ePropertyType PropertyType1;
        public ePropertyType PropertyType2;
        public ePropertyType PropertyType3;
        public int Power;
        public int PowerMax;
        public bool IsTap;
        public bool IsSommonSequela;
        public ePlayTeamType CardTeam;
        public int CardKey;
        public int CardNumber;

        /// <summary>
        /// 基礎事件轉換成自訂事件
        /// </summary>
        /// <param name="datas"></param>
        public override void BaseToCustom(Dictionary<string, int> datas)
        {
            CreatureTeam = (ePlayTeamType)datas["A"];
            CreatureNumber = datas["B"];
            // Each property slot is cast separately, so the three slots may repeat the same type
            // or hold numbers that ePropertyType does not define.
            PropertyType1 = (ePropertyType)datas["C"];
            PropertyType2 = (ePropertyType)datas["D"];
            PropertyType3 = (ePropertyType)datas["E"];
            Power = datas["F"];
            PowerMax = datas["G"];
            IsTap = Convert.ToBoolean(datas["H"]);
            IsSommonSequela = Convert.ToBoolean(datas["I"]);
            // J is cast to a team type and stored in CardTeam; K goes to CardKey and N to
            // CardNumber.
            CardTeam = (ePlayTeamType)datas["J"];
            CardKey = datas["K"];
            CardNumber = datas["N"];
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
            tmpEvent.Datas.Add("C", Convert.ToInt32(PropertyType1));
            tmpEvent.Datas.Add("D", Convert.ToInt32(PropertyType2));
            tmpEvent.Datas.Add("E", Convert.ToInt32(PropertyType3));
            tmpEvent.Datas.Add("F", Power);
            tmpEvent.Datas.Add("G", PowerMax);
            tmpEvent.Datas.Add("H", Convert.ToInt32(IsTap));
            tmpEvent.Datas.Add("I", Convert.ToInt32(IsSommonSequela));
            tmpEvent.Datas.Add("J", Convert.ToInt32(CardTeam));
            tmpEvent.Datas.Add("K", CardKey);
            // N is written last and L and M are never written, so the dictionary holds exactly
            // twelve entries.
            tmpEvent.Datas.Add("N", CardNumber);
            return tmpEvent;
        }

        public CustomEventCreatureSommon()
        {
            Category = PlayEventType.CreatureSommon;
        }
    }
}
