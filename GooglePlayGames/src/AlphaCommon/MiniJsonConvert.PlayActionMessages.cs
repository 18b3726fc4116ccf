/*
 * Converts the game's play-action messages to and from string-keyed dictionaries, in which each
 * field sits under a one-letter key ("A", "B", …) whose meaning depends on the message type. Each
 * Serialize_ method writes a message's fields into a dictionary the caller supplies, and each
 * Deserialize_ method reads one back into a message passed by ref. Nested card data, choices,
 * effects, trigger groups and events are handed to sibling Serialize_/Deserialize_ helpers of the
 * partial class, with child lists becoming List<object> of dictionaries. Deserializers change
 * fields one at a time, so an exception partway through leaves the fields read so far already
 * updated. Serializers never clear the target dictionary, so the caller should pass a fresh one.
 */
using System.Collections.Generic;

namespace AlphaCommon
{
    public partial class MiniJsonConvert
    {
        /// <summary>
        /// 메인 이큅발동
        /// </summary>
        public static void Deserialize_PlayMainEquipOneWayMessage(ref PlayMainEquipOneWayMessage data, Dictionary<string, object> json)
        {
            // Keys A to F are each read only when present and non-null. A missing or null key
            // leaves that field with whatever the caller's message already held, rather than
            // resetting it.
            if (json.ContainsKey("A") && json["A"] != null)
            {
                var temp = (Dictionary<string, object>)json["A"];
                // A new PlayCardData is assigned first and then filled in place through ref.
                // Whatever Equip held before is therefore replaced, not merged with the incoming
                // values.
                data.Equip = new PlayCardData();
                Deserialize_PlayCardData(ref data.Equip, temp);
            }
            if (json.ContainsKey("B") && json["B"] != null)
            {
                var temp = (Dictionary<string, object>)json["B"];
                // Same pattern as Equip, but under key B. In this message B is a card, whereas in
                // the instant and skill messages below B holds the effect list.
                data.Target = new PlayCardData();
                Deserialize_PlayCardData(ref data.Target, temp);
            }
            if (json.ContainsKey("C") && json["C"] != null)
            {
                // The value must be a List<object>. Any other type throws InvalidCastException
                // here, before Effects is touched.
                var temp = (List<object>)json["C"];
                // The list is created before the loop, so an empty JSON array still gives a
                // non-null, empty Effects. Example: [] gives 0 entries, and [null, {…}] gives 1
                // entry.
                data.Effects = new List<EffectData>();
                foreach (var obj in temp)
                {
                    // Casting a null element yields null, which the check below skips. An element
                    // that is not a Dictionary<string, object> throws instead.
                    var item = (Dictionary<string, object>)obj;
                    if (item != null)
                    {
                        var entry = new EffectData();
                        // Unlike the instant and skill messages, which use PlayCardEffect, this
                        // message's effects are EffectData, so they go through
                        // Deserialize_EffectData.
                        Deserialize_EffectData(ref entry, item);
                        data.Effects.Add(entry);
                    }
                }
            }
            if (json.ContainsKey("D") && json["D"] != null)
            {
                // Convert.ToBoolean accepts a boxed bool, any number (0 is false, anything else is
                // true) or the strings "true"/"false" in any case. Other strings throw
                // FormatException.
                data.IsShield = System.Convert.ToBoolean(json["D"]);
            }
            if (json.ContainsKey("E") && json["E"] != null)
            {
                // Each event dictionary goes through Deserialize_PlayEvent at the end of this
                // file. That helper expects its own key C as a Dictionary<string, object>.
                var temp = (List<object>)json["E"];
                data.Events = new List<PlayEvent>();
                foreach (var obj in temp)
                {
                    var item = (Dictionary<string, object>)obj;
                    if (item != null)
                    {
                        var entry = new PlayEvent();
                        Deserialize_PlayEvent(ref entry, item);
                        data.Events.Add(entry);
                    }
                }
            }
            if (json.ContainsKey("F") && json["F"] != null)
            {
                var temp = (List<object>)json["F"];
                // Same list pattern as Effects and Events: a fresh list that replaces the old one,
                // with null elements dropped.
                data.TriggerGroups = new List<TriggerGroupData>();
                foreach (var obj in temp)
                {
                    var item = (Dictionary<string, object>)obj;
                    if (item != null)
                    {
                        var entry = new TriggerGroupData();
                        Deserialize_TriggerGroupData(ref entry, item);
                        data.TriggerGroups.Add(entry);
                    }
                }
            }
        }

