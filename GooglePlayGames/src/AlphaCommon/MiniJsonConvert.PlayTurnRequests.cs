/*
 * Converts each play-turn request and notify object to and from a Dictionary<string, object> tree,
 * in matching Serialize_/Deserialize_ pairs. Every method first hands the shared base fields to
 * SelleRia.Common.MiniJsonConvert, then writes or reads its own fields under one-letter keys ("A",
 * "B", "C"). The meaning of a letter differs from one message type to the next, so each pair must
 * agree on its letters. Nested objects become nested dictionaries through the sibling helpers for
 * PlayCardData, ChoiceData, PlayCardEffect and TriggerGroupData, and lists become List<object>.
 * Null values are left out on the way out and skipped on the way in, so a field with no key keeps
 * whatever the target instance already held.
 */
using System;
using System.Collections.Generic;
using SelleRia.Common;

namespace AlphaCommon
{
public partial class MiniJsonConvert
{
    /// <summary>
    /// Writes the base fields, then the card number under "A" and the target under "B". Entries go
    /// in through the indexer, so if the base step had already set one of these letters, the later
    /// value here would replace it. CardNumber is written even when it is 0. A null Target leaves
    /// "B" out entirely, so a reader finds no key rather than a null entry.
    /// </summary>
    public static void Serialize_PlayMainEquipSkillRequest(PlayMainEquipSkillRequest data, ref Dictionary<string, object> json)
    {
        // A null message adds nothing, and json stays exactly as the caller passed it.
        if (data == null)
            return;
        // json is passed by ref, so if the base helper replaced the dictionary instead of filling
        // it, the fields below would land in that replacement, which the caller also receives.
        SelleRia.Common.MiniJsonConvert.Serialize_BaseRequest(data, ref json);
        json["A"] = data.CardNumber;
        if (data.Target != null)
        {
            // The nested object gets its own dictionary, so the target's inner letter keys cannot
            // collide with this message's "A" and "B".
            Dictionary<string, object> targetJson = new Dictionary<string, object>();
            Serialize_PlayCardData(data.Target, ref targetJson);
            json["B"] = targetJson;
        }
    }
    /// <summary>
    /// Fills an existing instance in place and leaves untouched any field whose key is missing or
    /// null. After a round trip with a null Target, for example, the reader's Target keeps its
    /// prior value.
    /// </summary>
    public static void Deserialize_PlayMainEquipSkillRequest(ref PlayMainEquipSkillRequest data, Dictionary<string, object> json)
    {
        if (data != null)
        {
            // The base helper takes a ref of the base type, so data is first copied into a local
            // of that type. The object is shared, so field changes reach data, but a reassignment
            // of the local inside the helper would not.
            BaseRequest baseRequest = data;
            SelleRia.Common.MiniJsonConvert.Deserialize_BaseRequest(ref baseRequest, json);
        }
        // The field writes below dereference data, so a usable call passes a constructed instance.
        // Convert.ToInt32 accepts whatever numeric type the parser produced: a double 3.0 becomes
        // 3, 2.5 rounds to even and gives 2, and a value outside int range throws
        // OverflowException.
        if (json.ContainsKey("A") && json["A"] != null)
            data.CardNumber = Convert.ToInt32(json["A"]);
        if (json.ContainsKey("B") && json["B"] != null)
        {
            // This is a direct cast, so a "B" value that is not a Dictionary<string, object>
            // throws InvalidCastException instead of being skipped.
            var targetJson = (Dictionary<string, object>)json["B"];
            // A new PlayCardData replaces any previous target rather than merging into it. Target
            // is passed by ref, which C# allows only for a field, not a property.
            data.Target = new PlayCardData();
            Deserialize_PlayCardData(ref data.Target, targetJson);
        }
    }
    /// <summary>
    /// Notify layout: Choice goes under "A", Effects under "B" and TriggerGroups under "C". Any of
    /// the three that is null is omitted.
    /// </summary>
    public static void Serialize_PlayMainEquipSkillNotify(PlayMainEquipSkillNotify data, ref Dictionary<string, object> json)
    {
        if (data == null)
            return;
        SelleRia.Common.MiniJsonConvert.Serialize_BaseNotify(data, ref json);
        if (data.Choice != null)
        {
            Dictionary<string, object> choiceJson = new Dictionary<string, object>();
            Serialize_ChoiceData(data.Choice, ref choiceJson);
            json["A"] = choiceJson;
        }
        if (data.Effects != null)
        {
            // Null elements are skipped, so positions shift: Effects [e0, null, e2] becomes a
            // two-entry list, and the read-back list has two items. An empty Effects list still
            // writes an empty list, which the reader turns into an empty list instead of leaving
            // the field alone.
            var effectList = new List<object>();
            foreach (var effect in data.Effects)
            {
                if (effect != null)
                {
                    Dictionary<string, object> effectJson = new Dictionary<string, object>();
                    Serialize_PlayCardEffect(effect, ref effectJson);
                    effectList.Add(effectJson);
                }
            }
            json["B"] = effectList;
        }
        if (data.TriggerGroups != null)
        {
            // Same pattern as the effects: one fresh dictionary per non-null group, kept in source
            // order.
            var groupList = new List<object>();
            foreach (var item in data.TriggerGroups)
            {
                if (item != null)
                {
                    Dictionary<string, object> groupJson = new Dictionary<string, object>();
                    Serialize_TriggerGroupData(item, ref groupJson);
                    groupList.Add(groupJson);
                }
            }
            json["C"] = groupList;
        }
    }
    /// <summary>
    /// Reads the same letters the serializer writes: "A" as ChoiceData, "B" as effect list, "C" as
    /// trigger groups. Each present key replaces the target field with a newly built object.
    /// </summary>
    public static void Deserialize_PlayMainEquipSkillNotify(ref PlayMainEquipSkillNotify data, Dictionary<string, object> json)
    {
        if (data != null)
        {
            BaseNotify baseNotify = data;
            SelleRia.Common.MiniJsonConvert.Deserialize_BaseNotify(ref baseNotify, json);
        }
        if (json.ContainsKey("A") && json["A"] != null)
        {
            // A value under "A" that is not a dictionary throws InvalidCastException.
            var choiceJson = (Dictionary<string, object>)json["A"];
            data.Choice = new ChoiceData();
            Deserialize_ChoiceData(ref data.Choice, choiceJson);
        }
        if (json.ContainsKey("B") && json["B"] != null)
        {
            // The list must be a List<object>. Any other collection type under "B" throws on this
            // cast.
            var effectList = (List<object>)json["B"];
            // A new list replaces any existing Effects, and entries are appended in JSON order.
            data.Effects = new List<PlayCardEffect>();
            foreach (var item in effectList)
            {
                // A null element casts to null and is dropped by the check below. An element of
                // any other non-dictionary type throws InvalidCastException.
                var effectJson = (Dictionary<string, object>)item;
                if (effectJson != null)
                {
                    PlayCardEffect effect = new PlayCardEffect();
                    Deserialize_PlayCardEffect(ref effect, effectJson);
                    data.Effects.Add(effect);
                }
            }
        }
        if (json.ContainsKey("C") && json["C"] != null)
        {
            var groupList = (List<object>)json["C"];
            // Built the same way as Effects: a new list in JSON order, with null entries dropped.
            data.TriggerGroups = new List<TriggerGroupData>();
            foreach (var item in groupList)
            {
                var groupJson = (Dictionary<string, object>)item;
                if (groupJson != null)
                {
                    TriggerGroupData group = new TriggerGroupData();
                    Deserialize_TriggerGroupData(ref group, groupJson);
                    data.TriggerGroups.Add(group);
                }
            }
        }
    }
    /// <summary>
    /// Main turn-over requests carry no fields of their own, so the JSON holds only what the base
    /// helper writes.
    /// </summary>
    public static void Serialize_PlayMainTurnOverRequest(PlayMainTurnOverRequest data, ref Dictionary<string, object> json)
    {
        if (data == null)
            return;
        SelleRia.Common.MiniJsonConvert.Serialize_BaseRequest(data, ref json);
    }
    /// <summary>
    /// With a null data nothing happens at all, because no field read follows the null check.
    /// </summary>
    public static void Deserialize_PlayMainTurnOverRequest(ref PlayMainTurnOverRequest data, Dictionary<string, object> json)
    {
        if (data != null)
        {
            BaseRequest baseRequest = data;
            SelleRia.Common.MiniJsonConvert.Deserialize_BaseRequest(ref baseRequest, json);
        }
    }
    /// <summary>
    /// Turn-over notifies likewise carry only base fields.
    /// </summary>
    public static void Serialize_PlayMainTurnOverNotify(PlayMainTurnOverNotify data, ref Dictionary<string, object> json)
    {
        if (data == null)
            return;
        SelleRia.Common.MiniJsonConvert.Serialize_BaseNotify(data, ref json);
    }
    public static void Deserialize_PlayMainTurnOverNotify(ref PlayMainTurnOverNotify data, Dictionary<string, object> json)
    {
        if (data != null)
        {
            BaseNotify baseNotify = data;
            SelleRia.Common.MiniJsonConvert.Deserialize_BaseNotify(ref baseNotify, json);
        }
    }
    /// <summary>
    /// Attack turn-over request: base fields only, the same shape as the main turn-over request.
    /// </summary>
    public static void Serialize_PlayAttackTurnOverRequest(PlayAttackTurnOverRequest data, ref Dictionary<string, object> json)
    {
        if (data == null)
            return;
        SelleRia.Common.MiniJsonConvert.Serialize_BaseRequest(data, ref json);
    }
    /// <summary>
    /// Reads nothing beyond the base fields and touches json only for a non-null instance.
    /// </summary>
    public static void Deserialize_PlayAttackTurnOverRequest(ref PlayAttackTurnOverRequest data, Dictionary<string, object> json)
    {
        if (data != null)
        {
            BaseRequest baseRequest = data;
            SelleRia.Common.MiniJsonConvert.Deserialize_BaseRequest(ref baseRequest, json);
        }
    }
    /// <summary>
    /// Attack turn-over notify: base fields only.
    /// </summary>
    public static void Serialize_PlayAttackTurnOverNotify(PlayAttackTurnOverNotify data, ref Dictionary<string, object> json)
    {
        if (data == null)
            return;
        SelleRia.Common.MiniJsonConvert.Serialize_BaseNotify(data, ref json);
    }
    public static void Deserialize_PlayAttackTurnOverNotify(ref PlayAttackTurnOverNotify data, Dictionary<string, object> json)
    {
        if (data != null)
        {
            BaseNotify baseNotify = data;
            SelleRia.Common.MiniJsonConvert.Deserialize_BaseNotify(ref baseNotify, json);
        }
    }
    /// <summary>
    /// The creature number is always written under "A", including 0.
    /// </summary>
    public static void Serialize_PlayAttackCreatureRequest(PlayAttackCreatureRequest data, ref Dictionary<string, object> json)
    {
        if (data == null)
            return;
        SelleRia.Common.MiniJsonConvert.Serialize_BaseRequest(data, ref json);
        json["A"] = data.CreatureNumber;
    }
    /// <summary>
    /// A missing or null "A" leaves CreatureNumber at its previous value, such as 0 on a new
    /// instance. A reader therefore cannot tell an absent key from an explicit 0.
    /// </summary>
    public static void Deserialize_PlayAttackCreatureRequest(ref PlayAttackCreatureRequest data, Dictionary<string, object> json)
    {
        if (data != null)
        {
            BaseRequest baseRequest = data;
            SelleRia.Common.MiniJsonConvert.Deserialize_BaseRequest(ref baseRequest, json);
        }
        if (json.ContainsKey("A") && json["A"] != null)
            data.CreatureNumber = Convert.ToInt32(json["A"]);
    }
    /// <summary>
    /// The notify mirrors the request: the same single number under "A".
    /// </summary>
    public static void Serialize_PlayAttackCreatureNotify(PlayAttackCreatureNotify data, ref Dictionary<string, object> json)
    {
        if (data == null)
            return;
        SelleRia.Common.MiniJsonConvert.Serialize_BaseNotify(data, ref json);
        json["A"] = data.CreatureNumber;
    }
    public static void Deserialize_PlayAttackCreatureNotify(ref PlayAttackCreatureNotify data, Dictionary<string, object> json)
    {
        if (data != null)
        {
            BaseNotify baseNotify = data;
            SelleRia.Common.MiniJsonConvert.Deserialize_BaseNotify(ref baseNotify, json);
        }
        if (json.ContainsKey("A") && json["A"] != null)
            data.CreatureNumber = Convert.ToInt32(json["A"]);
    }
    /// <summary>
    /// The cancel request uses the same one-field layout as the attack request, so the two differ
    /// only in their message type.
    /// </summary>
    public static void Serialize_PlayAttackCreatureCancelRequest(PlayAttackCreatureCancelRequest data, ref Dictionary<string, object> json)
    {
        if (data == null)
            return;
        SelleRia.Common.MiniJsonConvert.Serialize_BaseRequest(data, ref json);
        json["A"] = data.CreatureNumber;
    }
    public static void Deserialize_PlayAttackCreatureCancelRequest(ref PlayAttackCreatureCancelRequest data, Dictionary<string, object> json)
    {
        if (data != null)
        {
            BaseRequest baseRequest = data;
            SelleRia.Common.MiniJsonConvert.Deserialize_BaseRequest(ref baseRequest, json);
        }
        if (json.ContainsKey("A") && json["A"] != null)
            data.CreatureNumber = Convert.ToInt32(json["A"]);
    }
    /// <summary>
    /// The cancel notify also places only the creature number under "A".
    /// </summary>
    public static void Serialize_PlayAttackCreatureCancelNotify(PlayAttackCreatureCancelNotify data, ref Dictionary<string, object> json)
    {
        if (data == null)
            return;
        SelleRia.Common.MiniJsonConvert.Serialize_BaseNotify(data, ref json);
        json["A"] = data.CreatureNumber;
    }
    public static void Deserialize_PlayAttackCreatureCancelNotify(ref PlayAttackCreatureCancelNotify data, Dictionary<string, object> json)
    {
        if (data != null)
        {
            BaseNotify baseNotify = data;
            SelleRia.Common.MiniJsonConvert.Deserialize_BaseNotify(ref baseNotify, json);
        }
        if (json.ContainsKey("A") && json["A"] != null)
            data.CreatureNumber = Convert.ToInt32(json["A"]);
    }
    /// <summary>
    /// The target here sits under "A", not "B", because no card number precedes it, unlike in the
    /// equip-skill and instant requests.
    /// </summary>
    public static void Serialize_PlayAttackChoiceRequest(PlayAttackChoiceRequest data, ref Dictionary<string, object> json)
    {
        if (data == null)
            return;
        SelleRia.Common.MiniJsonConvert.Serialize_BaseRequest(data, ref json);
        if (data.Target != null)
        {
            Dictionary<string, object> targetJson = new Dictionary<string, object>();
            Serialize_PlayCardData(data.Target, ref targetJson);
            json["A"] = targetJson;
        }
    }
    public static void Deserialize_PlayAttackChoiceRequest(ref PlayAttackChoiceRequest data, Dictionary<string, object> json)
    {
        if (data != null)
        {
            BaseRequest baseRequest = data;
            SelleRia.Common.MiniJsonConvert.Deserialize_BaseRequest(ref baseRequest, json);
        }
        // A non-dictionary "A" throws InvalidCastException. A present one replaces Target with a
        // new PlayCardData.
        if (json.ContainsKey("A") && json["A"] != null)
        {
            var targetJson = (Dictionary<string, object>)json["A"];
            data.Target = new PlayCardData();
            Deserialize_PlayCardData(ref data.Target, targetJson);
        }
    }
    /// <summary>
    /// Unlike the equip-skill notify, this layout has no Choice, so Effects moves up to "A" and
    /// TriggerGroups to "B".
    /// </summary>
    public static void Serialize_PlayAttackChoiceNotify(PlayAttackChoiceNotify data, ref Dictionary<string, object> json)
    {
        if (data == null)
            return;
        SelleRia.Common.MiniJsonConvert.Serialize_BaseNotify(data, ref json);
        if (data.Effects != null)
        {
            var effectList = new List<object>();
            foreach (var effect in data.Effects)
            {
                if (effect != null)
                {
                    Dictionary<string, object> effectJson = new Dictionary<string, object>();
                    Serialize_PlayCardEffect(effect, ref effectJson);
                    effectList.Add(effectJson);
                }
            }
            json["A"] = effectList;
        }
        if (data.TriggerGroups != null)
        {
            var groupList = new List<object>();
            foreach (var item in data.TriggerGroups)
            {
                if (item != null)
                {
                    Dictionary<string, object> groupJson = new Dictionary<string, object>();
                    Serialize_TriggerGroupData(item, ref groupJson);
                    groupList.Add(groupJson);
                }
            }
            json["B"] = groupList;
        }
    }
    /// <summary>
    /// Reads "A" as effects and "B" as trigger groups, matching the attack choice serializer.
    /// Reading these letters with the equip-skill layout would misplace both lists.
    /// </summary>
    public static void Deserialize_PlayAttackChoiceNotify(ref PlayAttackChoiceNotify data, Dictionary<string, object> json)
    {
        if (data != null)
        {
            BaseNotify baseNotify = data;
            SelleRia.Common.MiniJsonConvert.Deserialize_BaseNotify(ref baseNotify, json);
        }
        if (json.ContainsKey("A") && json["A"] != null)
        {
            var effectList = (List<object>)json["A"];
            data.Effects = new List<PlayCardEffect>();
            foreach (var item in effectList)
            {
                var effectJson = (Dictionary<string, object>)item;
                if (effectJson != null)
                {
                    PlayCardEffect effect = new PlayCardEffect();
                    Deserialize_PlayCardEffect(ref effect, effectJson);
                    data.Effects.Add(effect);
                }
            }
        }
        if (json.ContainsKey("B") && json["B"] != null)
        {
            var groupList = (List<object>)json["B"];
            data.TriggerGroups = new List<TriggerGroupData>();
            foreach (var item in groupList)
            {
                var groupJson = (Dictionary<string, object>)item;
                if (groupJson != null)
                {
                    TriggerGroupData group = new TriggerGroupData();
                    Deserialize_TriggerGroupData(ref group, groupJson);
                    data.TriggerGroups.Add(group);
                }
            }
        }
    }
    /// <summary>
    /// Two numbers: the attacking one under "A" and the defending one under "B". Both are always
    /// written.
    /// </summary>
    public static void Serialize_PlayDefendCreatureRequest(PlayDefendCreatureRequest data, ref Dictionary<string, object> json)
    {
        if (data == null)
            return;
        SelleRia.Common.MiniJsonConvert.Serialize_BaseRequest(data, ref json);
        json["A"] = data.AttackNumber;
        json["B"] = data.DefendNumber;
    }
    public static void Deserialize_PlayDefendCreatureRequest(ref PlayDefendCreatureRequest data, Dictionary<string, object> json)
    {
        if (data != null)
        {
            BaseRequest baseRequest = data;
            SelleRia.Common.MiniJsonConvert.Deserialize_BaseRequest(ref baseRequest, json);
        }
        // Each key is checked on its own, so a JSON with only "B" sets DefendNumber and leaves
        // AttackNumber unchanged.
        if (json.ContainsKey("A") && json["A"] != null)
            data.AttackNumber = Convert.ToInt32(json["A"]);
        if (json.ContainsKey("B") && json["B"] != null)
            data.DefendNumber = Convert.ToInt32(json["B"]);
    }
    /// <summary>
    /// The notify adds IsTapDefend under "C" as a boolean after the two numbers.
    /// </summary>
    public static void Serialize_PlayDefendCreatureNotify(PlayDefendCreatureNotify data, ref Dictionary<string, object> json)
    {
        if (data == null)
            return;
        SelleRia.Common.MiniJsonConvert.Serialize_BaseNotify(data, ref json);
        json["A"] = data.AttackNumber;
        json["B"] = data.DefendNumber;
        json["C"] = data.IsTapDefend;
    }
    public static void Deserialize_PlayDefendCreatureNotify(ref PlayDefendCreatureNotify data, Dictionary<string, object> json)
    {
        if (data != null)
        {
            BaseNotify baseNotify = data;
            SelleRia.Common.MiniJsonConvert.Deserialize_BaseNotify(ref baseNotify, json);
        }
        if (json.ContainsKey("A") && json["A"] != null)
            data.AttackNumber = Convert.ToInt32(json["A"]);
        if (json.ContainsKey("B") && json["B"] != null)
            data.DefendNumber = Convert.ToInt32(json["B"]);
        // Convert.ToBoolean keeps a bool as is and turns any nonzero number into true. For a
        // string it accepts only "True" or "False" in any case and throws FormatException
        // otherwise.
        if (json.ContainsKey("C") && json["C"] != null)
            data.IsTapDefend = Convert.ToBoolean(json["C"]);
    }
    public static void Serialize_PlayDefendCreatureCancelRequest(PlayDefendCreatureCancelRequest data, ref Dictionary<string, object> json)
    {
        if (data == null)
            return;
        SelleRia.Common.MiniJsonConvert.Serialize_BaseRequest(data, ref json);
        json["A"] = data.CreatureNumber;
    }
    public static void Deserialize_PlayDefendCreatureCancelRequest(ref PlayDefendCreatureCancelRequest data, Dictionary<string, object> json)
    {
        if (data != null)
        {
            BaseRequest baseRequest = data;
            SelleRia.Common.MiniJsonConvert.Deserialize_BaseRequest(ref baseRequest, json);
        }
        if (json.ContainsKey("A") && json["A"] != null)
            data.CreatureNumber = Convert.ToInt32(json["A"]);
    }
    /// <summary>
    /// This layout skips "B": the creature number goes under "A" and IsTapDefend under "C", the
    /// same letter it uses in the defend notify.
    /// </summary>
    public static void Serialize_PlayDefendCreatureCancelNotify(PlayDefendCreatureCancelNotify data, ref Dictionary<string, object> json)
    {
        if (data == null)
            return;
        SelleRia.Common.MiniJsonConvert.Serialize_BaseNotify(data, ref json);
        json["A"] = data.CreatureNumber;
        json["C"] = data.IsTapDefend;
    }
    /// <summary>
    /// Reads exactly "A" and "C" to match the cancel notify's writer. A "B" in the input is
    /// ignored.
    /// </summary>
    public static void Deserialize_PlayDefendCreatureCancelNotify(ref PlayDefendCreatureCancelNotify data, Dictionary<string, object> json)
    {
        if (data != null)
        {
            BaseNotify baseNotify = data;
            SelleRia.Common.MiniJsonConvert.Deserialize_BaseNotify(ref baseNotify, json);
        }
        if (json.ContainsKey("A") && json["A"] != null)
            data.CreatureNumber = Convert.ToInt32(json["A"]);
        if (json.ContainsKey("C") && json["C"] != null)
            data.IsTapDefend = Convert.ToBoolean(json["C"]);
    }
    /// <summary>
    /// Defend turn-over request: base fields only.
    /// </summary>
    public static void Serialize_PlayDefendTurnOverRequest(PlayDefendTurnOverRequest data, ref Dictionary<string, object> json)
    {
        if (data == null)
            return;
        SelleRia.Common.MiniJsonConvert.Serialize_BaseRequest(data, ref json);
    }
    public static void Deserialize_PlayDefendTurnOverRequest(ref PlayDefendTurnOverRequest data, Dictionary<string, object> json)
    {
        if (data != null)
        {
            BaseRequest baseRequest = data;
            SelleRia.Common.MiniJsonConvert.Deserialize_BaseRequest(ref baseRequest, json);
        }
    }
    /// <summary>
    /// Defend turn-over notify: base fields only.
    /// </summary>
    public static void Serialize_PlayDefendTurnOverNotify(PlayDefendTurnOverNotify data, ref Dictionary<string, object> json)
    {
        if (data == null)
            return;
        SelleRia.Common.MiniJsonConvert.Serialize_BaseNotify(data, ref json);
    }
    public static void Deserialize_PlayDefendTurnOverNotify(ref PlayDefendTurnOverNotify data, Dictionary<string, object> json)
    {
        if (data != null)
        {
            BaseNotify baseNotify = data;
            SelleRia.Common.MiniJsonConvert.Deserialize_BaseNotify(ref baseNotify, json);
        }
    }
    /// <summary>
    /// Same layout as the attack choice request: only the target, under "A", omitted when null.
    /// </summary>
    public static void Serialize_PlayDefendChoiceRequest(PlayDefendChoiceRequest data, ref Dictionary<string, object> json)
    {
        if (data == null)
            return;
        SelleRia.Common.MiniJsonConvert.Serialize_BaseRequest(data, ref json);
        if (data.Target != null)
        {
            Dictionary<string, object> targetJson = new Dictionary<string, object>();
            Serialize_PlayCardData(data.Target, ref targetJson);
            json["A"] = targetJson;
        }
    }
    public static void Deserialize_PlayDefendChoiceRequest(ref PlayDefendChoiceRequest data, Dictionary<string, object> json)
    {
        if (data != null)
        {
            BaseRequest baseRequest = data;
            SelleRia.Common.MiniJsonConvert.Deserialize_BaseRequest(ref baseRequest, json);
        }
        if (json.ContainsKey("A") && json["A"] != null)
        {
            var targetJson = (Dictionary<string, object>)json["A"];
            data.Target = new PlayCardData();
            Deserialize_PlayCardData(ref data.Target, targetJson);
        }
    }
    /// <summary>
    /// Same layout as the attack choice notify: effects under "A" and trigger groups under "B",
    /// with null elements skipped.
    /// </summary>
    public static void Serialize_PlayDefendChoiceNotify(PlayDefendChoiceNotify data, ref Dictionary<string, object> json)
    {
        if (data == null)
            return;
        SelleRia.Common.MiniJsonConvert.Serialize_BaseNotify(data, ref json);
        if (data.Effects != null)
        {
            var effectList = new List<object>();
            foreach (var effect in data.Effects)
            {
                if (effect != null)
                {
                    Dictionary<string, object> effectJson = new Dictionary<string, object>();
                    Serialize_PlayCardEffect(effect, ref effectJson);
                    effectList.Add(effectJson);
                }
            }
            json["A"] = effectList;
        }
        if (data.TriggerGroups != null)
        {
            var groupList = new List<object>();
            foreach (var item in data.TriggerGroups)
            {
                if (item != null)
                {
                    Dictionary<string, object> groupJson = new Dictionary<string, object>();
                    Serialize_TriggerGroupData(item, ref groupJson);
                    groupList.Add(groupJson);
                }
            }
            json["B"] = groupList;
        }
    }
    /// <summary>
    /// Reads the defend choice notify's letters. The list handling matches the other notify
    /// readers: new lists, JSON order, null entries dropped.
    /// </summary>
    public static void Deserialize_PlayDefendChoiceNotify(ref PlayDefendChoiceNotify data, Dictionary<string, object> json)
    {
        if (data != null)
        {
            BaseNotify baseNotify = data;
            SelleRia.Common.MiniJsonConvert.Deserialize_BaseNotify(ref baseNotify, json);
        }
        if (json.ContainsKey("A") && json["A"] != null)
        {
            var effectList = (List<object>)json["A"];
            data.Effects = new List<PlayCardEffect>();
            foreach (var item in effectList)
            {
                var effectJson = (Dictionary<string, object>)item;
                if (effectJson != null)
                {
                    PlayCardEffect effect = new PlayCardEffect();
                    Deserialize_PlayCardEffect(ref effect, effectJson);
                    data.Effects.Add(effect);
                }
            }
        }
        if (json.ContainsKey("B") && json["B"] != null)
        {
            var groupList = (List<object>)json["B"];
            data.TriggerGroups = new List<TriggerGroupData>();
            foreach (var item in groupList)
            {
                var groupJson = (Dictionary<string, object>)item;
                if (groupJson != null)
                {
                    TriggerGroupData group = new TriggerGroupData();
                    Deserialize_TriggerGroupData(ref group, groupJson);
                    data.TriggerGroups.Add(group);
                }
            }
        }
    }
    /// <summary>
    /// ThrowCards is copied element by element into a List&lt;object&gt;, so the JSON list is
    /// separate from the request's own list. An empty list is written as an empty list, while null
    /// omits "A".
    /// </summary>
    public static void Serialize_PlayRecoveryTurnOverRequest(PlayRecoveryTurnOverRequest data, ref Dictionary<string, object> json)
    {
        if (data == null)
            return;
        SelleRia.Common.MiniJsonConvert.Serialize_BaseRequest(data, ref json);
        if (data.ThrowCards != null)
        {
            var cardList = new List<object>();
            foreach (var i in data.ThrowCards)
                cardList.Add(i);
            json["A"] = cardList;
        }
    }
    public static void Deserialize_PlayRecoveryTurnOverRequest(ref PlayRecoveryTurnOverRequest data, Dictionary<string, object> json)
    {
        if (data != null)
        {
            BaseRequest baseRequest = data;
            SelleRia.Common.MiniJsonConvert.Deserialize_BaseRequest(ref baseRequest, json);
        }
        // Each element goes through Convert.ToInt32, so unlike in the effect lists a null element
        // is kept as 0: [3, null, 7] reads back as [3, 0, 7]. A fractional 4.5 becomes 4 by
        // round-to-even.
        if (json.ContainsKey("A") && json["A"] != null)
        {
            var cardList = (List<object>)json["A"];
            data.ThrowCards = new List<int>();
            foreach (var item in cardList)
                data.ThrowCards.Add(Convert.ToInt32(item));
        }
    }
    /// <summary>
    /// The notify writes its thrown cards under "A" exactly as the request does.
    /// </summary>
    public static void Serialize_PlayRecoveryTurnOverNotify(PlayRecoveryTurnOverNotify data, ref Dictionary<string, object> json)
    {
        if (data == null)
            return;
        SelleRia.Common.MiniJsonConvert.Serialize_BaseNotify(data, ref json);
        if (data.ThrowCards != null)
        {
            var cardList = new List<object>();
            foreach (var i in data.ThrowCards)
                cardList.Add(i);
            json["A"] = cardList;
        }
    }
    public static void Deserialize_PlayRecoveryTurnOverNotify(ref PlayRecoveryTurnOverNotify data, Dictionary<string, object> json)
    {
        if (data != null)
        {
            BaseNotify baseNotify = data;
            SelleRia.Common.MiniJsonConvert.Deserialize_BaseNotify(ref baseNotify, json);
        }
        // Builds a new List<int> in JSON order and replaces any previous ThrowCards.
        if (json.ContainsKey("A") && json["A"] != null)
        {
            var cardList = (List<object>)json["A"];
            data.ThrowCards = new List<int>();
            foreach (var item in cardList)
                data.ThrowCards.Add(Convert.ToInt32(item));
        }
    }
    /// <summary>
    /// Same layout as the main equip-skill request: CardNumber under "A", always written, and the
    /// target under "B" when not null.
    /// </summary>
    public static void Serialize_PlayAttackInstantRequest(PlayAttackInstantRequest data, ref Dictionary<string, object> json)
    {
        if (data == null)
            return;
        SelleRia.Common.MiniJsonConvert.Serialize_BaseRequest(data, ref json);
        json["A"] = data.CardNumber;
        if (data.Target != null)
        {
            Dictionary<string, object> targetJson = new Dictionary<string, object>();
            Serialize_PlayCardData(data.Target, ref targetJson);
            json["B"] = targetJson;
        }
    }
    public static void Deserialize_PlayAttackInstantRequest(ref PlayAttackInstantRequest data, Dictionary<string, object> json)
    {
        if (data != null)
        {
            BaseRequest baseRequest = data;
            SelleRia.Common.MiniJsonConvert.Deserialize_BaseRequest(ref baseRequest, json);
        }
        // The card number and the target are read independently, so either can be present without
        // the other.
        if (json.ContainsKey("A") && json["A"] != null)
            data.CardNumber = Convert.ToInt32(json["A"]);
        if (json.ContainsKey("B") && json["B"] != null)
        {
            var targetJson = (Dictionary<string, object>)json["B"];
            data.Target = new PlayCardData();
            Deserialize_PlayCardData(ref data.Target, targetJson);
        }
    }
    /// <summary>
    /// Same layout as the main equip-skill notify: Choice under "A", Effects under "B" and
    /// TriggerGroups under "C", each omitted when null.
    /// </summary>
    public static void Serialize_PlayAttackInstantNotify(PlayAttackInstantNotify data, ref Dictionary<string, object> json)
    {
        if (data == null)
            return;
        SelleRia.Common.MiniJsonConvert.Serialize_BaseNotify(data, ref json);
        if (data.Choice != null)
        {
            Dictionary<string, object> choiceJson = new Dictionary<string, object>();
            Serialize_ChoiceData(data.Choice, ref choiceJson);
            json["A"] = choiceJson;
        }
        if (data.Effects != null)
        {
            var effectList = new List<object>();
            foreach (var effect in data.Effects)
            {
                if (effect != null)
                {
                    Dictionary<string, object> effectJson = new Dictionary<string, object>();
                    Serialize_PlayCardEffect(effect, ref effectJson);
                    effectList.Add(effectJson);
                }
            }
            json["B"] = effectList;
        }
        // Each non-null trigger group becomes its own dictionary. An all-null list still writes an
        // empty list under "C".
        if (data.TriggerGroups != null)
        {
            var groupList = new List<object>();
            foreach (var item in data.TriggerGroups)
            {
                if (item != null)
                {
                    Dictionary<string, object> groupJson = new Dictionary<string, object>();
                    Serialize_TriggerGroupData(item, ref groupJson);
                    groupList.Add(groupJson);
                }
            }
            json["C"] = groupList;
        }
    }
}
}
