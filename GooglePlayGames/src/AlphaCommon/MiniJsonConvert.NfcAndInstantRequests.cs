/*
 * Converts a set of game messages between typed objects and nested Dictionary<string, object> /
 * List<object> trees of the kind a generic JSON parser produces. The messages are attack and
 * defend instant notifies, test byte messages, chat, and NFC leader, card and deck add/remove
 * requests and notifies. Each Serialize_ method first writes the base request or notify fields
 * through the SelleRia.Common converter, then writes any fields of its own under short keys such
 * as "A" to "E", "Code" or "Card". Each Deserialize_ method reads the base fields first and then
 * its own keys. Nested objects and lists are handed to per-type helpers in this partial class, and
 * each helper fills a dictionary or instance that the caller has already created. Serializers
 * leave json untouched when given null data, while deserializers never allocate data and fill the
 * instance they are given.
 */
using System;
using System.Collections.Generic;

namespace AlphaCommon
{
    public partial class MiniJsonConvert
    {

        /// <summary>
        /// Fills an existing PlayAttackInstantNotify from its dictionary form: the base notify
        /// fields, then "A" as a nested ChoiceData, "B" as a PlayCardEffect list and "C" as a
        /// TriggerGroupData list. Fields are assigned on data directly, so data must be non-null
        /// whenever any of these keys is present. A key that is missing or null leaves the matching
        /// field as it was.
        /// </summary>
        public static void Deserialize_PlayAttackInstantNotify(ref PlayAttackInstantNotify data, Dictionary<string, object> json)
        {
            // The upcast copies the reference into a separate variable. The base deserializer can
            // change the object's base fields in place, but if it reassigned bs, that new object
            // would not reach data.
            SelleRia.Common.BaseNotify bs = data;
            if (bs != null)
            {
                SelleRia.Common.MiniJsonConvert.Deserialize_BaseNotify(ref bs, json);
            }            
            // Both checks are needed. ContainsKey guards the indexer, which throws
            // KeyNotFoundException for a missing key, and the null check skips a key that is
            // present with a JSON null.
            if (json.ContainsKey("A") && json["A"] != null)
            {
                // The explicit cast throws InvalidCastException if the value under "A" is anything
                // other than a Dictionary<string, object>, such as a string or a list.
                Dictionary<string, object> JSON_Choice = (Dictionary<string, object>)json["A"];
                // A fresh ChoiceData replaces any previous one before the helper fills it, so
                // nothing from an earlier Choice carries over.
                data.Choice = new ChoiceData();
                Deserialize_ChoiceData(ref data.Choice, JSON_Choice);
            }

            if (json.ContainsKey("B") && json["B"] != null)
            {
                List<object> JSON_Effects = (List<object>)json["B"];
                data.Effects = new List<PlayCardEffect>();
                // The typed foreach casts each element. Null entries pass the cast and are skipped
                // below, while an element that is not a dictionary throws InvalidCastException.
                // With entries [effect, null, effect], the resulting list holds two effects.
                foreach (Dictionary<string, object> JSON_EffectsItem in JSON_Effects)
                {
                    if (JSON_EffectsItem == null)
                    {
                        continue;
                    }

                    PlayCardEffect Effects_Item = new PlayCardEffect();
                    Deserialize_PlayCardEffect(ref Effects_Item, JSON_EffectsItem);
                    data.Effects.Add(Effects_Item);
                }
            }

            if (json.ContainsKey("C") && json["C"] != null)
            {
                List<object> JSON_TriggerGroups = (List<object>)json["C"];
                // As with Effects, the list is rebuilt from scratch, so its count equals the
                // number of non-null entries in "C", not the previous count.
                data.TriggerGroups = new List<TriggerGroupData>();
                foreach (Dictionary<string, object> JSON_TriggerGroupsItem in JSON_TriggerGroups)
                {
                    if (JSON_TriggerGroupsItem == null)
                    {
                        continue;
                    }

                    TriggerGroupData TriggerGroups_Item = new TriggerGroupData();
                    Deserialize_TriggerGroupData(ref TriggerGroups_Item, JSON_TriggerGroupsItem);
                    data.TriggerGroups.Add(TriggerGroups_Item);
                }
            }

        }

        /// <summary>
        /// Writes a PlayDefendInstantRequest into json: the base request fields, then CardNumber
        /// under "A" and, when Target is set, a nested PlayCardData dictionary under "B". Null data
        /// returns at once and leaves json unchanged.
        /// </summary>
        public static void Serialize_PlayDefendInstantRequest(PlayDefendInstantRequest data, ref Dictionary<string, object> json)
        {
            if (data == null)
            {
                return;
            }
            SelleRia.Common.BaseRequest br = data;
            if (br != null)
            {
                // The base fields go in first and share this dictionary, so if a base key equals a
                // key written below, the later value overwrites it.
                SelleRia.Common.MiniJsonConvert.Serialize_BaseRequest(br, ref json);
            }            
            // CardNumber is written without a check, so "A" is always present, even when zero.
            // Target is omitted entirely when null, so readers must treat "B" as optional.
            json["A"] = data.CardNumber;
            if (data.Target != null)
            {
                // The nested dictionary is created here because Serialize_PlayCardData fills the
                // one it is given. It is attached under "B" only after being filled.
                Dictionary<string, object> JSON_Target = new Dictionary<string, object>();
                Serialize_PlayCardData(data.Target, ref JSON_Target);
                json["B"] = JSON_Target;
            }

        }