        /// <summary>
        /// 크리쳐공격
        /// </summary>
        public static void Serialize_PlayAttackCreatureOneWayMessage(PlayAttackCreatureOneWayMessage data, ref Dictionary<string, object> json)
        {
            // Both keys are written every time. The enum is stored as its int value so that the
            // deserializer's (int) unboxing cast matches what was written.
            json["A"] = (int)data.CreatureTeam;
            json["B"] = data.CreatureNumber;
        }
        public static void Deserialize_PlayAttackCreatureOneWayMessage(ref PlayAttackCreatureOneWayMessage data, Dictionary<string, object> json)
        {
            if (json.ContainsKey("A") && json["A"] != null)
            {
                // The (int) cast is an unboxing conversion, so it succeeds only when the stored
                // object is a boxed int. A boxed long or double throws InvalidCastException. The
                // enum cast does not validate, so an int with no named ePlayTeamType member is
                // still stored.
                data.CreatureTeam = (ePlayTeamType)(int)json["A"];
            }
            if (json.ContainsKey("B") && json["B"] != null)
            {
                // Convert.ToInt32 accepts any convertible number or numeric string. A double is
                // rounded to even (2.5 becomes 2, 3.5 becomes 4), and a value outside the int
                // range throws OverflowException.
                data.CreatureNumber = System.Convert.ToInt32(json["B"]);
            }
        }

        /// <summary>
        /// 크리쳐공격취소
        /// </summary>
        public static void Serialize_PlayAttackCreatureCancelOneWayMessage(PlayAttackCreatureCancelOneWayMessage data, ref Dictionary<string, object> json)
        {
            // This has the same A/B layout as the creature attack message. The two dictionaries
            // are indistinguishable by content, so the caller must already know which message type
            // it holds.
            json["A"] = (int)data.CreatureTeam;
            json["B"] = data.CreatureNumber;
        }
        public static void Deserialize_PlayAttackCreatureCancelOneWayMessage(ref PlayAttackCreatureCancelOneWayMessage data, Dictionary<string, object> json)
        {
            // The same unboxing rule applies to key A as in the attack message: it must hold a
            // boxed int.
            if (json.ContainsKey("A") && json["A"] != null)
            {
                data.CreatureTeam = (ePlayTeamType)(int)json["A"];
            }
            if (json.ContainsKey("B") && json["B"] != null)
            {
                data.CreatureNumber = System.Convert.ToInt32(json["B"]);
            }
        }

