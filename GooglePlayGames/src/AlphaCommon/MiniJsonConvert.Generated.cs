/*
 * Converts the card-game request, notify and play-data types to and from string-keyed dictionaries
 * of plain values (bools, ints, longs, nested dictionaries and lists of object), and is one half
 * of the partial MiniJsonConvert class. Each type has a Serialize_ method that fills a dictionary
 * the caller supplies and a Deserialize_ method that reads such a dictionary back into an instance
 * the caller already holds; each pair must agree on its keys. Request and notify types first hand
 * their base part to SelleRia.Common.MiniJsonConvert and then add their own fields. Nested objects
 * and lists recurse through the matching Serialize_/Deserialize_ pair, so one call on
 * PlayMainCreatureNotify walks the whole tree of trigger groups, triggers, shields, results,
 * effects and card references.
 */
namespace AlphaCommon
{
    using System;
    using System.Collections.Generic;
    using SelleRia.Common;
    
    public partial class MiniJsonConvert 
    {
        /// <summary>
        /// Writes the base request fields first and IsMulligan under "A" after them, so if the base
        /// writer also used key "A" the mulligan flag would overwrite it. A null request returns
        /// early and leaves json untouched. json must already be a non-null dictionary, because
        /// entries are assigned through its indexer.
        /// </summary>
        public static void Serialize_PlayMulliganRequest(PlayMulliganRequest data, ref Dictionary<string, object> json)
        {
            if (data == null)
            {
                return;
            }

            {
                // The implicit upcast lets the base-class writer in the SelleRia.Common half fill
                // the shared request fields into the same dictionary before the derived fields are
                // added.
                SelleRia.Common.BaseRequest baseData = data;
                if (baseData != null)
                {
                    SelleRia.Common.MiniJsonConvert.Serialize_BaseRequest(baseData, ref json);
                }
            }

            json["A"] = data.IsMulligan;
        }

        /// <summary>
        /// Fills an existing instance instead of creating one, so the caller must supply data. Only
        /// keys that are present with a non-null value overwrite a field; if "A" is missing,
        /// IsMulligan keeps the value it already had.
        /// </summary>
        public static void Deserialize_PlayMulliganRequest(ref PlayMulliganRequest data, Dictionary<string, object> json)
        {
            {
                // baseData is a separate local holding the same reference, so the base reader
                // reaches data only by setting fields on that shared object; a new instance it
                // assigned to baseData would not reach data.
                SelleRia.Common.BaseRequest baseData = data;
                if (baseData != null)
                {
                    SelleRia.Common.MiniJsonConvert.Deserialize_BaseRequest(ref baseData, json);
                }
            }

            // Convert.ToBoolean accepts a bool, any numeric value (non-zero gives true, so 2 reads
            // as true) or the strings "True" and "False" in any letter case; other strings throw
            // FormatException.
            if (json.ContainsKey("A") && json["A"] != null)
            {
                { data.IsMulligan = Convert.ToBoolean(json["A"]);}
            }
        }

        /// <summary>
        /// After the base notify fields, writes the hand under "A" as a list of per-card
        /// dictionaries and the mulligan flag under "B". Null cards in HandCards are dropped rather
        /// than written as null, so a hand of [c1, null, c2] serializes to two entries, and every
        /// card after the gap moves down one position.
        /// </summary>
        public static void Serialize_PlayMulliganNotify(PlayMulliganNotify data, ref Dictionary<string, object> json)
        {
            if (data == null)
            {
                return;
            }

            {
                SelleRia.Common.BaseNotify baseData = data;
                if (baseData != null)
                {
                    SelleRia.Common.MiniJsonConvert.Serialize_BaseNotify(baseData, ref json);
                }
            }

            // A null hand leaves key "A" out entirely, while an empty hand writes an empty list.
            // The reader treats the two cases differently: a missing key keeps the old HandCards,
            // and an empty list replaces it with a new empty one.
            if ((data.HandCards != null))
            {
                List<object> objData = new List<object>();
                foreach (var cdata in data.HandCards)
                {
                    if (cdata != null)
                    {
                        // Each card gets its own fresh dictionary, so its keys stay nested under
                        // the list entry and never mix with the notify's own keys.
                        var tempData = new Dictionary<string, object>();
                        Serialize_GameCardData(cdata, ref tempData);
                        
                        objData.Add(tempData);
                    }
                }
                json["A"] = objData;
            }

            json["B"] = data.IsMulligan;
        }