        /// <summary>
        /// Reverse of Serialize_PlayDefendInstantRequest: reads the base request fields, then "A"
        /// as CardNumber and "B" as a nested PlayCardData. data must already exist, and only keys
        /// that are present and non-null change it.
        /// </summary>
        public static void Deserialize_PlayDefendInstantRequest(ref PlayDefendInstantRequest data, Dictionary<string, object> json)
        {

            SelleRia.Common.BaseRequest br = data;
            if (br != null)
            {
                SelleRia.Common.MiniJsonConvert.Deserialize_BaseRequest(ref br, json);
            }            
            if (json.ContainsKey("A") && json["A"] != null)
            {
                // Convert.ToInt32 accepts boxed long or double values and numeric strings. A
                // double such as 2.5 rounds to the even neighbour, 2, and a value above
                // int.MaxValue throws OverflowException.
                data.CardNumber = Convert.ToInt32(json["A"]);
            }

            if (json.ContainsKey("B") && json["B"] != null)
            {
                Dictionary<string, object> JSON_Target = (Dictionary<string, object>)json["B"];
                data.Target = new PlayCardData();
                Deserialize_PlayCardData(ref data.Target, JSON_Target);
            }

        }

        /// <summary>
        /// Writes a PlayDefendInstantNotify: the base notify fields, then an optional nested
        /// ChoiceData under "A" and optional lists of PlayCardEffect under "B" and TriggerGroupData
        /// under "C". This is the same key layout that Deserialize_PlayDefendInstantNotify and
        /// Deserialize_PlayAttackInstantNotify read.
        /// </summary>
        public static void Serialize_PlayDefendInstantNotify(PlayDefendInstantNotify data, ref Dictionary<string, object> json)
        {
            if (data == null)
            {
                return;
            }
            SelleRia.Common.BaseNotify bn = data;
            if (bn != null)
            {
                SelleRia.Common.MiniJsonConvert.Serialize_BaseNotify(bn, ref json);
            }           
            if (data.Choice != null)
            {
                Dictionary<string, object> JSON_Choice = new Dictionary<string, object>();
                Serialize_ChoiceData(data.Choice, ref JSON_Choice);
                json["A"] = JSON_Choice;
            }

            // An empty Effects list still produces "B" as an empty list, while a null list omits
            // the key, so a reader can tell the two apart.
            if (data.Effects != null)
            {
                List<object> JSON_Effects = new List<object>();
                foreach (PlayCardEffect Effects_item in data.Effects)
                {
                    // Null entries are dropped rather than written as JSON null. A list of three
                    // with one null serializes to two dictionaries, and later items shift down one
                    // position.
                    if (Effects_item == null)
                    {
                        continue;
                    }

                    Dictionary<string, object> EffectsItem = new Dictionary<string, object>();
                    Serialize_PlayCardEffect(Effects_item, ref EffectsItem);
                    JSON_Effects.Add(EffectsItem);
                }
                // The key is assigned only after the loop, so if a helper throws partway through,
                // json is left without a partial "B".
                json["B"] = JSON_Effects;
            }

            if (data.TriggerGroups != null)
            {
                List<object> JSON_TriggerGroups = new List<object>();
                foreach (TriggerGroupData TriggerGroups_item in data.TriggerGroups)
                {
                    if (TriggerGroups_item == null)
                    {
                        continue;
                    }

                    Dictionary<string, object> TriggerGroupsItem = new Dictionary<string, object>();
                    Serialize_TriggerGroupData(TriggerGroups_item, ref TriggerGroupsItem);
                    JSON_TriggerGroups.Add(TriggerGroupsItem);
                }
                json["C"] = JSON_TriggerGroups;
            }

        }

        /// <summary>
        /// Reads a PlayDefendInstantNotify with the same key layout as
        /// Deserialize_PlayAttackInstantNotify: base fields, then "A" as ChoiceData, "B" as effects
        /// and "C" as trigger groups. Lists that are present replace the old ones wholesale, and
        /// missing keys leave old values in place.
        /// </summary>
        public static void Deserialize_PlayDefendInstantNotify(ref PlayDefendInstantNotify data, Dictionary<string, object> json)
        {
            SelleRia.Common.BaseNotify bn = data;
            if (bn != null)
            {
                SelleRia.Common.MiniJsonConvert.Deserialize_BaseNotify(ref bn, json);
            }            
            if (json.ContainsKey("A") && json["A"] != null)
            {
                Dictionary<string, object> JSON_Choice = (Dictionary<string, object>)json["A"];
                data.Choice = new ChoiceData();
                Deserialize_ChoiceData(ref data.Choice, JSON_Choice);
            }

            if (json.ContainsKey("B") && json["B"] != null)
            {
                List<object> JSON_Effects = (List<object>)json["B"];
                data.Effects = new List<PlayCardEffect>();
                // An element that is not a dictionary throws InvalidCastException at this cast,
                // and null elements are skipped.
                foreach (Dictionary<string, object> JSON_EffectsItem in JSON_Effects)
                {
                    if (JSON_EffectsItem == null)
                    {
                        continue;
                    }

                    PlayCardEffect Effects_Item = new PlayCardEffect();
                    Deserialize_PlayCardEffect(ref Effects_Item, JSON_EffectsItem);
                    data.Effects.Add(Effects_Item);
                }
            }

            if (json.ContainsKey("C") && json["C"] != null)
            {
                List<object> JSON_TriggerGroups = (List<object>)json["C"];
                data.TriggerGroups = new List<TriggerGroupData>();
                foreach (Dictionary<string, object> JSON_TriggerGroupsItem in JSON_TriggerGroups)
                {
                    if (JSON_TriggerGroupsItem == null)
                    {
                        continue;
                    }

                    TriggerGroupData TriggerGroups_Item = new TriggerGroupData();
                    Deserialize_TriggerGroupData(ref TriggerGroups_Item, JSON_TriggerGroupsItem);
                    data.TriggerGroups.Add(TriggerGroups_Item);
                }
            }

        }

