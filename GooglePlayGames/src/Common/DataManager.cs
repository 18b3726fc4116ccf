/*
 * Reads game data tables from XML into in-memory lists, and for cards, handles and NFC rows also
 * into key dictionaries. OnLoadData receives a VersionData whose Name selects one table. Its
 * branch replaces that table's collections, reads the reader to its end, and turns each matching
 * element into a new row by copying known attributes one by one. Where a dictionary exists, it is
 * filled in the same pass with the same row objects as the list. Other code then reads the public
 * fields of the DataManager directly.
 */
using SelleRia.Client;
using SelleRia.Client.BaseDatas;
using System;
using System.Collections.Generic;
using System.Xml;
using UnityEngine;
using System.Xml.Serialization;

namespace Common
{
    /// <summary>
    /// Row of the BT_NFC table, filled attribute by attribute in OnLoadData rather than through
    /// XmlSerializer. A field added here stays empty unless a matching MoveToAttribute line is
    /// added to the BT_NFC branch. A field whose attribute is absent keeps its default: 0, null, or
    /// the enum's zero value. Most summaries show one example value rather than a description.
    /// </summary>
    public class BaseNFC
    {
        /// <summary>
        /// 21003727
        /// </summary>
        [XmlAttribute]
        public int CardKey;
        /// <summary>
        /// 플레이밍 바운드
        /// </summary>
        [XmlAttribute]
        public string CardName;
        /// <summary>
        /// 7
        /// </summary>
        [XmlAttribute]
        public int Episode;
        /// <summary>
        /// 3
        /// </summary>
        [XmlAttribute]
        public int season;
        /// <summary>
        /// 140
        /// </summary>
        [XmlAttribute]
        public int SerialNumber;
        /// <summary>
        /// None
        /// </summary>
        [XmlAttribute]
        public GradeType Grade;
        /// <summary>
        /// servant
        /// </summary>
        [XmlAttribute]
        public CardType CardType;
        /// <summary>
        /// 0
        /// </summary>
        [XmlAttribute]
        public int SkillType;
        /// <summary>
        /// kodisia
        /// </summary>
        [XmlAttribute]
        public ClanType Clan;
        /// <summary>
        /// fantasyanimal
        /// </summary>
        [XmlAttribute]
        public RacialType Racial;
        /// <summary>
        /// 2
        /// </summary>
        [XmlAttribute]
        public int Cost;
        /// <summary>
        /// 1
        /// </summary>
        [XmlAttribute]
        public int TapCost;
        /// <summary>
        /// 0
        /// </summary>
        [XmlAttribute]
        public int SkillCost;
        /// <summary>
        /// 4000
        /// </summary>
        [XmlAttribute]
        public int Power;
        /// <summary>
        /// None
        /// </summary>
        [XmlAttribute]
        public CardPropertyType Properly1;
        /// <summary>
        /// None
        /// </summary>
        [XmlAttribute]
        public CardPropertyType Properly2;
        /// <summary>
        /// None
        /// </summary>
        [XmlAttribute]
        public CardPropertyType Properly3;
        /// <summary>
        /// 21003727.pn
        /// </summary>
        [XmlAttribute]
        public string CardImage;
        /// <summary>
        /// Filled from the CardImageOut attribute, and stays null when an element omits it, as
        /// every string field here does.
        /// </summary>
        [XmlAttribute]
        public string CardImageOut;
        /// <summary>
        /// 4004223
        /// </summary>
        [XmlAttribute]
        public int Effect1;
        /// <summary>
        /// 0
        /// </summary>
        [XmlAttribute]
        public int Effect2;
        /// <summary>
        /// 21703636
        /// </summary>
        [XmlAttribute]
        public int Skill1;
        /// <summary>
        /// 0
        /// </summary>
        [XmlAttribute]
        public int Skill2;
        /// <summary>
        /// atk/def에 X를 보유한 카드의 수만큼 3000/500
        /// </summary>
        [XmlAttribute]
        public string SkillText;
        /// <summary>
        /// XXXNone
        /// </summary>
        [XmlAttribute]
        public FlavorType FlavorType;
        /// <summary>
        /// XXX불타는 이빨을 재생하며 포효하는 괴물. 살아있는 바운드
        /// </summary>
        [XmlAttribute]
        public string FlavorText;



        /// <summary>
        /// NFC캐릭터
        /// </summary>
        [XmlAttribute]
        public string Nfc;
    }