        /// <summary>
        /// Reads the base notify fields and then the hand and mulligan flag. Like the other readers
        /// it keeps a field's current value whenever that field's key is absent or holds null.
        /// </summary>
        public static void Deserialize_PlayMulliganNotify(ref PlayMulliganNotify data, Dictionary<string, object> json)
        {
            {
                SelleRia.Common.BaseNotify baseData = data;
                if (baseData != null)
                {
                    SelleRia.Common.MiniJsonConvert.Deserialize_BaseNotify(ref baseData, json);
                }
            }

            if (json.ContainsKey("A") && json["A"] != null)
            {
                {
                    // The stored value must be a List<object> whose elements are
                    // Dictionary<string, object>; any other shape makes these casts throw
                    // InvalidCastException instead of being skipped.
                    List<object> objData = (List<object>)json["A"];
                    if (objData != null)
                    {
                        // A new list replaces HandCards rather than being appended to, so any
                        // cards already on the instance are discarded whenever key "A" is present.
                        data.HandCards = new List<GameCardData>();
                        foreach (var dd in objData)
                        {
                            Dictionary<string, object> cdata = (Dictionary<string, object>)dd;
                            // Null entries are skipped, so a stored list of three entries with one
                            // null yields a hand of two cards.
                            if (cdata != null)
                            {
                                GameCardData cd = new GameCardData();
                                Deserialize_GameCardData(ref cd, cdata);
                                
                                data.HandCards.Add(cd);
                            }
                        }
                    }
                }
            }
            if (json.ContainsKey("B") && json["B"] != null)
            {
                { data.IsMulligan = Convert.ToBoolean(json["B"]);}
            }
        }

        /// <summary>
        /// Writes all three fields unconditionally, with the two enums stored as their int values.
        /// For example, a target whose team and type have numeric values 1 and 2 and whose
        /// TargetValue is 5 becomes {"A":1,"B":2,"C":5}. Unlike the request and notify writers, it
        /// does not check data for null.
        /// </summary>
        public static void Serialize_TargetData(TargetData data, ref Dictionary<string, object> json)
        {
            json["A"] = (int)data.TargetTeam;
            json["B"] = (int)data.TargetType;
            json["C"] = data.TargetValue;
        }

        public static void Deserialize_TargetData(ref TargetData data, Dictionary<string, object> json)
        {
            // Enum fields are read with an unboxing cast, so the stored value must be a boxed int
            // exactly; a boxed long or double throws InvalidCastException. Values written by
            // Serialize_TargetData are ints and pass this cast.
            if (json.ContainsKey("A") && json["A"] != null)
            {
                { data.TargetTeam = (ePlayTeamType)((int)json["A"]);}
            }
            if (json.ContainsKey("B") && json["B"] != null)
            {
                { data.TargetType = (eTargetType)((int)json["B"]);}
            }
            // Convert.ToInt32 accepts any numeric type or numeric string and rounds fractional
            // values to the nearest even integer, so 2.5 becomes 2 and 3.5 becomes 4; a value
            // outside the int range throws OverflowException.
            if (json.ContainsKey("C") && json["C"] != null)
            {
                { data.TargetValue = Convert.ToInt32(json["C"]);}
            }
        }

        /// <summary>
        /// Writes the base request fields, then CardNumber as "A" and CreatureNumber as "B". Both
        /// numbers are written even when they are zero, so the reader always gets both back from a
        /// request written here.
        /// </summary>
        public static void Serialize_PlayMainCreatureRequest(PlayMainCreatureRequest data, ref Dictionary<string, object> json)
        {
            if (data == null)
            {
                return;
            }

            {
                SelleRia.Common.BaseRequest baseData = data;
                if (baseData != null)
                {
                    SelleRia.Common.MiniJsonConvert.Serialize_BaseRequest(baseData, ref json);
                }
            }

            json["A"] = data.CardNumber;
            json["B"] = data.CreatureNumber;
        }

        /// <summary>
        /// Each number is read on its own. A dictionary that holds only "B" updates CreatureNumber
        /// and leaves CardNumber at its current value.
        /// </summary>
        public static void Deserialize_PlayMainCreatureRequest(ref PlayMainCreatureRequest data, Dictionary<string, object> json)
        {
            {
                SelleRia.Common.BaseRequest baseData = data;
                if (baseData != null)
                {
                    SelleRia.Common.MiniJsonConvert.Deserialize_BaseRequest(ref baseData, json);
                }
            }

            if (json.ContainsKey("A") && json["A"] != null)
            {
                { data.CardNumber = Convert.ToInt32(json["A"]);}
            }
            if (json.ContainsKey("B") && json["B"] != null)
            {
                { data.CreatureNumber = Convert.ToInt32(json["B"]);}
            }
        }

        /// <summary>
        /// Card references use full member names as keys rather than single letters. A card whose
        /// Team has numeric value 1 and whose Number is 7 becomes {"Team":1,"Number":7}. Both
        /// entries are always written.
        /// </summary>
        public static void Serialize_PlayCardData(PlayCardData data, ref Dictionary<string, object> json)
        {
            json["Team"] = (int)data.Team;
            json["Number"] = data.Number;
        }

        public static void Deserialize_PlayCardData(ref PlayCardData data, Dictionary<string, object> json)
        {
            // Team goes through an unboxing cast and must be a boxed int, while Number goes
            // through Convert.ToInt32 and accepts any numeric type, so the two keys tolerate
            // different stored types.
            if (json.ContainsKey("Team") && json["Team"] != null)
            {
                { data.Team = (ePlayTeamType)((int)json["Team"]);}
            }
            if (json.ContainsKey("Number") && json["Number"] != null)
            {
                { data.Number = Convert.ToInt32(json["Number"]);}
            }
        }