        /// <summary>
        /// Writes a TestByteRequest: the base request fields plus Data under "D", which is omitted
        /// when Data is null.
        /// </summary>
        public static void Serialize_TestByteRequest(TestByteRequest data, ref Dictionary<string, object> json)
        {
            if (data == null)
            {
                return;
            }
            SelleRia.Common.BaseRequest br = data;
            if (br != null)
            {
                SelleRia.Common.MiniJsonConvert.Serialize_BaseRequest(br, ref json);
            }            
            if (data.Data != null)
            {
                // The value goes into the tree as is, so whatever writes the tree out decides how
                // it is encoded.
                json["D"] = data.Data;
            }

        }

        /// <summary>
        /// Reads "D" back into Data with a direct string cast, which throws InvalidCastException if
        /// that entry holds a number or an object instead of a string.
        /// </summary>
        public static void Deserialize_TestByteRequest(ref TestByteRequest data, Dictionary<string, object> json)
        {
            SelleRia.Common.BaseRequest br = data;
            if (br != null)
            {
                SelleRia.Common.MiniJsonConvert.Deserialize_BaseRequest(ref br, json);
            }            
            if (json.ContainsKey("D") && json["D"] != null)
            {
                data.Data = (string)json["D"];
            }

        }

        /// <summary>
        /// Notify counterpart of Serialize_TestByteRequest, with the same single "D" key written
        /// after the base notify fields.
        /// </summary>
        public static void Serialize_TestByteNotify(TestByteNotify data, ref Dictionary<string, object> json)
        {
            if (data == null)
            {
                return;
            }
            SelleRia.Common.BaseNotify bn = data;
            if (bn != null)
            {
                SelleRia.Common.MiniJsonConvert.Serialize_BaseNotify(bn, ref json);
            }            
            if (data.Data != null)
            {
                json["D"] = data.Data;
            }

        }

        /// <summary>
        /// Reads "D" into Data after the base notify fields. A missing or null "D" leaves Data
        /// unchanged rather than clearing it.
        /// </summary>
        public static void Deserialize_TestByteNotify(ref TestByteNotify data, Dictionary<string, object> json)
        {
            SelleRia.Common.BaseNotify bn = data;
            if (bn != null)
            {
                SelleRia.Common.MiniJsonConvert.Deserialize_BaseNotify(ref bn, json);
            }            
            if (json.ContainsKey("D") && json["D"] != null)
            {
                data.Data = (string)json["D"];
            }

        }




        /// <summary>
        /// Writes an NFCLeaderAddRequest: the base request fields plus Code under the full key
        /// "Code" rather than a letter, omitted when null.
        /// </summary>
        public static void Serialize_NFCLeaderAddRequest(NFCLeaderAddRequest data, ref Dictionary<string, object> json)
        {
            if (data == null)
            {
                return;
            }
            SelleRia.Common.BaseRequest br = data;
            if (br != null)
            {
                SelleRia.Common.MiniJsonConvert.Serialize_BaseRequest(br, ref json);
            }            
            if (data.Code != null)
            {
                json["Code"] = data.Code;
            }

        }

        /// <summary>
        /// Reads "Code" back as a string. The cast throws InvalidCastException for a non-string
        /// value.
        /// </summary>
        public static void Deserialize_NFCLeaderAddRequest(ref NFCLeaderAddRequest data, Dictionary<string, object> json)
        {
            SelleRia.Common.BaseRequest br = data;
            if (br != null)
            {
                SelleRia.Common.MiniJsonConvert.Deserialize_BaseRequest(ref br, json);
            }            
            if (json.ContainsKey("Code") && json["Code"] != null)
            {
                data.Code = (string)json["Code"];
            }

        }

        /// <summary>
        /// Notify form of the leader-add message. It shares the "Code" key with the request, so
        /// both directions use one layout.
        /// </summary>
        public static void Serialize_NFCLeaderAddNotify(NFCLeaderAddNotify data, ref Dictionary<string, object> json)
        {
            if (data == null)
            {
                return;
            }
            SelleRia.Common.BaseNotify bn = data;
            if (bn != null)
            {
                SelleRia.Common.MiniJsonConvert.Serialize_BaseNotify(bn, ref json);
            }            
            if (data.Code != null)
            {
                json["Code"] = data.Code;
            }

        }

        /// <summary>
        /// Reverse of Serialize_NFCLeaderAddNotify. Only a present, non-null "Code" overwrites
        /// data.Code.
        /// </summary>
        public static void Deserialize_NFCLeaderAddNotify(ref NFCLeaderAddNotify data, Dictionary<string, object> json)
        {
            SelleRia.Common.BaseNotify bn = data;
            if (bn != null)
            {
                SelleRia.Common.MiniJsonConvert.Deserialize_BaseNotify(ref bn, json);
            }            
            if (json.ContainsKey("Code") && json["Code"] != null)
            {
                data.Code = (string)json["Code"];
            }

        }

        /// <summary>
        /// Writes an NFCLeaderRemoveRequest: the base request fields, then Card under the key
        /// "Card", written unconditionally.
        /// </summary>
        public static void Serialize_NFCLeaderRemoveRequest(NFCLeaderRemoveRequest data, ref Dictionary<string, object> json)
        {
            if (data == null)
            {
                return;
            }
            SelleRia.Common.BaseRequest br = data;
            if (br != null)
            {
                SelleRia.Common.MiniJsonConvert.Serialize_BaseRequest(br, ref json);
            }            
            json["Card"] = data.Card;

        }