    /// <summary>
    /// Row of BT_QuickChat. Text is an int parsed with Convert.ToInt32, so a non-numeric attribute
    /// throws FormatException and stops the load. No dictionary is built for this table, so finding
    /// a row by GroupKey and Number means scanning QuickChats.
    /// </summary>
    public class BaseQuickChat
    {
        /// <summary>
        ///1
        /// </summary>
        [XmlAttribute]
        public int GroupKey;
        /// <summary>
        /// 1
        /// </summary>
        [XmlAttribute]
        public int Number;
        /// <summary>
        /// 100
        /// </summary>
        [XmlAttribute]
        public int Text;
    }

    /// <summary>
    /// 비속어 ////////////////////////////////////////////////////////////////
    /// </summary>
    public class BaseSlangTable
    {
        /// <summary>
        /// 시발
        /// </summary>
        [XmlAttribute]
        public string Slang;
    }

    /// <summary>
    /// Row of BT_Class. Class is set through the EnumTryParse extension, Text keeps the raw
    /// attribute string, and Value is parsed as an int.
    /// </summary>
    public class BaseClass
    {
        /// <summary>
        /// 지원클래스
        /// </summary>
        [XmlAttribute]
        public ClassType Class;
        /// <summary>
        /// 명령수행
        /// </summary>
        [XmlAttribute]
        public string Text;
        /// <summary>
        /// 8
        /// </summary>
        [XmlAttribute]
        public int Value;
    }

    /// <summary>
    /// Row of BT_SKill. Every field except CardName is parsed with Convert.ToInt32. Rows are only
    /// appended to SKills, so several rows may share a CardKey without error.
    /// </summary>
    public class BaseSKill
    {
        /// <summary>
        /// 20201001
        /// </summary>
        [XmlAttribute]
        public int CardKey;
        /// <summary>
        /// 5펨토 헤이즈
        /// </summary>
        [XmlAttribute]
        public string CardName;
        /// <summary>
        /// 1
        /// </summary>
        [XmlAttribute]
        public int Goods;
        /// <summary>
        /// 1
        /// </summary>
        [XmlAttribute]
        public int Count;
        /// <summary>
        /// 3
        /// </summary>
        [XmlAttribute]
        public int UsePhase;
        /// <summary>
        /// 1
        /// </summary>
        [XmlAttribute]
        public int Scope;
        /// <summary>
        /// 1
        /// </summary>
        [XmlAttribute]
        public int Team;
        /// <summary>
        /// 2
        /// </summary>
        [XmlAttribute]
        public int Target;
    }
    /// <summary>
    /// Holds every loaded table as a public collection. Each OnLoadData call replaces only the
    /// table it names, so the other tables keep their earlier contents.
    /// </summary>
    public class DataManager : BaseDataManager
    {
        /// <summary>
        /// The field initializers mean a table that is never loaded reads as an empty list rather
        /// than null.
        /// </summary>
        public List<BaseText> Texts = new List<BaseText>();
        public List<BaseDeckText> DeckTexts = new List<BaseDeckText>();
        public List<BaseCard> Cards = new List<BaseCard>();
        /// <summary>
        /// Kept in step with Cards by the BT_Card branch. Both are replaced by new instances on
        /// reload, so code holding the old list or dictionary keeps seeing the old rows.
        /// </summary>
        public Dictionary<Int32, BaseCard> Card_CardKeys = new Dictionary<Int32, BaseCard>();
        public List<BaseHandle> Handles = new List<BaseHandle>();
        /// <summary>
        /// Keyed by the raw HandleKey string, compared with the default case-sensitive string
        /// comparer.
        /// </summary>
        public Dictionary<String, BaseHandle> Handle_HandleKeys = new Dictionary<String, BaseHandle>();
        public List<BaseNFC> NFCs = new List<BaseNFC>();
        /// <summary>
        /// Indexed separately from Card_CardKeys, so one key can appear in both the card and NFC
        /// tables without conflict.
        /// </summary>
        public Dictionary<Int32, BaseNFC> NFC_CardKeys = new Dictionary<Int32, BaseNFC>();
        public List<BaseQuickChat> QuickChats = new List<BaseQuickChat>();
        /// <summary>
        /// Plain list of strings from BT_SlangTable; this class builds no index over it and does no
        /// matching against it.
        /// </summary>
        public List<BaseSlangTable> SlangTables = new List<BaseSlangTable>(); // 이 게임엔 이런말 쓰면 엿된다.