        /// <summary>
        /// 인스턴트 공격
        /// </summary>
        public static void Serialize_PlayAttackInstantOneWayMessage(PlayAttackInstantOneWayMessage data, ref Dictionary<string, object> json)
        {
            // The choice is nested as its own dictionary under A. When Choice is null, key A is
            // not written at all, and the receiver then keeps its previous Choice.
            if (data.Choice != null)
            {
                var temp = new Dictionary<string, object>();
                Serialize_ChoiceData(data.Choice, ref temp);
                json["A"] = temp;
            }
            // A null Effects list omits key B entirely, while null elements inside it are skipped.
            // Example: [e1, null, e2] is written as two dictionaries, so the receiver rebuilds a
            // two-entry list.
            if (data.Effects != null)
            {
                var temp = new List<object>();
                foreach (var obj in data.Effects)
                {
                    if (obj != null)
                    {
                        var childJson = new Dictionary<string, object>();
                        Serialize_PlayCardEffect(obj, ref childJson);
                        temp.Add(childJson);
                    }
                }
                // The list is assigned after the loop, so an empty Effects is written as an empty
                // list. That is distinct from an absent key and deserializes to an empty, non-null
                // list.
                json["B"] = temp;
            }
            if (data.TriggerGroups != null)
            {
                var temp = new List<object>();
                foreach (var obj in data.TriggerGroups)
                {
                    if (obj != null)
                    {
                        var childJson = new Dictionary<string, object>();
                        Serialize_TriggerGroupData(obj, ref childJson);
                        temp.Add(childJson);
                    }
                }
                // TriggerGroups follow the same null rules as Effects, under key C.
                json["C"] = temp;
            }
        }
        /// <summary>
        /// This mirrors the serializer's key layout: A is the choice, B the PlayCardEffect list and
        /// C the trigger groups.
        /// </summary>
        public static void Deserialize_PlayAttackInstantOneWayMessage(ref PlayAttackInstantOneWayMessage data, Dictionary<string, object> json)
        {
            if (json.ContainsKey("A") && json["A"] != null)
            {
                var temp = (Dictionary<string, object>)json["A"];
                data.Choice = new ChoiceData();
                // A fresh ChoiceData is filled through ref, so an absent A keeps the old choice,
                // and a present A replaces it wholesale.
                Deserialize_ChoiceData(ref data.Choice, temp);
            }
            if (json.ContainsKey("B") && json["B"] != null)
            {
                var temp = (List<object>)json["B"];
                // The list is replaced, not appended to, so effects from an earlier read are
                // discarded whenever key B is present.
                data.Effects = new List<PlayCardEffect>();
                foreach (var obj in temp)
                {
                    var item = (Dictionary<string, object>)obj;
                    if (item != null)
                    {
                        var entry = new PlayCardEffect();
                        Deserialize_PlayCardEffect(ref entry, item);
                        data.Effects.Add(entry);
                    }
                }
            }
            if (json.ContainsKey("C") && json["C"] != null)
            {
                var temp = (List<object>)json["C"];
                data.TriggerGroups = new List<TriggerGroupData>();
                foreach (var obj in temp)
                {
                    var item = (Dictionary<string, object>)obj;
                    if (item != null)
                    {
                        var entry = new TriggerGroupData();
                        Deserialize_TriggerGroupData(ref entry, item);
                        data.TriggerGroups.Add(entry);
                    }
                }
            }
        }

        /// <summary>
        /// 인스턴트 공격 선택
        /// </summary>
        public static void Serialize_PlayAttackChoiceOneWayMessage(PlayAttackChoiceOneWayMessage data, ref Dictionary<string, object> json)
        {
            // This message has no choice, so Effects move up to key A and TriggerGroups to key B.
            // Reading it with the instant-attack key map would misplace both.
            if (data.Effects != null)
            {
                var temp = new List<object>();
                foreach (var obj in data.Effects)
                {
                    if (obj != null)
                    {
                        var childJson = new Dictionary<string, object>();
                        Serialize_PlayCardEffect(obj, ref childJson);
                        temp.Add(childJson);
                    }
                }
                // An empty Effects list is still written under A, while a null one omits A.
                json["A"] = temp;
            }
            if (data.TriggerGroups != null)
            {
                var temp = new List<object>();
                foreach (var obj in data.TriggerGroups)
                {
                    if (obj != null)
                    {
                        var childJson = new Dictionary<string, object>();
                        Serialize_TriggerGroupData(obj, ref childJson);
                        temp.Add(childJson);
                    }
                }
                json["B"] = temp;
            }
        }
        public static void Deserialize_PlayAttackChoiceOneWayMessage(ref PlayAttackChoiceOneWayMessage data, Dictionary<string, object> json)
        {
            if (json.ContainsKey("A") && json["A"] != null)
            {
                // Any non-list value under A throws InvalidCastException before Effects changes.
                var temp = (List<object>)json["A"];
                data.Effects = new List<PlayCardEffect>();
                foreach (var obj in temp)
                {
                    var item = (Dictionary<string, object>)obj;
                    if (item != null)
                    {
                        var entry = new PlayCardEffect();
                        Deserialize_PlayCardEffect(ref entry, item);
                        data.Effects.Add(entry);
                    }
                }
            }
            if (json.ContainsKey("B") && json["B"] != null)
            {
                // Key B here holds trigger groups, unlike the two-key creature messages, where B
                // is an int.
                var temp = (List<object>)json["B"];
                data.TriggerGroups = new List<TriggerGroupData>();
                foreach (var obj in temp)
                {
                    var item = (Dictionary<string, object>)obj;
                    if (item != null)
                    {
                        var entry = new TriggerGroupData();
                        Deserialize_TriggerGroupData(ref entry, item);
                        data.TriggerGroups.Add(entry);
                    }
                }
            }
        }