        /// <summary>
        /// Always writes TriggerNumber, then each nested part only when it is non-null: TriggerCard
        /// and TargetCard as single card dictionaries, and Effects as a list of effect dictionaries
        /// with null effects dropped. A trigger with no card, no effects and no target therefore
        /// produces just {"TriggerNumber": n}.
        /// </summary>
        public static void Serialize_TriggerData(TriggerData data, ref Dictionary<string, object> json)
        {
            json["TriggerNumber"] = data.TriggerNumber;

            if ((data.TriggerCard != null))
            {
                var tempData = new Dictionary<string, object>();
                Serialize_PlayCardData(data.TriggerCard, ref tempData);
                
                json["TriggerCard"] = tempData;
            }

            if ((data.Effects != null))
            {
                List<object> objData = new List<object>();
                foreach (var cdata in data.Effects)
                {
                    if (cdata != null)
                    {
                        var tempData = new Dictionary<string, object>();
                        Serialize_EffectData(cdata, ref tempData);
                        
                        objData.Add(tempData);
                    }
                }
                json["Effects"] = objData;
            }

            if ((data.TargetCard != null))
            {
                var tempData = new Dictionary<string, object>();
                Serialize_PlayCardData(data.TargetCard, ref tempData);
                
                json["TargetCard"] = tempData;
            }
        }

        /// <summary>
        /// Builds a fresh PlayCardData or EffectData for every nested part it finds and stores it
        /// in data's fields. Keys that are absent leave the old references in place, so an instance
        /// read twice can keep a TargetCard from the earlier read.
        /// </summary>
        public static void Deserialize_TriggerData(ref TriggerData data, Dictionary<string, object> json)
        {
            if (json.ContainsKey("TriggerNumber") && json["TriggerNumber"] != null)
            {
                { data.TriggerNumber = Convert.ToInt32(json["TriggerNumber"]);}
            }
            if (json.ContainsKey("TriggerCard") && json["TriggerCard"] != null)
            {
                {
                    Dictionary<string, object> objData = (Dictionary<string, object>)json["TriggerCard"];
                    data.TriggerCard = new PlayCardData();
                    // Passing TriggerCard by ref requires it to be a field rather than a property.
                    // The new card is stored on data first and then filled in place through that
                    // reference.
                    Deserialize_PlayCardData(ref data.TriggerCard, objData);
                }
            }
            if (json.ContainsKey("Effects") && json["Effects"] != null)
            {
                {
                    List<object> objData = (List<object>)json["Effects"];
                    if (objData != null)
                    {
                        data.Effects = new List<EffectData>();
                        foreach (var dd in objData)
                        {
                            Dictionary<string, object> cdata = (Dictionary<string, object>)dd;
                            if (cdata != null)
                            {
                                EffectData cd = new EffectData();
                                Deserialize_EffectData(ref cd, cdata);
                                
                                data.Effects.Add(cd);
                            }
                        }
                    }
                }
            }
            if (json.ContainsKey("TargetCard") && json["TargetCard"] != null)
            {
                {
                    Dictionary<string, object> objData = (Dictionary<string, object>)json["TargetCard"];
                    data.TargetCard = new PlayCardData();
                    Deserialize_PlayCardData(ref data.TargetCard, objData);
                }
            }
        }

        /// <summary>
        /// Writes the shield's triggers, its target card and its shield events, each only when
        /// non-null and with null list elements dropped. A shield whose three members are all null
        /// adds nothing to json.
        /// </summary>
        public static void Serialize_TriggerShieldData(TriggerShieldData data, ref Dictionary<string, object> json)
        {
            if ((data.Triggers != null))
            {
                List<object> objData = new List<object>();
                foreach (var cdata in data.Triggers)
                {
                    if (cdata != null)
                    {
                        var tempData = new Dictionary<string, object>();
                        Serialize_TriggerData(cdata, ref tempData);
                        
                        objData.Add(tempData);
                    }
                }
                json["Triggers"] = objData;
            }

            if ((data.TargetCard != null))
            {
                var tempData = new Dictionary<string, object>();
                Serialize_PlayCardData(data.TargetCard, ref tempData);
                
                json["TargetCard"] = tempData;
            }

            if ((data.ShieldEvents != null))
            {
                List<object> objData = new List<object>();
                foreach (var cdata in data.ShieldEvents)
                {
                    if (cdata != null)
                    {
                        var tempData = new Dictionary<string, object>();
                        // Events are written by Serialize_PlayEvent, the same writer used for
                        // ResultTriggerData.TriggerEvents and PlayMainCreatureNotify.Events, so
                        // all three lists share one element format.
                        Serialize_PlayEvent(cdata, ref tempData);
                        
                        objData.Add(tempData);
                    }
                }
                json["ShieldEvents"] = objData;
            }
        }