        /// <summary>
        /// Reads "Card" with Convert.ToInt32, so a JSON number such as 7, boxed as long or double,
        /// becomes 7. A value outside the int range throws OverflowException.
        /// </summary>
        public static void Deserialize_NFCLeaderRemoveRequest(ref NFCLeaderRemoveRequest data, Dictionary<string, object> json)
        {
            SelleRia.Common.BaseRequest br = data;
            if (br != null)
            {
                SelleRia.Common.MiniJsonConvert.Deserialize_BaseRequest(ref br, json);
            }            
            if (json.ContainsKey("Card") && json["Card"] != null)
            {
                data.Card = Convert.ToInt32(json["Card"]);
            }

        }

        /// <summary>
        /// The remove notify carries Code under "Code" rather than the numeric Card that its
        /// request sends, so a reader of this message must look for the string key.
        /// </summary>
        public static void Serialize_NFCLeaderRemoveNotify(NFCLeaderRemoveNotify data, ref Dictionary<string, object> json)
        {
            if (data == null)
            {
                return;
            }
            SelleRia.Common.BaseNotify bn = data;
            if (bn != null)
            {
                SelleRia.Common.MiniJsonConvert.Serialize_BaseNotify(bn, ref json);
            }            
            if (data.Code != null)
            {
                json["Code"] = data.Code;
            }

        }

        /// <summary>
        /// Reverse of Serialize_NFCLeaderRemoveNotify, reading "Code" as a string after the base
        /// notify fields.
        /// </summary>
        public static void Deserialize_NFCLeaderRemoveNotify(ref NFCLeaderRemoveNotify data, Dictionary<string, object> json)
        {
            SelleRia.Common.BaseNotify bn = data;
            if (bn != null)
            {
                SelleRia.Common.MiniJsonConvert.Deserialize_BaseNotify(ref bn, json);
            }            
            if (json.ContainsKey("Code") && json["Code"] != null)
            {
                data.Code = (string)json["Code"];
            }

        }

        /// <summary>
        /// Writes an NFCCardAddRequest with CardCode under "A", omitted when null.
        /// </summary>
        public static void Serialize_NFCCardAddRequest(NFCCardAddRequest data, ref Dictionary<string, object> json)
        {
            if (data == null)
            {
                return;
            }
            SelleRia.Common.BaseRequest br = data;
            if (br != null)
            {
                SelleRia.Common.MiniJsonConvert.Serialize_BaseRequest(br, ref json);
            }            
            if (data.CardCode != null)
            {
                json["A"] = data.CardCode;
            }

        }

        /// <summary>
        /// Reads "A" as the CardCode string after the base request fields. A non-string value
        /// throws InvalidCastException.
        /// </summary>
        public static void Deserialize_NFCCardAddRequest(ref NFCCardAddRequest data, Dictionary<string, object> json)
        {
            SelleRia.Common.BaseRequest br = data;
            if (br != null)
            {
                SelleRia.Common.MiniJsonConvert.Deserialize_BaseRequest(ref br, json);
            }            
            if (json.ContainsKey("A") && json["A"] != null)
            {
                data.CardCode = (string)json["A"];
            }

        }

        /// <summary>
        /// Writes an NFCCardAddNotify: the base notify fields and, when RefreshCard is set, a
        /// nested CardData dictionary under "A" built by Serialize_CardData.
        /// </summary>
        public static void Serialize_NFCCardAddNotify(NFCCardAddNotify data, ref Dictionary<string, object> json)
        {
            if (data == null)
            {
                return;
            }
            SelleRia.Common.BaseNotify bn = data;
            if (bn != null)
            {
                SelleRia.Common.MiniJsonConvert.Serialize_BaseNotify(bn, ref json);
            }            
            if (data.RefreshCard != null)
            {
                Dictionary<string, object> JSON_RefreshCard = new Dictionary<string, object>();
                Serialize_CardData(data.RefreshCard, ref JSON_RefreshCard);
                json["A"] = JSON_RefreshCard;
            }

        }

        /// <summary>
        /// Reads "A" into a newly created CardData, replacing any earlier RefreshCard. The cast
        /// throws if "A" is not a dictionary.
        /// </summary>
        public static void Deserialize_NFCCardAddNotify(ref NFCCardAddNotify data, Dictionary<string, object> json)
        {
            SelleRia.Common.BaseNotify bn = data;
            if (bn != null)
            {
                SelleRia.Common.MiniJsonConvert.Deserialize_BaseNotify(ref bn, json);
            }            
            if (json.ContainsKey("A") && json["A"] != null)
            {
                Dictionary<string, object> JSON_RefreshCard = (Dictionary<string, object>)json["A"];
                data.RefreshCard = new CardData();
                Deserialize_CardData(ref data.RefreshCard, JSON_RefreshCard);
            }

        }

        /// <summary>
        /// Writes an NFCCardRemoveRequest with CodeKey under "A". The key is always present because
        /// CodeKey is written with no check.
        /// </summary>
        public static void Serialize_NFCCardRemoveRequest(NFCCardRemoveRequest data, ref Dictionary<string, object> json)
        {
            if (data == null)
            {
                return;
            }
            SelleRia.Common.BaseRequest br = data;
            if (br != null)
            {
                SelleRia.Common.MiniJsonConvert.Serialize_BaseRequest(br, ref json);
            }            
            json["A"] = data.CodeKey;

        }