        /// <summary>
        /// 크리쳐 방어
        /// </summary>
        public static void Serialize_PlayDefendCreatureOneWayMessage(PlayDefendCreatureOneWayMessage data, ref Dictionary<string, object> json)
        {
            // The attacking creature is identified by team and number under A/B, and the defending
            // creature under C/D. All four keys are always written.
            json["A"] = (int)data.AttackTeam;
            json["B"] = data.AttackNumber;
            json["C"] = (int)data.DefendTeam;
            json["D"] = data.DefendNumber;
        }
        public static void Deserialize_PlayDefendCreatureOneWayMessage(ref PlayDefendCreatureOneWayMessage data, Dictionary<string, object> json)
        {
            if (json.ContainsKey("A") && json["A"] != null)
            {
                // Keys A and C must hold boxed ints because of the unboxing casts, while B and D
                // go through Convert.ToInt32 and accept any numeric type.
                data.AttackTeam = (ePlayTeamType)(int)json["A"];
            }
            if (json.ContainsKey("B") && json["B"] != null)
            {
                data.AttackNumber = System.Convert.ToInt32(json["B"]);
            }
            if (json.ContainsKey("C") && json["C"] != null)
            {
                // Team keys are cast, never range-checked, so any int becomes a ePlayTeamType
                // value.
                data.DefendTeam = (ePlayTeamType)(int)json["C"];
            }
            if (json.ContainsKey("D") && json["D"] != null)
            {
                data.DefendNumber = System.Convert.ToInt32(json["D"]);
            }
        }

        /// <summary>
        /// 크리쳐 방어 취소
        /// </summary>
        public static void Serialize_PlayDefendCreatureCancelOneWayMessage(PlayDefendCreatureCancelOneWayMessage data, ref Dictionary<string, object> json)
        {
            // The cancel message carries only one creature, written with the same A/B layout as
            // the attack messages.
            json["A"] = (int)data.CreatureTeam;
            json["B"] = data.CreatureNumber;
        }
        public static void Deserialize_PlayDefendCreatureCancelOneWayMessage(ref PlayDefendCreatureCancelOneWayMessage data, Dictionary<string, object> json)
        {
            if (json.ContainsKey("A") && json["A"] != null)
            {
                data.CreatureTeam = (ePlayTeamType)(int)json["A"];
            }
            if (json.ContainsKey("B") && json["B"] != null)
            {
                data.CreatureNumber = System.Convert.ToInt32(json["B"]);
            }
        }


        /// <summary>
        /// 인스턴트 방어
        /// </summary>
        public static void Serialize_PlayDefendInstantOneWayMessage(PlayDefendInstantOneWayMessage data, ref Dictionary<string, object> json)
        {
            // This has the same A/B/C layout as the instant attack serializer: a nested choice,
            // then effect and trigger-group lists. A null member omits its key.
            if (data.Choice != null)
            {
                var temp = new Dictionary<string, object>();
                Serialize_ChoiceData(data.Choice, ref temp);
                json["A"] = temp;
            }
            if (data.Effects != null)
            {
                var temp = new List<object>();
                foreach (var obj in data.Effects)
                {
                    if (obj != null)
                    {
                        var childJson = new Dictionary<string, object>();
                        Serialize_PlayCardEffect(obj, ref childJson);
                        temp.Add(childJson);
                    }
                }
                json["B"] = temp;
            }
            if (data.TriggerGroups != null)
            {
                var temp = new List<object>();
                foreach (var obj in data.TriggerGroups)
                {
                    if (obj != null)
                    {
                        var childJson = new Dictionary<string, object>();
                        Serialize_TriggerGroupData(obj, ref childJson);
                        temp.Add(childJson);
                    }
                }
                json["C"] = temp;
            }
        }
        /// <summary>
        /// Fields whose keys are missing keep their previous values, so reusing a message object
        /// across reads can carry stale lists forward.
        /// </summary>
        public static void Deserialize_PlayDefendInstantOneWayMessage(ref PlayDefendInstantOneWayMessage data, Dictionary<string, object> json)
        {
            if (json.ContainsKey("A") && json["A"] != null)
            {
                var temp = (Dictionary<string, object>)json["A"];
                data.Choice = new ChoiceData();
                Deserialize_ChoiceData(ref data.Choice, temp);
            }
            if (json.ContainsKey("B") && json["B"] != null)
            {
                var temp = (List<object>)json["B"];
                data.Effects = new List<PlayCardEffect>();
                foreach (var obj in temp)
                {
                    var item = (Dictionary<string, object>)obj;
                    if (item != null)
                    {
                        var entry = new PlayCardEffect();
                        Deserialize_PlayCardEffect(ref entry, item);
                        data.Effects.Add(entry);
                    }
                }
            }
            if (json.ContainsKey("C") && json["C"] != null)
            {
                var temp = (List<object>)json["C"];
                data.TriggerGroups = new List<TriggerGroupData>();
                foreach (var obj in temp)
                {
                    var item = (Dictionary<string, object>)obj;
                    if (item != null)
                    {
                        var entry = new TriggerGroupData();
                        Deserialize_TriggerGroupData(ref entry, item);
                        data.TriggerGroups.Add(entry);
                    }
                }
            }
        }

