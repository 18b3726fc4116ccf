/*
 * Holds one card table row for XmlSerializer, which reads each public field from the XML attribute
 * of the same name. CardInfo copies out the fields a match needs.
 */
using System.Xml.Serialization;

namespace Common
{
    /// <summary>
    /// A card row read from the BT_Card table: the BT_NFC columns without Nfc.
    /// </summary>
    public class BaseCard
    {
        [XmlAttribute] public int CardKey;
        [XmlAttribute] public string CardName;
        [XmlAttribute] public int Episode;
        [XmlAttribute] public int season;
        [XmlAttribute] public int SerialNumber;
        [XmlAttribute] public GradeType Grade;
        [XmlAttribute] public CardType CardType;
        /// <summary>
        /// Stored as a plain int here; CardInfo casts it to CommonDefine.SkillType.
        /// </summary>
        [XmlAttribute] public int SkillType;
        [XmlAttribute] public ClanType Clan;
        [XmlAttribute] public RacialType Racial;
        [XmlAttribute] public int Cost;
        [XmlAttribute] public int TapCost;
        [XmlAttribute] public int SkillCost;
        [XmlAttribute] public int Power;
        /// <summary>
        /// CardInfo skips any slot equal to CardPropertyType.None and adds each of the rest once,
        /// so a value repeated across the three slots is kept only once.
        /// </summary>
        [XmlAttribute] public CardPropertyType Properly1;
        [XmlAttribute] public CardPropertyType Properly2;
        [XmlAttribute] public CardPropertyType Properly3;
        [XmlAttribute] public string CardImage;
        [XmlAttribute] public string CardImageOut;
        [XmlAttribute] public int Effect1;
        [XmlAttribute] public int Effect2;
        [XmlAttribute] public int Skill1;
        [XmlAttribute] public int Skill2;
        [XmlAttribute] public string SkillText;
        [XmlAttribute] public FlavorType FlavorType;
        [XmlAttribute] public string FlavorText;
    }
}