        /// <summary>
        /// Reads the three keys independently; any list that is present replaces the existing one.
        /// Each trigger is rebuilt by Deserialize_TriggerData, so the triggers inside a shield come
        /// back with their own cards and effects.
        /// </summary>
        public static void Deserialize_TriggerShieldData(ref TriggerShieldData data, Dictionary<string, object> json)
        {
            if (json.ContainsKey("Triggers") && json["Triggers"] != null)
            {
                {
                    List<object> objData = (List<object>)json["Triggers"];
                    if (objData != null)
                    {
                        data.Triggers = new List<TriggerData>();
                        foreach (var dd in objData)
                        {
                            Dictionary<string, object> cdata = (Dictionary<string, object>)dd;
                            if (cdata != null)
                            {
                                TriggerData cd = new TriggerData();
                                Deserialize_TriggerData(ref cd, cdata);
                                
                                data.Triggers.Add(cd);
                            }
                        }
                    }
                }
            }
            if (json.ContainsKey("TargetCard") && json["TargetCard"] != null)
            {
                {
                    Dictionary<string, object> objData = (Dictionary<string, object>)json["TargetCard"];
                    data.TargetCard = new PlayCardData();
                    Deserialize_PlayCardData(ref data.TargetCard, objData);
                }
            }
            if (json.ContainsKey("ShieldEvents") && json["ShieldEvents"] != null)
            {
                {
                    List<object> objData = (List<object>)json["ShieldEvents"];
                    if (objData != null)
                    {
                        data.ShieldEvents = new List<PlayEvent>();
                        foreach (var dd in objData)
                        {
                            Dictionary<string, object> cdata = (Dictionary<string, object>)dd;
                            if (cdata != null)
                            {
                                PlayEvent cd = new PlayEvent();
                                Deserialize_PlayEvent(ref cd, cdata);
                                
                                data.ShieldEvents.Add(cd);
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Pairs a trigger number with one effect. The number is always written, while the effect
        /// is nested as its own {"A","B"} dictionary under "TriggerEffect" and is left out when
        /// null.
        /// </summary>
        public static void Serialize_TriggerEffectData(TriggerEffectData data, ref Dictionary<string, object> json)
        {
            json["TriggerNumber"] = data.TriggerNumber;

            if ((data.TriggerEffect != null))
            {
                var tempData = new Dictionary<string, object>();
                Serialize_EffectData(data.TriggerEffect, ref tempData);
                
                json["TriggerEffect"] = tempData;
            }
        }

        /// <summary>
        /// Restores the trigger number and, if present, a new EffectData. A stored null under
        /// "TriggerEffect" keeps the existing effect instead of clearing it.
        /// </summary>
        public static void Deserialize_TriggerEffectData(ref TriggerEffectData data, Dictionary<string, object> json)
        {
            if (json.ContainsKey("TriggerNumber") && json["TriggerNumber"] != null)
            {
                { data.TriggerNumber = Convert.ToInt32(json["TriggerNumber"]);}
            }
            if (json.ContainsKey("TriggerEffect") && json["TriggerEffect"] != null)
            {
                {
                    Dictionary<string, object> objData = (Dictionary<string, object>)json["TriggerEffect"];
                    data.TriggerEffect = new EffectData();
                    // The new effect is stored on data and then filled in place through the field
                    // reference, as for the card fields above.
                    Deserialize_EffectData(ref data.TriggerEffect, objData);
                }
            }
        }

        /// <summary>
        /// Writes the list of trigger effects and the single resulting effect. The type has no
        /// scalar member of its own, so an instance with both members null adds nothing to json.
        /// </summary>
        public static void Serialize_ResultTriggerEffectData(ResultTriggerEffectData data, ref Dictionary<string, object> json)
        {
            if ((data.TriggerEffects != null))
            {
                List<object> objData = new List<object>();
                foreach (var cdata in data.TriggerEffects)
                {
                    if (cdata != null)
                    {
                        var tempData = new Dictionary<string, object>();
                        Serialize_TriggerEffectData(cdata, ref tempData);
                        
                        objData.Add(tempData);
                    }
                }
                json["TriggerEffects"] = objData;
            }

            if ((data.ResultEffect != null))
            {
                var tempData = new Dictionary<string, object>();
                Serialize_EffectData(data.ResultEffect, ref tempData);
                
                json["ResultEffect"] = tempData;
            }
        }

        /// <summary>
        /// Rebuilds the trigger-effect list and the resulting effect. Each list element must be a
        /// dictionary, and null elements are skipped, so the result may be shorter than the stored
        /// list.
        /// </summary>
        public static void Deserialize_ResultTriggerEffectData(ref ResultTriggerEffectData data, Dictionary<string, object> json)
        {
            if (json.ContainsKey("TriggerEffects") && json["TriggerEffects"] != null)
            {
                {
                    List<object> objData = (List<object>)json["TriggerEffects"];
                    if (objData != null)
                    {
                        data.TriggerEffects = new List<TriggerEffectData>();
                        foreach (var dd in objData)
                        {
                            Dictionary<string, object> cdata = (Dictionary<string, object>)dd;
                            if (cdata != null)
                            {
                                TriggerEffectData cd = new TriggerEffectData();
                                Deserialize_TriggerEffectData(ref cd, cdata);
                                
                                data.TriggerEffects.Add(cd);
                            }
                        }
                    }
                }
            }
            if (json.ContainsKey("ResultEffect") && json["ResultEffect"] != null)
            {
                {
                    Dictionary<string, object> objData = (Dictionary<string, object>)json["ResultEffect"];
                    data.ResultEffect = new EffectData();
                    Deserialize_EffectData(ref data.ResultEffect, objData);
                }
            }
        }

        /// <summary>
        /// Three nested layers meet here: the target card, a list of ResultTriggerEffectData (each
        /// holding TriggerEffectData that in turn hold EffectData), and a list of play events. One
        /// result with one trigger effect serializes to
        /// {"ResultTriggers":[{"TriggerEffects":[{"TriggerNumber":n,"TriggerEffect":{"A":t,"B":v}}]}]},
        /// plus whichever other members are non-null.
        /// </summary>
        public static void Serialize_ResultTriggerData(ResultTriggerData data, ref Dictionary<string, object> json)
        {
            if ((data.TargetCard != null))
            {
                var tempData = new Dictionary<string, object>();
                Serialize_PlayCardData(data.TargetCard, ref tempData);
                
                json["TargetCard"] = tempData;
            }

            if ((data.ResultTriggers != null))
            {
                List<object> objData = new List<object>();
                foreach (var cdata in data.ResultTriggers)
                {
                    if (cdata != null)
                    {
                        var tempData = new Dictionary<string, object>();
                        Serialize_ResultTriggerEffectData(cdata, ref tempData);
                        
                        objData.Add(tempData);
                    }
                }
                json["ResultTriggers"] = objData;
            }

            if ((data.TriggerEvents != null))
            {
                List<object> objData = new List<object>();
                foreach (var cdata in data.TriggerEvents)
                {
                    if (cdata != null)
                    {
                        var tempData = new Dictionary<string, object>();
                        Serialize_PlayEvent(cdata, ref tempData);
                        
                        objData.Add(tempData);
                    }
                }
                json["TriggerEvents"] = objData;
            }
        }

        /// <summary>
        /// Mirrors Serialize_ResultTriggerData key for key. Renaming a key on only one side does
        /// not raise an error; the reader simply leaves that member unchanged.
        /// </summary>
        public static void Deserialize_ResultTriggerData(ref ResultTriggerData data, Dictionary<string, object> json)
        {
            if (json.ContainsKey("TargetCard") && json["TargetCard"] != null)
            {
                {
                    Dictionary<string, object> objData = (Dictionary<string, object>)json["TargetCard"];
                    data.TargetCard = new PlayCardData();
                    Deserialize_PlayCardData(ref data.TargetCard, objData);
                }
            }
            if (json.ContainsKey("ResultTriggers") && json["ResultTriggers"] != null)
            {
                {
                    List<object> objData = (List<object>)json["ResultTriggers"];
                    if (objData != null)
                    {
                        data.ResultTriggers = new List<ResultTriggerEffectData>();
                        foreach (var dd in objData)
                        {
                            Dictionary<string, object> cdata = (Dictionary<string, object>)dd;
                            if (cdata != null)
                            {
                                ResultTriggerEffectData cd = new ResultTriggerEffectData();
                                Deserialize_ResultTriggerEffectData(ref cd, cdata);
                                
                                data.ResultTriggers.Add(cd);
                            }
                        }
                    }
                }
            }
            if (json.ContainsKey("TriggerEvents") && json["TriggerEvents"] != null)
            {
                {
                    List<object> objData = (List<object>)json["TriggerEvents"];
                    if (objData != null)
                    {
                        data.TriggerEvents = new List<PlayEvent>();
                        foreach (var dd in objData)
                        {
                            Dictionary<string, object> cdata = (Dictionary<string, object>)dd;
                            if (cdata != null)
                            {
                                PlayEvent cd = new PlayEvent();
                                Deserialize_PlayEvent(ref cd, cdata);
                                
                                data.TriggerEvents.Add(cd);
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Writes a whole trigger group: its number; its triggers, shields and results lists; then
        /// the choice team, the choice trigger number and the candidate choice targets. The number
        /// and the two scalar choice fields are always written, while each list is left out when
        /// null.
        /// </summary>
        public static void Serialize_TriggerGroupData(TriggerGroupData data, ref Dictionary<string, object> json)
        {
            json["TriggerGroupNumber"] = data.TriggerGroupNumber;

            if ((data.Triggers != null))
            {
                List<object> objData = new List<object>();
                foreach (var cdata in data.Triggers)
                {
                    if (cdata != null)
                    {
                        var tempData = new Dictionary<string, object>();
                        Serialize_TriggerData(cdata, ref tempData);
                        
                        objData.Add(tempData);
                    }
                }
                json["Triggers"] = objData;
            }

            if ((data.Shields != null))
            {
                List<object> objData = new List<object>();
                foreach (var cdata in data.Shields)
                {
                    if (cdata != null)
                    {
                        var tempData = new Dictionary<string, object>();
                        Serialize_TriggerShieldData(cdata, ref tempData);
                        
                        objData.Add(tempData);
                    }
                }
                json["Shields"] = objData;
            }

            if ((data.Results != null))
            {
                List<object> objData = new List<object>();
                foreach (var cdata in data.Results)
                {
                    if (cdata != null)
                    {
                        var tempData = new Dictionary<string, object>();
                        Serialize_ResultTriggerData(cdata, ref tempData);
                        
                        objData.Add(tempData);
                    }
                }
                json["Results"] = objData;
            }
            // ChoiceTeam is stored as its int value, which is what the reader's unboxing cast to
            // int requires on a round trip through this dictionary.
            json["ChoiceTeam"] = (int)data.ChoiceTeam;
            json["ChoiceTriggerNumber"] = data.ChoiceTriggerNumber;

            if ((data.ChoiceTargets != null))
            {
                List<object> objData = new List<object>();
                foreach (var cdata in data.ChoiceTargets)
                {
                    if (cdata != null)
                    {
                        var tempData = new Dictionary<string, object>();
                        Serialize_PlayCardData(cdata, ref tempData);
                        
                        objData.Add(tempData);
                    }
                }
                json["ChoiceTargets"] = objData;
            }
        }

        /// <summary>
        /// Restores the group key by key in the same order the writer uses. Each list that is
        /// present replaces the existing one, and each element is rebuilt by its matching reader,
        /// so this single call rebuilds the group's full tree of triggers, shields and results.
        /// </summary>
        public static void Deserialize_TriggerGroupData(ref TriggerGroupData data, Dictionary<string, object> json)
        {
            if (json.ContainsKey("TriggerGroupNumber") && json["TriggerGroupNumber"] != null)
            {
                { data.TriggerGroupNumber = Convert.ToInt32(json["TriggerGroupNumber"]);}
            }
            if (json.ContainsKey("Triggers") && json["Triggers"] != null)
            {
                {
                    List<object> objData = (List<object>)json["Triggers"];
                    if (objData != null)
                    {
                        data.Triggers = new List<TriggerData>();
                        foreach (var dd in objData)
                        {
                            Dictionary<string, object> cdata = (Dictionary<string, object>)dd;
                            if (cdata != null)
                            {
                                TriggerData cd = new TriggerData();
                                Deserialize_TriggerData(ref cd, cdata);
                                
                                data.Triggers.Add(cd);
                            }
                        }
                    }
                }
            }
            if (json.ContainsKey("Shields") && json["Shields"] != null)
            {
                {
                    List<object> objData = (List<object>)json["Shields"];
                    if (objData != null)
                    {
                        data.Shields = new List<TriggerShieldData>();
                        foreach (var dd in objData)
                        {
                            Dictionary<string, object> cdata = (Dictionary<string, object>)dd;
                            if (cdata != null)
                            {
                                TriggerShieldData cd = new TriggerShieldData();
                                Deserialize_TriggerShieldData(ref cd, cdata);
                                
                                data.Shields.Add(cd);
                            }
                        }
                    }
                }
            }
            if (json.ContainsKey("Results") && json["Results"] != null)
            {
                {
                    List<object> objData = (List<object>)json["Results"];
                    if (objData != null)
                    {
                        data.Results = new List<ResultTriggerData>();
                        foreach (var dd in objData)
                        {
                            Dictionary<string, object> cdata = (Dictionary<string, object>)dd;
                            if (cdata != null)
                            {
                                ResultTriggerData cd = new ResultTriggerData();
                                Deserialize_ResultTriggerData(ref cd, cdata);
                                
                                data.Results.Add(cd);
                            }
                        }
                    }
                }
            }
            // ChoiceTeam must be stored as a boxed int, whereas ChoiceTriggerNumber is converted
            // and may arrive as any numeric type.
            if (json.ContainsKey("ChoiceTeam") && json["ChoiceTeam"] != null)
            {
                { data.ChoiceTeam = (ePlayTeamType)((int)json["ChoiceTeam"]);}
            }
            if (json.ContainsKey("ChoiceTriggerNumber") && json["ChoiceTriggerNumber"] != null)
            {
                { data.ChoiceTriggerNumber = Convert.ToInt32(json["ChoiceTriggerNumber"]);}
            }
            // Candidate targets are rebuilt as new PlayCardData instances in stored order, with
            // null entries skipped.
            if (json.ContainsKey("ChoiceTargets") && json["ChoiceTargets"] != null)
            {
                {
                    List<object> objData = (List<object>)json["ChoiceTargets"];
                    if (objData != null)
                    {
                        data.ChoiceTargets = new List<PlayCardData>();
                        foreach (var dd in objData)
                        {
                            Dictionary<string, object> cdata = (Dictionary<string, object>)dd;
                            if (cdata != null)
                            {
                                PlayCardData cd = new PlayCardData();
                                Deserialize_PlayCardData(ref cd, cdata);
                                
                                data.ChoiceTargets.Add(cd);
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Stores an effect as {"A": type as int, "B": value}. Both entries are always written, so
        /// an effect with type value 3 and Value 0 still yields {"A":3,"B":0}.
        /// </summary>
        public static void Serialize_EffectData(EffectData data, ref Dictionary<string, object> json)
        {
            json["A"] = (int)data.Type;
            json["B"] = data.Value;
        }

        /// <summary>
        /// The type needs a boxed int because of the unboxing cast; the value is converted with
        /// Convert.ToInt32, so a stored 4.5 reads back as 4.
        /// </summary>
        public static void Deserialize_EffectData(ref EffectData data, Dictionary<string, object> json)
        {
            if (json.ContainsKey("A") && json["A"] != null)
            {
                { data.Type = (eEffectType)((int)json["A"]);}
            }
            if (json.ContainsKey("B") && json["B"] != null)
            {
                { data.Value = Convert.ToInt32(json["B"]);}
            }
        }

        /// <summary>
        /// Uses letter keys: "A" for the card making the choice, "B" for the choosing team as an
        /// int, "C" for the candidate target cards and "D" for the effects. Only "B" is written
        /// unconditionally; the others are left out when null, and null list elements are dropped.
        /// </summary>
        public static void Serialize_ChoiceData(ChoiceData data, ref Dictionary<string, object> json)
        {
            if ((data.ChoiceCard != null))
            {
                var tempData = new Dictionary<string, object>();
                Serialize_PlayCardData(data.ChoiceCard, ref tempData);
                
                json["A"] = tempData;
            }
            json["B"] = (int)data.ChoiceTeam;

            if ((data.ChoiceTargets != null))
            {
                List<object> objData = new List<object>();
                foreach (var cdata in data.ChoiceTargets)
                {
                    if (cdata != null)
                    {
                        var tempData = new Dictionary<string, object>();
                        Serialize_PlayCardData(cdata, ref tempData);
                        
                        objData.Add(tempData);
                    }
                }
                json["C"] = objData;
            }

            if ((data.Effects != null))
            {
                List<object> objData = new List<object>();
                foreach (var cdata in data.Effects)
                {
                    if (cdata != null)
                    {
                        var tempData = new Dictionary<string, object>();
                        Serialize_EffectData(cdata, ref tempData);
                        
                        objData.Add(tempData);
                    }
                }
                json["D"] = objData;
            }
        }

        /// <summary>
        /// Reads each of the four letter keys independently. The choice card is created new and
        /// filled in place, and both lists replace any lists already on data.
        /// </summary>
        public static void Deserialize_ChoiceData(ref ChoiceData data, Dictionary<string, object> json)
        {
            if (json.ContainsKey("A") && json["A"] != null)
            {
                {
                    Dictionary<string, object> objData = (Dictionary<string, object>)json["A"];
                    data.ChoiceCard = new PlayCardData();
                    Deserialize_PlayCardData(ref data.ChoiceCard, objData);
                }
            }
            if (json.ContainsKey("B") && json["B"] != null)
            {
                { data.ChoiceTeam = (ePlayTeamType)((int)json["B"]);}
            }
            if (json.ContainsKey("C") && json["C"] != null)
            {
                {
                    List<object> objData = (List<object>)json["C"];
                    if (objData != null)
                    {
                        data.ChoiceTargets = new List<PlayCardData>();
                        foreach (var dd in objData)
                        {
                            Dictionary<string, object> cdata = (Dictionary<string, object>)dd;
                            if (cdata != null)
                            {
                                PlayCardData cd = new PlayCardData();
                                Deserialize_PlayCardData(ref cd, cdata);
                                
                                data.ChoiceTargets.Add(cd);
                            }
                        }
                    }
                }
            }
            if (json.ContainsKey("D") && json["D"] != null)
            {
                {
                    List<object> objData = (List<object>)json["D"];
                    if (objData != null)
                    {
                        data.Effects = new List<EffectData>();
                        foreach (var dd in objData)
                        {
                            Dictionary<string, object> cdata = (Dictionary<string, object>)dd;
                            if (cdata != null)
                            {
                                EffectData cd = new EffectData();
                                Deserialize_EffectData(ref cd, cdata);
                                
                                data.Effects.Add(cd);
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// After the base fields, writes the deck number under "A" and the card ids under "B". The
        /// ids are longs added to the list as they are rather than wrapped in dictionaries, so a
        /// deck of ids 101 and 205 gives "B":[101,205].
        /// </summary>
        public static void Serialize_DeckEditRequest(DeckEditRequest data, ref Dictionary<string, object> json)
        {
            if (data == null)
            {
                return;
            }

            {
                SelleRia.Common.BaseRequest baseData = data;
                if (baseData != null)
                {
                    SelleRia.Common.MiniJsonConvert.Serialize_BaseRequest(baseData, ref json);
                }
            }

            json["A"] = data.DeckNumber;

            if ((data.Cards != null))
            {
                List<object> objData = new List<object>();
                foreach (var cdata in data.Cards)
                {
                    // Every id is copied, including zero; unlike the object lists, there is no
                    // null check here.
                    objData.Add( cdata );
                }
                json["B"] = objData;
            }
        }

        /// <summary>
        /// Reads the base request fields, the deck number and the card id list. A present "B"
        /// replaces Cards with a new list in stored order.
        /// </summary>
        public static void Deserialize_DeckEditRequest(ref DeckEditRequest data, Dictionary<string, object> json)
        {
            {
                SelleRia.Common.BaseRequest baseData = data;
                if (baseData != null)
                {
                    SelleRia.Common.MiniJsonConvert.Deserialize_BaseRequest(ref baseData, json);
                }
            }

            if (json.ContainsKey("A") && json["A"] != null)
            {
                { data.DeckNumber = Convert.ToInt32(json["A"]);}
            }
            if (json.ContainsKey("B") && json["B"] != null)
            {
                {
                    List<object> objData = (List<object>)json["B"];
                    if (objData != null)
                    {
                        data.Cards = new List<long>();
                        foreach (var dd in objData)
                        {
                            // Each element goes through Convert.ToInt64, so ints, longs, doubles
                            // and numeric strings are all accepted. A null element becomes 0
                            // instead of being skipped, and a fractional value is rounded to the
                            // nearest even integer, so 7.5 becomes 8.
                            data.Cards.Add( Convert.ToInt64(dd) );
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Has no fields of its own, so the result holds only what Serialize_BaseNotify writes; a
        /// null notify leaves json untouched.
        /// </summary>
        public static void Serialize_DeckEditNotify(DeckEditNotify data, ref Dictionary<string, object> json)
        {
            if (data == null)
            {
                return;
            }

            {
                SelleRia.Common.BaseNotify baseData = data;
                if (baseData != null)
                {
                    SelleRia.Common.MiniJsonConvert.Serialize_BaseNotify(baseData, ref json);
                }
            }
        }

        /// <summary>
        /// Only the base notify fields are read, and any extra keys in json are ignored.
        /// </summary>
        public static void Deserialize_DeckEditNotify(ref DeckEditNotify data, Dictionary<string, object> json)
        {
            {
                SelleRia.Common.BaseNotify baseData = data;
                if (baseData != null)
                {
                    SelleRia.Common.MiniJsonConvert.Deserialize_BaseNotify(ref baseData, json);
                }
            }
        }

        /// <summary>
        /// Writes the base notify fields, then the play events under "A" and the trigger groups
        /// under "B". Each trigger group recursively writes its triggers, shields, results and
        /// choice targets, so this call produces the whole nested tree of the creature play; null
        /// events and null groups are dropped.
        /// </summary>
        public static void Serialize_PlayMainCreatureNotify(PlayMainCreatureNotify data, ref Dictionary<string, object> json)
        {
            if (data == null)
            {
                return;
            }

            {
                SelleRia.Common.BaseNotify baseData = data;
                if (baseData != null)
                {
                    SelleRia.Common.MiniJsonConvert.Serialize_BaseNotify(baseData, ref json);
                }
            }

            if ((data.Events != null))
            {
                List<object> objData = new List<object>();
                foreach (var cdata in data.Events)
                {
                    if (cdata != null)
                    {
                        var tempData = new Dictionary<string, object>();
                        Serialize_PlayEvent(cdata, ref tempData);
                        
                        objData.Add(tempData);
                    }
                }
                json["A"] = objData;
            }

            if ((data.TriggerGroups != null))
            {
                List<object> objData = new List<object>();
                foreach (var cdata in data.TriggerGroups)
                {
                    if (cdata != null)
                    {
                        var tempData = new Dictionary<string, object>();
                        Serialize_TriggerGroupData(cdata, ref tempData);
                        
                        objData.Add(tempData);
                    }
                }
                json["B"] = objData;
            }
        }

        /// <summary>
        /// Restores the base notify fields, then the events and trigger groups. Each element is
        /// rebuilt through its matching reader, so the full tree written by
        /// Serialize_PlayMainCreatureNotify comes back in one call.
        /// </summary>
        public static void Deserialize_PlayMainCreatureNotify(ref PlayMainCreatureNotify data, Dictionary<string, object> json)
        {
            {
                SelleRia.Common.BaseNotify baseData = data;
                if (baseData != null)
                {
                    SelleRia.Common.MiniJsonConvert.Deserialize_BaseNotify(ref baseData, json);
                }
            }

            if (json.ContainsKey("A") && json["A"] != null)
            {
                {
                    List<object> objData = (List<object>)json["A"];
                    if (objData != null)
                    {
                        // A present "A" replaces Events with a new list; any events already on the
                        // instance are discarded.
                        data.Events = new List<PlayEvent>();
                        foreach (var dd in objData)
                        {
                            Dictionary<string, object> cdata = (Dictionary<string, object>)dd;
                            if (cdata != null)
                            {
                                PlayEvent cd = new PlayEvent();
                                Deserialize_PlayEvent(ref cd, cdata);
                                
                                data.Events.Add(cd);
                            }
                        }
                    }
                }
            }
            if (json.ContainsKey("B") && json["B"] != null)
            {
                {
                    List<object> objData = (List<object>)json["B"];
                    if (objData != null)
                    {
                        // Each group is rebuilt by Deserialize_TriggerGroupData, which in turn
                        // rebuilds its triggers, shields, results and choice targets.
                        data.TriggerGroups = new List<TriggerGroupData>();
                        foreach (var dd in objData)
                        {
                            Dictionary<string, object> cdata = (Dictionary<string, object>)dd;
                            if (cdata != null)
                            {
                                TriggerGroupData cd = new TriggerGroupData();
                                Deserialize_TriggerGroupData(ref cd, cdata);
                                
                                data.TriggerGroups.Add(cd);
                            }
                        }
                    }
                }
            }
        }
    }
}