        /// <summary>
        /// 인스턴트 방어 선택
        /// </summary>
        public static void Serialize_PlayDefendChoiceOneWayMessage(PlayDefendChoiceOneWayMessage data, ref Dictionary<string, object> json)
        {
            // This has the same two-key layout as the attack choice message: effects under A,
            // trigger groups under B.
            if (data.Effects != null)
            {
                var temp = new List<object>();
                foreach (var obj in data.Effects)
                {
                    if (obj != null)
                    {
                        var childJson = new Dictionary<string, object>();
                        Serialize_PlayCardEffect(obj, ref childJson);
                        temp.Add(childJson);
                    }
                }
                json["A"] = temp;
            }
            if (data.TriggerGroups != null)
            {
                var temp = new List<object>();
                foreach (var obj in data.TriggerGroups)
                {
                    if (obj != null)
                    {
                        var childJson = new Dictionary<string, object>();
                        Serialize_TriggerGroupData(obj, ref childJson);
                        temp.Add(childJson);
                    }
                }
                json["B"] = temp;
            }
        }
        /// <summary>
        /// Absent keys leave Effects or TriggerGroups unchanged, and present keys replace them with
        /// fresh lists.
        /// </summary>
        public static void Deserialize_PlayDefendChoiceOneWayMessage(ref PlayDefendChoiceOneWayMessage data, Dictionary<string, object> json)
        {
            if (json.ContainsKey("A") && json["A"] != null)
            {
                var temp = (List<object>)json["A"];
                data.Effects = new List<PlayCardEffect>();
                foreach (var obj in temp)
                {
                    var item = (Dictionary<string, object>)obj;
                    if (item != null)
                    {
                        var entry = new PlayCardEffect();
                        Deserialize_PlayCardEffect(ref entry, item);
                        data.Effects.Add(entry);
                    }
                }
            }
            if (json.ContainsKey("B") && json["B"] != null)
            {
                var temp = (List<object>)json["B"];
                data.TriggerGroups = new List<TriggerGroupData>();
                foreach (var obj in temp)
                {
                    var item = (Dictionary<string, object>)obj;
                    if (item != null)
                    {
                        var entry = new TriggerGroupData();
                        Deserialize_TriggerGroupData(ref entry, item);
                        data.TriggerGroups.Add(entry);
                    }
                }
            }
        }