        /// <summary>
        /// Reads CodeKey with Convert.ToInt64, which accepts boxed int, long or double values. A
        /// double is rounded to the nearest even whole number, so 3.5 becomes 4.
        /// </summary>
        public static void Deserialize_NFCCardRemoveRequest(ref NFCCardRemoveRequest data, Dictionary<string, object> json)
        {
            SelleRia.Common.BaseRequest br = data;
            if (br != null)
            {
                SelleRia.Common.MiniJsonConvert.Deserialize_BaseRequest(ref br, json);
            }            
            if (json.ContainsKey("A") && json["A"] != null)
            {
                data.CodeKey = Convert.ToInt64(json["A"]);
            }

        }

        /// <summary>
        /// Notify counterpart of the card-remove request, writing CodeKey under "A" after the base
        /// notify fields.
        /// </summary>
        public static void Serialize_NFCCardRemoveNotify(NFCCardRemoveNotify data, ref Dictionary<string, object> json)
        {
            if (data == null)
            {
                return;
            }
            SelleRia.Common.BaseNotify bn = data;
            if (bn != null)
            {
                SelleRia.Common.MiniJsonConvert.Serialize_BaseNotify(bn, ref json);
            }            
            json["A"] = data.CodeKey;

        }

        /// <summary>
        /// Reads "A" as the long CodeKey. A missing or null key leaves the previous CodeKey.
        /// </summary>
        public static void Deserialize_NFCCardRemoveNotify(ref NFCCardRemoveNotify data, Dictionary<string, object> json)
        {
            SelleRia.Common.BaseNotify bn = data;
            if (bn != null)
            {
                SelleRia.Common.MiniJsonConvert.Deserialize_BaseNotify(ref bn, json);
            }            
            if (json.ContainsKey("A") && json["A"] != null)
            {
                data.CodeKey = Convert.ToInt64(json["A"]);
            }

        }

        /// <summary>
        /// Writes a PlayChatRequest with ChatType under "A", always written.
        /// </summary>
        public static void Serialize_PlayChatRequest(PlayChatRequest data, ref Dictionary<string, object> json)
        {
            if (data == null)
            {
                return;
            }
            SelleRia.Common.BaseRequest br = data;
            if (br != null)
            {
                SelleRia.Common.MiniJsonConvert.Serialize_BaseRequest(br, ref json);
            }            
            json["A"] = data.ChatType;

        }

        /// <summary>
        /// Reads "A" as ChatType with Convert.ToInt32. Any other keys in json beyond the base
        /// fields are ignored.
        /// </summary>
        public static void Deserialize_PlayChatRequest(ref PlayChatRequest data, Dictionary<string, object> json)
        {
            SelleRia.Common.BaseRequest br = data;
            if (br != null)
            {
                SelleRia.Common.MiniJsonConvert.Deserialize_BaseRequest(ref br, json);
            }            
            if (json.ContainsKey("A") && json["A"] != null)
            {
                data.ChatType = Convert.ToInt32(json["A"]);
            }

        }

        /// <summary>
        /// PlayChatNotify has no fields of its own here, so its dictionary holds only what
        /// Serialize_BaseNotify writes.
        /// </summary>
        public static void Serialize_PlayChatNotify(PlayChatNotify data, ref Dictionary<string, object> json)
        {
            if (data == null)
            {
                return;
            }
            SelleRia.Common.BaseNotify bn = data;
            if (bn != null)
            {
                SelleRia.Common.MiniJsonConvert.Serialize_BaseNotify(bn, ref json);
            }            
        }

        /// <summary>
        /// Only the base notify fields are read, and other keys are ignored.
        /// </summary>
        public static void Deserialize_PlayChatNotify(ref PlayChatNotify data, Dictionary<string, object> json)
        {
            SelleRia.Common.BaseNotify bn = data;
            if (bn != null)
            {
                SelleRia.Common.MiniJsonConvert.Deserialize_BaseNotify(ref bn, json);
            }            
        }

        /// <summary>
        /// Writes an NFCDeckAddRequest. DeckSlot under "A" and ClanType under "C" are always
        /// written, while DeckName under "B" and the CardCodes string list under "D" are written
        /// only when set.
        /// </summary>
        public static void Serialize_NFCDeckAddRequest(NFCDeckAddRequest data, ref Dictionary<string, object> json)
        {
            if (data == null)
            {
                return;
            }
            SelleRia.Common.BaseRequest br = data;
            if (br != null)
            {
                SelleRia.Common.MiniJsonConvert.Serialize_BaseRequest(br, ref json);
            }            
            json["A"] = data.DeckSlot;
            if (data.DeckName != null)
            {
                json["B"] = data.DeckName;
            }
            json["C"] = data.ClanType;
            if (data.CardCodes != null)
            {
                List<object> JSON_CardCodes = new List<object>();
                foreach (string CardCodes_item in data.CardCodes)
                {
                    // Null codes are dropped, so a list of three codes with one null is written as
                    // two strings.
                    if (CardCodes_item == null)
                    {
                        continue;
                    }

                    JSON_CardCodes.Add(CardCodes_item);
                }
                json["D"] = JSON_CardCodes;
            }

        }