        /// <summary>
        /// Filled from BT_Class in document order.
        /// </summary>
        public List<BaseClass> Classs = new List<BaseClass>();
        public List<BaseSKill> SKills = new List<BaseSKill>();

        /// <summary>
        /// Passes the path straight to BaseDataManager; no table is read in the constructor.
        /// </summary>
        public DataManager(String path) : base(path)
        {
            
        }

        /// <summary>
        /// Handles one table per call, chosen by versionData.Name. Each branch loops on
        /// reader.Read() until it returns false, so the whole reader is consumed and cannot serve a
        /// second table. Only elements whose name matches exactly become rows; the match is
        /// case-sensitive. An out-of-range or non-numeric integer attribute makes Convert.ToInt32
        /// throw, which leaves the table with only the rows read before it.
        /// </summary>
        public override void OnLoadData(VersionData versionData, XmlReader reader)
        {
            // A name with no case skips the switch, leaving the reader unread and every table
            // unchanged.
            switch (versionData.Name)
            {
                // Example: an element BaseText with TextKey="100" and no Kr attribute becomes a
                // row with TextKey 100 and Kr null.
                case "BT_Text":
                    // Replacing the list before reading means loading BT_Text twice leaves one
                    // copy of the rows, not a doubled list.
                    this.Texts = new List<BaseText>();
                    while (reader.Read())
                    {
                        // The NodeType test keeps end tags, text and whitespace out; the Name test
                        // keeps the root and any other element out.
                        if (reader.NodeType == XmlNodeType.Element && reader.Name == "BaseText")
                        {
                            BaseText baseText = new BaseText();
                            // MoveToAttribute returns false for a missing attribute, which skips
                            // the assignment so the field keeps its default. Leaving the reader
                            // positioned on an attribute does not break the loop, because the next
                            // Read continues with the next node in the document.
                            if (reader.MoveToAttribute("TextKey")) baseText.TextKey = Convert.ToInt32(reader.GetAttribute("TextKey"));
                            if (reader.MoveToAttribute("Kr")) baseText.Kr = reader.GetAttribute("Kr");
                            this.Texts.Add(baseText);
                        }
                    }                    
                    break;
                // Group and Text are both ints. No dictionary is built, so several rows may share
                // a Group.
                case "BT_DeckText":
                    this.DeckTexts = new List<BaseDeckText>();
                    while (reader.Read())
                    {
                        if (reader.NodeType == XmlNodeType.Element && reader.Name == "BaseDeckText")
                        {
                            BaseDeckText baseDeckText = new BaseDeckText();
                            if (reader.MoveToAttribute("Group")) baseDeckText.Group = Convert.ToInt32(reader.GetAttribute("Group"));
                            if (reader.MoveToAttribute("Text")) baseDeckText.Text = Convert.ToInt32(reader.GetAttribute("Text"));
                            this.DeckTexts.Add(baseDeckText);
                        }
                    }
                    break;

                // Both collections are reset together, so the dictionary never indexes rows from a
                // previous load.
                case "BT_Card":
                    this.Cards = new List<BaseCard>();
                    this.Card_CardKeys = new Dictionary<Int32, BaseCard>();
                    while (reader.Read())
                    {
                        if (reader.NodeType == XmlNodeType.Element && reader.Name == "BaseCard")
                        {
                            BaseCard baseCard = new BaseCard();
                            if (reader.MoveToAttribute("CardKey")) baseCard.CardKey = Convert.ToInt32(reader.GetAttribute("CardKey"));
                            if (reader.MoveToAttribute("CardName")) baseCard.CardName = reader.GetAttribute("CardName");
                            if (reader.MoveToAttribute("Episode")) baseCard.Episode = Convert.ToInt32(reader.GetAttribute("Episode"));
                            if (reader.MoveToAttribute("season")) baseCard.season = Convert.ToInt32(reader.GetAttribute("season"));
                            if (reader.MoveToAttribute("SerialNumber")) baseCard.SerialNumber = Convert.ToInt32(reader.GetAttribute("SerialNumber"));
                            // Enum fields are written in place by the EnumTryParse extension
                            // through its out parameter.
                            if (reader.MoveToAttribute("Grade")) reader.GetAttribute("Grade").EnumTryParse(out baseCard.Grade);
                            if (reader.MoveToAttribute("CardType")) reader.GetAttribute("CardType").EnumTryParse(out baseCard.CardType);
                            if (reader.MoveToAttribute("SkillType")) baseCard.SkillType = Convert.ToInt32(reader.GetAttribute("SkillType"));
                            if (reader.MoveToAttribute("Clan")) reader.GetAttribute("Clan").EnumTryParse(out baseCard.Clan);
                            if (reader.MoveToAttribute("Racial")) reader.GetAttribute("Racial").EnumTryParse(out baseCard.Racial);
                            if (reader.MoveToAttribute("Cost")) baseCard.Cost = Convert.ToInt32(reader.GetAttribute("Cost"));
                            if (reader.MoveToAttribute("TapCost")) baseCard.TapCost = Convert.ToInt32(reader.GetAttribute("TapCost"));
                            if (reader.MoveToAttribute("SkillCost")) baseCard.SkillCost = Convert.ToInt32(reader.GetAttribute("SkillCost"));
                            if (reader.MoveToAttribute("Power")) baseCard.Power = Convert.ToInt32(reader.GetAttribute("Power"));
                            if (reader.MoveToAttribute("Properly1")) reader.GetAttribute("Properly1").EnumTryParse(out baseCard.Properly1);
                            if (reader.MoveToAttribute("Properly2")) reader.GetAttribute("Properly2").EnumTryParse(out baseCard.Properly2);
                            if (reader.MoveToAttribute("Properly3")) reader.GetAttribute("Properly3").EnumTryParse(out baseCard.Properly3);
                            if (reader.MoveToAttribute("CardImage")) baseCard.CardImage = reader.GetAttribute("CardImage");
                            if (reader.MoveToAttribute("CardImageOut")) baseCard.CardImageOut = reader.GetAttribute("CardImageOut");
                            if (reader.MoveToAttribute("Effect1")) baseCard.Effect1 = Convert.ToInt32(reader.GetAttribute("Effect1"));
                            if (reader.MoveToAttribute("Effect2")) baseCard.Effect2 = Convert.ToInt32(reader.GetAttribute("Effect2"));
                            if (reader.MoveToAttribute("Skill1")) baseCard.Skill1 = Convert.ToInt32(reader.GetAttribute("Skill1"));
                            if (reader.MoveToAttribute("Skill2")) baseCard.Skill2 = Convert.ToInt32(reader.GetAttribute("Skill2"));
                            if (reader.MoveToAttribute("SkillText")) baseCard.SkillText = reader.GetAttribute("SkillText");
                            if (reader.MoveToAttribute("FlavorType")) reader.GetAttribute("FlavorType").EnumTryParse(out baseCard.FlavorType);
                            if (reader.MoveToAttribute("FlavorText")) baseCard.FlavorText = reader.GetAttribute("FlavorText");
                            this.Cards.Add(baseCard);
                            // Dictionary.Add throws ArgumentException on a repeated CardKey. The
                            // row has already been added to Cards at that point, so the list ends
                            // one row longer than the dictionary and the load stops. Example: two
                            // elements without a CardKey both get key 0, and the second one throws
                            // here.
                            this.Card_CardKeys.Add(baseCard.CardKey, baseCard);
                        }
                    }
                    break;
                // Handles and Handle_HandleKeys are reset together, just as the card pair is.
                case "BT_Handle":
                    this.Handles = new List<BaseHandle>();
                    this.Handle_HandleKeys = new Dictionary<String, BaseHandle>();
                    while (reader.Read())
                    {
                        if (reader.NodeType == XmlNodeType.Element && reader.Name == "BaseHandle")
                        {
                            BaseHandle baseHandle = new BaseHandle();
                            if (reader.MoveToAttribute("HandleKey")) baseHandle.HandleKey = reader.GetAttribute("HandleKey");
                            // The attribute name here is lower-case value, matching the field
                            // name.
                            if (reader.MoveToAttribute("value")) baseHandle.value = Convert.ToInt32(reader.GetAttribute("value"));
                            this.Handles.Add(baseHandle);
                            // A BaseHandle element without HandleKey leaves the key null, and
                            // Dictionary.Add rejects a null key with ArgumentNullException. A
                            // repeated key throws ArgumentException, as with cards.
                            this.Handle_HandleKeys.Add(baseHandle.HandleKey, baseHandle);
                        }
                    }
                    break;
                // Reads the same attribute names as the BT_Card branch plus Nfc. A column added to
                // one branch has to be added to the other if both tables should carry it.
                case "BT_NFC":
                    this.NFCs = new List<BaseNFC>();
                    this.NFC_CardKeys = new Dictionary<Int32, BaseNFC>();
                    while (reader.Read())
                    {
                        if (reader.NodeType == XmlNodeType.Element && reader.Name == "BaseNFC")
                        {
                            BaseNFC nfc = new BaseNFC();
                            if (reader.MoveToAttribute("CardKey")) nfc.CardKey = Convert.ToInt32(reader.GetAttribute("CardKey"));
                            if (reader.MoveToAttribute("CardName")) nfc.CardName = reader.GetAttribute("CardName");
                            if (reader.MoveToAttribute("Episode")) nfc.Episode = Convert.ToInt32(reader.GetAttribute("Episode"));
                            if (reader.MoveToAttribute("season")) nfc.season = Convert.ToInt32(reader.GetAttribute("season"));
                            if (reader.MoveToAttribute("SerialNumber")) nfc.SerialNumber = Convert.ToInt32(reader.GetAttribute("SerialNumber"));
                            if (reader.MoveToAttribute("Grade")) reader.GetAttribute("Grade").EnumTryParse(out nfc.Grade);
                            if (reader.MoveToAttribute("CardType")) reader.GetAttribute("CardType").EnumTryParse(out nfc.CardType);
                            if (reader.MoveToAttribute("SkillType")) nfc.SkillType = Convert.ToInt32(reader.GetAttribute("SkillType"));
                            if (reader.MoveToAttribute("Clan")) reader.GetAttribute("Clan").EnumTryParse(out nfc.Clan);
                            if (reader.MoveToAttribute("Racial")) reader.GetAttribute("Racial").EnumTryParse(out nfc.Racial);
                            if (reader.MoveToAttribute("Cost")) nfc.Cost = Convert.ToInt32(reader.GetAttribute("Cost"));
                            if (reader.MoveToAttribute("TapCost")) nfc.TapCost = Convert.ToInt32(reader.GetAttribute("TapCost"));
                            if (reader.MoveToAttribute("SkillCost")) nfc.SkillCost = Convert.ToInt32(reader.GetAttribute("SkillCost"));
                            if (reader.MoveToAttribute("Power")) nfc.Power = Convert.ToInt32(reader.GetAttribute("Power"));
                            if (reader.MoveToAttribute("Properly1")) reader.GetAttribute("Properly1").EnumTryParse(out nfc.Properly1);
                            if (reader.MoveToAttribute("Properly2")) reader.GetAttribute("Properly2").EnumTryParse(out nfc.Properly2);
                            if (reader.MoveToAttribute("Properly3")) reader.GetAttribute("Properly3").EnumTryParse(out nfc.Properly3);
                            if (reader.MoveToAttribute("CardImage")) nfc.CardImage = reader.GetAttribute("CardImage");
                            if (reader.MoveToAttribute("CardImageOut")) nfc.CardImageOut = reader.GetAttribute("CardImageOut");
                            if (reader.MoveToAttribute("Effect1")) nfc.Effect1 = Convert.ToInt32(reader.GetAttribute("Effect1"));
                            if (reader.MoveToAttribute("Effect2")) nfc.Effect2 = Convert.ToInt32(reader.GetAttribute("Effect2"));
                            if (reader.MoveToAttribute("Skill1")) nfc.Skill1 = Convert.ToInt32(reader.GetAttribute("Skill1"));
                            if (reader.MoveToAttribute("Skill2")) nfc.Skill2 = Convert.ToInt32(reader.GetAttribute("Skill2"));
                            if (reader.MoveToAttribute("SkillText")) nfc.SkillText = reader.GetAttribute("SkillText");
                            if (reader.MoveToAttribute("FlavorType")) reader.GetAttribute("FlavorType").EnumTryParse(out nfc.FlavorType);
                            if (reader.MoveToAttribute("FlavorText")) nfc.FlavorText = reader.GetAttribute("FlavorText");
                            // The only attribute this branch reads that the BT_Card branch does
                            // not.
                            if (reader.MoveToAttribute("Nfc")) nfc.Nfc = reader.GetAttribute("Nfc");
                            this.NFCs.Add(nfc);
                            // The same duplicate-key rule as in BT_Card applies, but against
                            // NFC_CardKeys only.
                            this.NFC_CardKeys.Add(nfc.CardKey, nfc);
                        }
                    }
                    break;
                // Rows are appended in document order, so QuickChats keeps the file's ordering
                // within each GroupKey.
                case "BT_QuickChat":
                    this.QuickChats = new List<BaseQuickChat>();
                    while (reader.Read())
                    {
                        if (reader.NodeType == XmlNodeType.Element && reader.Name == "BaseQuickChat")
                        {
                            BaseQuickChat quickChat = new BaseQuickChat();
                            if (reader.MoveToAttribute("GroupKey")) quickChat.GroupKey = Convert.ToInt32(reader.GetAttribute("GroupKey"));
                            if (reader.MoveToAttribute("Number")) quickChat.Number = Convert.ToInt32(reader.GetAttribute("Number"));
                            if (reader.MoveToAttribute("Text")) quickChat.Text = Convert.ToInt32(reader.GetAttribute("Text"));
                            this.QuickChats.Add(quickChat);
                        }
                    }
                    break;
                // Each Slang value is stored verbatim, with no trimming or case folding.
                case "BT_SlangTable":
                    this.SlangTables = new List<BaseSlangTable>();
                    while (reader.Read())
                    {
                        if (reader.NodeType == XmlNodeType.Element && reader.Name == "BaseSlangTable")
                        {
                            BaseSlangTable baseSlangTable = new BaseSlangTable();
                            // An element with no Slang attribute still adds a row, whose Slang is
                            // null.
                            if (reader.MoveToAttribute("Slang")) baseSlangTable.Slang = reader.GetAttribute("Slang");
                            this.SlangTables.Add(baseSlangTable);
                        }
                    }
                    break;
                // Only the list is rebuilt. No lookup by Class is kept, so rows with the same
                // Class value all remain.
                case "BT_Class":
                    this.Classs = new List<BaseClass>();
                    while (reader.Read())
                    {
                        if (reader.NodeType == XmlNodeType.Element && reader.Name == "BaseClass")
                        {
                            BaseClass classs = new BaseClass();
                            // Class is filled by the EnumTryParse extension, like the card enums.
                            if (reader.MoveToAttribute("Class")) reader.GetAttribute("Class").EnumTryParse(out classs.Class);
                            if (reader.MoveToAttribute("Text")) classs.Text = reader.GetAttribute("Text");
                            if (reader.MoveToAttribute("Value")) classs.Value = Convert.ToInt32(reader.GetAttribute("Value"));
                            this.Classs.Add(classs);
                        }
                    }
                    break;

                // Only elements named BaseSKill, with a capital K, match; an element spelled
                // BaseSkill is skipped without error.
                case "BT_SKill":
                    this.SKills = new List<BaseSKill>();
                    while (reader.Read())
                    {
                        if (reader.NodeType == XmlNodeType.Element && reader.Name == "BaseSKill")
                        {
                            BaseSKill sKill = new BaseSKill();
                            // Each numeric column that is missing stays 0, so a stored 0 cannot be
                            // told apart from an absent attribute.
                            if (reader.MoveToAttribute("CardKey")) sKill.CardKey = Convert.ToInt32(reader.GetAttribute("CardKey"));
                            if (reader.MoveToAttribute("CardName")) sKill.CardName = reader.GetAttribute("CardName");
                            if (reader.MoveToAttribute("Goods")) sKill.Goods = Convert.ToInt32(reader.GetAttribute("Goods"));
                            if (reader.MoveToAttribute("Count")) sKill.Count = Convert.ToInt32(reader.GetAttribute("Count"));
                            if (reader.MoveToAttribute("UsePhase")) sKill.UsePhase = Convert.ToInt32(reader.GetAttribute("UsePhase"));
                            if (reader.MoveToAttribute("Scope")) sKill.Scope = Convert.ToInt32(reader.GetAttribute("Scope"));
                            if (reader.MoveToAttribute("Team")) sKill.Team = Convert.ToInt32(reader.GetAttribute("Team"));
                            if (reader.MoveToAttribute("Target")) sKill.Target = Convert.ToInt32(reader.GetAttribute("Target"));
                            // No key index is built, so rows with duplicate CardKeys are all kept
                            // in SKills.
                            this.SKills.Add(sKill);
                        }
                    }
                    break;
            }
        }
    }
}