        /// <summary>
        /// 장군스킬
        /// 장착스킬
        /// 크리쳐스킬
        /// </summary>
        public static void Serialize_PlayMainLeaderSkillOneWayMessage(PlayMainLeaderSkillOneWayMessage data, ref Dictionary<string, object> json)
        {
            // The leader, creature and main-equip skill serializers that follow all share this
            // exact A/B/C layout of choice, effects and trigger groups. They differ only in
            // message type.
            if (data.Choice != null)
            {
                var temp = new Dictionary<string, object>();
                Serialize_ChoiceData(data.Choice, ref temp);
                json["A"] = temp;
            }
            if (data.Effects != null)
            {
                var temp = new List<object>();
                foreach (var obj in data.Effects)
                {
                    if (obj != null)
                    {
                        var childJson = new Dictionary<string, object>();
                        Serialize_PlayCardEffect(obj, ref childJson);
                        temp.Add(childJson);
                    }
                }
                json["B"] = temp;
            }
            if (data.TriggerGroups != null)
            {
                var temp = new List<object>();
                foreach (var obj in data.TriggerGroups)
                {
                    if (obj != null)
                    {
                        var childJson = new Dictionary<string, object>();
                        Serialize_TriggerGroupData(obj, ref childJson);
                        temp.Add(childJson);
                    }
                }
                json["C"] = temp;
            }
        }
        /// <summary>
        /// This is the reverse of the leader skill serializer. Any key may be missing, and each one
        /// present replaces its field outright.
        /// </summary>
        public static void Deserialize_PlayMainLeaderSkillOneWayMessage(ref PlayMainLeaderSkillOneWayMessage data, Dictionary<string, object> json)
        {
            if (json.ContainsKey("A") && json["A"] != null)
            {
                var temp = (Dictionary<string, object>)json["A"];
                data.Choice = new ChoiceData();
                Deserialize_ChoiceData(ref data.Choice, temp);
            }
            if (json.ContainsKey("B") && json["B"] != null)
            {
                var temp = (List<object>)json["B"];
                data.Effects = new List<PlayCardEffect>();
                foreach (var obj in temp)
                {
                    var item = (Dictionary<string, object>)obj;
                    if (item != null)
                    {
                        var entry = new PlayCardEffect();
                        Deserialize_PlayCardEffect(ref entry, item);
                        data.Effects.Add(entry);
                    }
                }
            }
            if (json.ContainsKey("C") && json["C"] != null)
            {
                var temp = (List<object>)json["C"];
                data.TriggerGroups = new List<TriggerGroupData>();
                foreach (var obj in temp)
                {
                    var item = (Dictionary<string, object>)obj;
                    if (item != null)
                    {
                        var entry = new TriggerGroupData();
                        Deserialize_TriggerGroupData(ref entry, item);
                        data.TriggerGroups.Add(entry);
                    }
                }
            }
        }
        /// <summary>
        /// Same layout and null handling as the leader skill serializer.
        /// </summary>
        public static void Serialize_PlayCreatureSkillOneWayMessage(PlayCreatureSkillOneWayMessage data, ref Dictionary<string, object> json)
        {
            if (data.Choice != null)
            {
                var temp = new Dictionary<string, object>();
                Serialize_ChoiceData(data.Choice, ref temp);
                json["A"] = temp;
            }
            if (data.Effects != null)
            {
                var temp = new List<object>();
                foreach (var obj in data.Effects)
                {
                    if (obj != null)
                    {
                        var childJson = new Dictionary<string, object>();
                        Serialize_PlayCardEffect(obj, ref childJson);
                        temp.Add(childJson);
                    }
                }
                json["B"] = temp;
            }
            if (data.TriggerGroups != null)
            {
                var temp = new List<object>();
                foreach (var obj in data.TriggerGroups)
                {
                    if (obj != null)
                    {
                        var childJson = new Dictionary<string, object>();
                        Serialize_TriggerGroupData(obj, ref childJson);
                        temp.Add(childJson);
                    }
                }
                json["C"] = temp;
            }
        }
        /// <summary>
        /// Same reading rules as the leader skill deserializer: the choice is filled through ref,
        /// and the lists are rebuilt with null elements dropped.
        /// </summary>
        public static void Deserialize_PlayCreatureSkillOneWayMessage(ref PlayCreatureSkillOneWayMessage data, Dictionary<string, object> json)
        {
            if (json.ContainsKey("A") && json["A"] != null)
            {
                var temp = (Dictionary<string, object>)json["A"];
                data.Choice = new ChoiceData();
                Deserialize_ChoiceData(ref data.Choice, temp);
            }
            if (json.ContainsKey("B") && json["B"] != null)
            {
                var temp = (List<object>)json["B"];
                data.Effects = new List<PlayCardEffect>();
                foreach (var obj in temp)
                {
                    var item = (Dictionary<string, object>)obj;
                    if (item != null)
                    {
                        var entry = new PlayCardEffect();
                        Deserialize_PlayCardEffect(ref entry, item);
                        data.Effects.Add(entry);
                    }
                }
            }
            if (json.ContainsKey("C") && json["C"] != null)
            {
                var temp = (List<object>)json["C"];
                data.TriggerGroups = new List<TriggerGroupData>();
                foreach (var obj in temp)
                {
                    var item = (Dictionary<string, object>)obj;
                    if (item != null)
                    {
                        var entry = new TriggerGroupData();
                        Deserialize_TriggerGroupData(ref entry, item);
                        data.TriggerGroups.Add(entry);
                    }
                }
            }
        }
        /// <summary>
        /// Same A/B/C layout as the other skill serializers.
        /// </summary>
        public static void Serialize_PlayMainEquipSkillOneWayMessage(PlayMainEquipSkillOneWayMessage data, ref Dictionary<string, object> json)
        {
            if (data.Choice != null)
            {
                var temp = new Dictionary<string, object>();
                Serialize_ChoiceData(data.Choice, ref temp);
                json["A"] = temp;
            }
            if (data.Effects != null)
            {
                var temp = new List<object>();
                foreach (var obj in data.Effects)
                {
                    if (obj != null)
                    {
                        var childJson = new Dictionary<string, object>();
                        Serialize_PlayCardEffect(obj, ref childJson);
                        temp.Add(childJson);
                    }
                }
                json["B"] = temp;
            }
            if (data.TriggerGroups != null)
            {
                var temp = new List<object>();
                foreach (var obj in data.TriggerGroups)
                {
                    if (obj != null)
                    {
                        var childJson = new Dictionary<string, object>();
                        Serialize_TriggerGroupData(obj, ref childJson);
                        temp.Add(childJson);
                    }
                }
                json["C"] = temp;
            }
        }
        /// <summary>
        /// Same reading rules as the other skill deserializers.
        /// </summary>
        public static void Deserialize_PlayMainEquipSkillOneWayMessage(ref PlayMainEquipSkillOneWayMessage data, Dictionary<string, object> json)
        {
            if (json.ContainsKey("A") && json["A"] != null)
            {
                var temp = (Dictionary<string, object>)json["A"];
                data.Choice = new ChoiceData();
                Deserialize_ChoiceData(ref data.Choice, temp);
            }
            if (json.ContainsKey("B") && json["B"] != null)
            {
                var temp = (List<object>)json["B"];
                data.Effects = new List<PlayCardEffect>();
                foreach (var obj in temp)
                {
                    var item = (Dictionary<string, object>)obj;
                    if (item != null)
                    {
                        var entry = new PlayCardEffect();
                        Deserialize_PlayCardEffect(ref entry, item);
                        data.Effects.Add(entry);
                    }
                }
            }
            if (json.ContainsKey("C") && json["C"] != null)
            {
                var temp = (List<object>)json["C"];
                data.TriggerGroups = new List<TriggerGroupData>();
                foreach (var obj in temp)
                {
                    var item = (Dictionary<string, object>)obj;
                    if (item != null)
                    {
                        var entry = new TriggerGroupData();
                        Deserialize_TriggerGroupData(ref entry, item);
                        data.TriggerGroups.Add(entry);
                    }
                }
            }
        }