        /// <summary>
        /// Reads the deck-add request back: "A" as the int DeckSlot, "C" as the int ClanType, "B"
        /// as the DeckName string, and "D" as a fresh list of card codes.
        /// </summary>
        public static void Deserialize_NFCDeckAddRequest(ref NFCDeckAddRequest data, Dictionary<string, object> json)
        {
            SelleRia.Common.BaseRequest br = data;
            if (br != null)
            {
                SelleRia.Common.MiniJsonConvert.Deserialize_BaseRequest(ref br, json);
            }            
            if (json.ContainsKey("A") && json["A"] != null)
            {
                data.DeckSlot = Convert.ToInt32(json["A"]);
            }

            if (json.ContainsKey("B") && json["B"] != null)
            {
                data.DeckName = (string)json["B"];
            }

            if (json.ContainsKey("C") && json["C"] != null)
            {
                data.ClanType = Convert.ToInt32(json["C"]);
            }

            if (json.ContainsKey("D") && json["D"] != null)
            {
                List<object> JSON_CardCodes = (List<object>)json["D"];
                data.CardCodes = new List<string>();
                // Unlike the object lists elsewhere, null entries are not skipped here. A null
                // passes the string cast and is added, so the list keeps the array's length, while
                // a non-string entry throws InvalidCastException.
                foreach (string JSON_CardCodesItem in JSON_CardCodes)
                {
                    data.CardCodes.Add(JSON_CardCodesItem);
                }
            }

        }

        /// <summary>
        /// Writes an NFCDeckAddNotify: an optional nested DeckData under "A", an optional CardData
        /// list under "B", and three optional lists of long keys under "C" (FailedCodeKey), "D"
        /// (UseCodeKey) and "E" (DeckCodeKey).
        /// </summary>
        public static void Serialize_NFCDeckAddNotify(NFCDeckAddNotify data, ref Dictionary<string, object> json)
        {
            if (data == null)
            {
                return;
            }
            SelleRia.Common.BaseNotify bn = data;
            if (bn != null)
            {
                SelleRia.Common.MiniJsonConvert.Serialize_BaseNotify(bn, ref json);
            }            
            if (data.RefreshDeck != null)
            {
                Dictionary<string, object> JSON_RefreshDeck = new Dictionary<string, object>();
                Serialize_DeckData(data.RefreshDeck, ref JSON_RefreshDeck);
                json["A"] = JSON_RefreshDeck;
            }

            if (data.RefreshCards != null)
            {
                List<object> JSON_RefreshCards = new List<object>();
                foreach (CardData RefreshCards_item in data.RefreshCards)
                {
                    if (RefreshCards_item == null)
                    {
                        continue;
                    }

                    Dictionary<string, object> RefreshCardsItem = new Dictionary<string, object>();
                    Serialize_CardData(RefreshCards_item, ref RefreshCardsItem);
                    JSON_RefreshCards.Add(RefreshCardsItem);
                }
                json["B"] = JSON_RefreshCards;
            }

            if (data.FailedCodeKey != null)
            {
                List<object> JSON_FailedCodeKey = new List<object>();
                // Each long is copied in order and boxed into the output list, so an empty key
                // list still produces an empty list under "C".
                foreach (long FailedCodeKey_item in data.FailedCodeKey)
                {
                    JSON_FailedCodeKey.Add(FailedCodeKey_item);
                }
                json["C"] = JSON_FailedCodeKey;
            }

            if (data.UseCodeKey != null)
            {
                List<object> JSON_UseCodeKey = new List<object>();
                foreach (long UseCodeKey_item in data.UseCodeKey)
                {
                    JSON_UseCodeKey.Add(UseCodeKey_item);
                }
                json["D"] = JSON_UseCodeKey;
            }

            if (data.DeckCodeKey != null)
            {
                List<object> JSON_DeckCodeKey = new List<object>();
                foreach (long DeckCodeKey_item in data.DeckCodeKey)
                {
                    JSON_DeckCodeKey.Add(DeckCodeKey_item);
                }
                json["E"] = JSON_DeckCodeKey;
            }

        }

        /// <summary>
        /// Reads a deck-add notify: "A" into a new DeckData, "B" into a new CardData list with null
        /// entries skipped, and "C", "D" and "E" into new long lists.
        /// </summary>
        public static void Deserialize_NFCDeckAddNotify(ref NFCDeckAddNotify data, Dictionary<string, object> json)
        {
            SelleRia.Common.BaseNotify bn = data;
            if (bn != null)
            {
                SelleRia.Common.MiniJsonConvert.Deserialize_BaseNotify(ref bn, json);
            }            
            if (json.ContainsKey("A") && json["A"] != null)
            {
                Dictionary<string, object> JSON_RefreshDeck = (Dictionary<string, object>)json["A"];
                data.RefreshDeck = new DeckData();
                Deserialize_DeckData(ref data.RefreshDeck, JSON_RefreshDeck);
            }

            if (json.ContainsKey("B") && json["B"] != null)
            {
                List<object> JSON_RefreshCards = (List<object>)json["B"];
                data.RefreshCards = new List<CardData>();
                foreach (Dictionary<string, object> JSON_RefreshCardsItem in JSON_RefreshCards)
                {
                    if (JSON_RefreshCardsItem == null)
                    {
                        continue;
                    }

                    CardData RefreshCards_Item = new CardData();
                    Deserialize_CardData(ref RefreshCards_Item, JSON_RefreshCardsItem);
                    data.RefreshCards.Add(RefreshCards_Item);
                }
            }

            if (json.ContainsKey("C") && json["C"] != null)
            {
                List<object> JSON_FailedCodeKey = (List<object>)json["C"];
                data.FailedCodeKey = new List<long>();
                // Each element goes through Convert.ToInt64, so boxed int, long or double values
                // all become long. A null element becomes 0 rather than being skipped, so [5,
                // null] yields [5, 0].
                foreach (object JSON_FailedCodeKeyItem in JSON_FailedCodeKey)
                {
                    data.FailedCodeKey.Add(Convert.ToInt64(JSON_FailedCodeKeyItem));
                }
            }

            if (json.ContainsKey("D") && json["D"] != null)
            {
                List<object> JSON_UseCodeKey = (List<object>)json["D"];
                data.UseCodeKey = new List<long>();
                foreach (object JSON_UseCodeKeyItem in JSON_UseCodeKey)
                {
                    data.UseCodeKey.Add(Convert.ToInt64(JSON_UseCodeKeyItem));
                }
            }

            if (json.ContainsKey("E") && json["E"] != null)
            {
                List<object> JSON_DeckCodeKey = (List<object>)json["E"];
                data.DeckCodeKey = new List<long>();
                foreach (object JSON_DeckCodeKeyItem in JSON_DeckCodeKey)
                {
                    data.DeckCodeKey.Add(Convert.ToInt64(JSON_DeckCodeKeyItem));
                }
            }

        }