        /// <summary>
        /// 대화창
        /// </summary>
        public static void Serialize_PlayChatOneWayMessage(PlayChatOneWayMessage data, ref Dictionary<string, object> json)
        {
            // The team is written as its int value, and ChatType is written as it stands.
            json["A"] = (int)data.Team;
            json["B"] = data.ChatType;
        }
        public static void Deserialize_PlayChatOneWayMessage(ref PlayChatOneWayMessage data, Dictionary<string, object> json)
        {
            if (json.ContainsKey("A") && json["A"] != null)
            {
                data.Team = (ePlayTeamType)(int)json["A"];
            }
            if (json.ContainsKey("B") && json["B"] != null)
            {
                // ChatType is read with Convert.ToInt32, so any numeric form under B is accepted.
                data.ChatType = System.Convert.ToInt32(json["B"]);
            }
        }

        /// <summary>
        /// 타임간격 시작
        /// </summary>
        public static void Serialize_TimeCheckStartOneWayMessage(TimeCheckStartOneWayMessage data, ref Dictionary<string, object> json)
        {
            // This holds the team and remaining seconds under A/B. The end-of-interval message
            // below uses the same layout.
            json["A"] = (int)data.Team;
            json["B"] = data.RemainSecond;
        }
        public static void Deserialize_TimeCheckStartOneWayMessage(ref TimeCheckStartOneWayMessage data, Dictionary<string, object> json)
        {
            if (json.ContainsKey("A") && json["A"] != null)
            {
                data.Team = (ePlayTeamType)(int)json["A"];
            }
            if (json.ContainsKey("B") && json["B"] != null)
            {
                // RemainSecond is converted, not unboxed, so a long or double value is accepted,
                // with doubles rounded to even.
                data.RemainSecond = System.Convert.ToInt32(json["B"]);
            }
        }