        /// <summary>
        /// Writes an NFCDeckRemoveRequest whose only own field is DeckSlot under "A".
        /// </summary>
        public static void Serialize_NFCDeckRemoveRequest(NFCDeckRemoveRequest data, ref Dictionary<string, object> json)
        {
            if (data == null)
            {
                return;
            }
            SelleRia.Common.BaseRequest br = data;
            if (br != null)
            {
                SelleRia.Common.MiniJsonConvert.Serialize_BaseRequest(br, ref json);
            }            
            json["A"] = data.DeckSlot;

        }

        /// <summary>
        /// Reads DeckSlot from "A". A missing or null key leaves the current slot.
        /// </summary>
        public static void Deserialize_NFCDeckRemoveRequest(ref NFCDeckRemoveRequest data, Dictionary<string, object> json)
        {
            SelleRia.Common.BaseRequest br = data;
            if (br != null)
            {
                SelleRia.Common.MiniJsonConvert.Deserialize_BaseRequest(ref br, json);
            }            
            if (json.ContainsKey("A") && json["A"] != null)
            {
                data.DeckSlot = Convert.ToInt32(json["A"]);
            }

        }

        /// <summary>
        /// Writes an NFCDeckRemoveNotify: DeckSlot under "A" unconditionally and, when set, the
        /// RemoveCodeKeys list of longs under "B".
        /// </summary>
        public static void Serialize_NFCDeckRemoveNotify(NFCDeckRemoveNotify data, ref Dictionary<string, object> json)
        {
            if (data == null)
            {
                return;
            }
            SelleRia.Common.BaseNotify bn = data;
            if (bn != null)
            {
                SelleRia.Common.MiniJsonConvert.Serialize_BaseNotify(bn, ref json);
            }            
            json["A"] = data.DeckSlot;
            if (data.RemoveCodeKeys != null)
            {
                List<object> JSON_RemoveCodeKeys = new List<object>();
                foreach (long RemoveCodeKeys_item in data.RemoveCodeKeys)
                {
                    JSON_RemoveCodeKeys.Add(RemoveCodeKeys_item);
                }
                json["B"] = JSON_RemoveCodeKeys;
            }

        }

        /// <summary>
        /// Reads "A" as DeckSlot and "B" as a fresh long list. Null elements in "B" become 0
        /// through Convert.ToInt64.
        /// </summary>
        public static void Deserialize_NFCDeckRemoveNotify(ref NFCDeckRemoveNotify data, Dictionary<string, object> json)
        {
            SelleRia.Common.BaseNotify bn = data;
            if (bn != null)
            {
                SelleRia.Common.MiniJsonConvert.Deserialize_BaseNotify(ref bn, json);
            }            
            if (json.ContainsKey("A") && json["A"] != null)
            {
                data.DeckSlot = Convert.ToInt32(json["A"]);
            }

            if (json.ContainsKey("B") && json["B"] != null)
            {
                List<object> JSON_RemoveCodeKeys = (List<object>)json["B"];
                data.RemoveCodeKeys = new List<long>();
                foreach (object JSON_RemoveCodeKeysItem in JSON_RemoveCodeKeys)
                {
                    data.RemoveCodeKeys.Add(Convert.ToInt64(JSON_RemoveCodeKeysItem));
                }
            }

        }

        /// <summary>
        /// Writes an NFCDeckCardAddRequest: DeckSlot under "A" always, and CardCode under "B" when
        /// it is non-null.
        /// </summary>
        public static void Serialize_NFCDeckCardAddRequest(NFCDeckCardAddRequest data, ref Dictionary<string, object> json)
        {
            if (data == null)
            {
                return;
            }
            SelleRia.Common.BaseRequest br = data;
            if (br != null)
            {
                SelleRia.Common.MiniJsonConvert.Serialize_BaseRequest(br, ref json);
            }            
            json["A"] = data.DeckSlot;
            if (data.CardCode != null)
            {
                json["B"] = data.CardCode;
            }

        }

        /// <summary>
        /// Reads "A" as the int DeckSlot and "B" as the CardCode string, each only when present and
        /// non-null.
        /// </summary>
        public static void Deserialize_NFCDeckCardAddRequest(ref NFCDeckCardAddRequest data, Dictionary<string, object> json)
        {
            SelleRia.Common.BaseRequest br = data;
            if (br != null)
            {
                SelleRia.Common.MiniJsonConvert.Deserialize_BaseRequest(ref br, json);
            }            
            if (json.ContainsKey("A") && json["A"] != null)
            {
                data.DeckSlot = Convert.ToInt32(json["A"]);
            }

            if (json.ContainsKey("B") && json["B"] != null)
            {
                data.CardCode = (string)json["B"];
            }

        }