        /// <summary>
        /// 타임간격 끝
        /// </summary>
        public static void Serialize_TimeCheckEndOneWayMessage(TimeCheckEndOneWayMessage data, ref Dictionary<string, object> json)
        {
            // This has the same layout as the start message, so only the message type tells the
            // two apart.
            json["A"] = (int)data.Team;
            json["B"] = data.RemainSecond;
        }
        public static void Deserialize_TimeCheckEndOneWayMessage(ref TimeCheckEndOneWayMessage data, Dictionary<string, object> json)
        {
            if (json.ContainsKey("A") && json["A"] != null)
            {
                data.Team = (ePlayTeamType)(int)json["A"];
            }
            if (json.ContainsKey("B") && json["B"] != null)
            {
                // Same conversion rules as the start message: Convert.ToInt32 for the seconds, and
                // an unboxing cast for the team.
                data.RemainSecond = System.Convert.ToInt32(json["B"]);
            }
        }

        /// <summary>
        /// This writes a single event. It is used through Deserialize_PlayEvent by the main equip
        /// message's event list under its key E.
        /// </summary>
        public static void Serialize_PlayEvent(PlayEvent data, ref Dictionary<string, object> json)
        {
            json["A"] = (int)data.Category;
            json["B"] = data.Number;
            if (data.Datas != null)
            {
                // The entries are copied into a new dictionary, so later changes to data.Datas do
                // not alter the serialized map. The source keys are unique, so Add cannot throw on
                // duplicates here.
                var temp = new Dictionary<string, int>();
                foreach (var obj in data.Datas)
                {
                    temp.Add(obj.Key, obj.Value);
                }
                // The map is stored as a Dictionary<string, int>, whereas Deserialize_PlayEvent
                // requires key C to be a Dictionary<string, object>. A typed Dictionary<string,
                // int> does not pass that cast.
                json["C"] = temp;
            }
        }
        public static void Deserialize_PlayEvent(ref PlayEvent data, Dictionary<string, object> json)
        {
            if (json.ContainsKey("A") && json["A"] != null)
            {
                // This is an unboxing cast, so key A must be a boxed int. An undefined number is
                // stored as a PlayEventType value without any check.
                data.Category = (PlayEventType)(int)json["A"];
            }
            if (json.ContainsKey("B") && json["B"] != null)
            {
                data.Number = System.Convert.ToInt32(json["B"]);
            }
            if (json.ContainsKey("C") && json["C"] != null)
            {
                var temp = (Dictionary<string, object>)json["C"];
                // Datas is replaced before the loop. If a conversion throws partway, the entries
                // added so far remain, and which ones those are follows the source dictionary's
                // iteration order.
                data.Datas = new Dictionary<string, int>();
                foreach (var obj in temp)
                {
                    // Each value goes through Convert.ToInt32: a null value becomes 0, 5L becomes
                    // 5, and 3000000000 throws OverflowException. The source keys are unique, so
                    // Add does not meet duplicates.
                    data.Datas.Add(obj.Key, System.Convert.ToInt32(obj.Value));
                }
            }
        }
    }
}