        /// <summary>
        /// Writes an NFCDeckCardAddNotify with an optional nested DeckData under "A" and an
        /// optional CardData under "B", each built in its own dictionary.
        /// </summary>
        public static void Serialize_NFCDeckCardAddNotify(NFCDeckCardAddNotify data, ref Dictionary<string, object> json)
        {
            if (data == null)
            {
                return;
            }
            SelleRia.Common.BaseNotify bn = data;
            if (bn != null)
            {
                SelleRia.Common.MiniJsonConvert.Serialize_BaseNotify(bn, ref json);
            }            
            if (data.RefreshDeck != null)
            {
                Dictionary<string, object> JSON_RefreshDeck = new Dictionary<string, object>();
                Serialize_DeckData(data.RefreshDeck, ref JSON_RefreshDeck);
                json["A"] = JSON_RefreshDeck;
            }

            if (data.RefreshCard != null)
            {
                Dictionary<string, object> JSON_RefreshCard = new Dictionary<string, object>();
                Serialize_CardData(data.RefreshCard, ref JSON_RefreshCard);
                json["B"] = JSON_RefreshCard;
            }

        }

        /// <summary>
        /// Reads "A" into a new DeckData and "B" into a new CardData. RefreshDeck and RefreshCard
        /// are replaced only for keys that are present.
        /// </summary>
        public static void Deserialize_NFCDeckCardAddNotify(ref NFCDeckCardAddNotify data, Dictionary<string, object> json)
        {
            SelleRia.Common.BaseNotify bn = data;
            if (bn != null)
            {
                SelleRia.Common.MiniJsonConvert.Deserialize_BaseNotify(ref bn, json);
            }            
            if (json.ContainsKey("A") && json["A"] != null)
            {
                Dictionary<string, object> JSON_RefreshDeck = (Dictionary<string, object>)json["A"];
                data.RefreshDeck = new DeckData();
                Deserialize_DeckData(ref data.RefreshDeck, JSON_RefreshDeck);
            }

            if (json.ContainsKey("B") && json["B"] != null)
            {
                Dictionary<string, object> JSON_RefreshCard = (Dictionary<string, object>)json["B"];
                data.RefreshCard = new CardData();
                Deserialize_CardData(ref data.RefreshCard, JSON_RefreshCard);
            }

        }

        /// <summary>
        /// Writes an NFCDeckCardRemoveRequest: DeckSlot under "A" and the long CodeKey under "B",
        /// both unconditionally.
        /// </summary>
        public static void Serialize_NFCDeckCardRemoveRequest(NFCDeckCardRemoveRequest data, ref Dictionary<string, object> json)
        {
            if (data == null)
            {
                return;
            }
            SelleRia.Common.BaseRequest br = data;
            if (br != null)
            {
                SelleRia.Common.MiniJsonConvert.Serialize_BaseRequest(br, ref json);
            }            
            json["A"] = data.DeckSlot;
            json["B"] = data.CodeKey;

        }

        /// <summary>
        /// Reads "A" with Convert.ToInt32 and "B" with Convert.ToInt64, so the same JSON number
        /// lands in fields of different widths. An "A" above int.MaxValue throws OverflowException,
        /// while "B" accepts the same value.
        /// </summary>
        public static void Deserialize_NFCDeckCardRemoveRequest(ref NFCDeckCardRemoveRequest data, Dictionary<string, object> json)
        {
            SelleRia.Common.BaseRequest br = data;
            if (br != null)
            {
                SelleRia.Common.MiniJsonConvert.Deserialize_BaseRequest(ref br, json);
            }            
            if (json.ContainsKey("A") && json["A"] != null)
            {
                data.DeckSlot = Convert.ToInt32(json["A"]);
            }

            if (json.ContainsKey("B") && json["B"] != null)
            {
                data.CodeKey = Convert.ToInt64(json["B"]);
            }

        }

        /// <summary>
        /// Writes an NFCDeckCardRemoveNotify: an optional nested DeckData under "A", then
        /// RemoveCodeKey under "B" unconditionally.
        /// </summary>
        public static void Serialize_NFCDeckCardRemoveNotify(NFCDeckCardRemoveNotify data, ref Dictionary<string, object> json)
        {
            if (data == null)
            {
                return;
            }
            SelleRia.Common.BaseNotify bn = data;
            if (bn != null)
            {
                SelleRia.Common.MiniJsonConvert.Serialize_BaseNotify(bn, ref json);
            }            
            if (data.RefreshDeck != null)
            {
                Dictionary<string, object> JSON_RefreshDeck = new Dictionary<string, object>();
                Serialize_DeckData(data.RefreshDeck, ref JSON_RefreshDeck);
                json["A"] = JSON_RefreshDeck;
            }

            json["B"] = data.RemoveCodeKey;

        }

        /// <summary>
        /// Reads "A" into a new DeckData and "B" as the long RemoveCodeKey. Each is set only when
        /// its key is present and non-null.
        /// </summary>
        public static void Deserialize_NFCDeckCardRemoveNotify(ref NFCDeckCardRemoveNotify data, Dictionary<string, object> json)
        {
            SelleRia.Common.BaseNotify bn = data;
            if (bn != null)
            {
                SelleRia.Common.MiniJsonConvert.Deserialize_BaseNotify(ref bn, json);
            }            
            if (json.ContainsKey("A") && json["A"] != null)
            {
                Dictionary<string, object> JSON_RefreshDeck = (Dictionary<string, object>)json["A"];
                data.RefreshDeck = new DeckData();
                Deserialize_DeckData(ref data.RefreshDeck, JSON_RefreshDeck);
            }

            if (json.ContainsKey("B") && json["B"] != null)
            {
                data.RemoveCodeKey = Convert.ToInt64(json["B"]);
            }

        }

    }
}
