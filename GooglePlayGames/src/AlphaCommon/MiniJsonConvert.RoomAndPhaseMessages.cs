/*
 * Converts room, chat and game-phase message objects to and from trees of Dictionary<string,
 * object> and List<object>, giving each member a short letter key. Each type has a Serialize_
 * method that fills a dictionary the caller supplies and a Deserialize_ method that reads such a
 * dictionary back into an existing instance. Request and notify types first hand the object to the
 * SelleRia.Common base converters, so the base fields and the type's own fields share one flat
 * dictionary, with the base fields written first. Nested records become child dictionaries and
 * collections become lists of dictionaries, each built by a per-record helper. On reading, a key
 * that is absent or null leaves the target's current value untouched.
 */
using System;
using System.Collections.Generic;
using SelleRia.Common;

namespace AlphaCommon
{
    public partial class MiniJsonConvert
    {

        /// <summary>
        /// ユーザ生成
        /// </summary>
        /// <param name="data"></param>
        /// <param name="json"></param>
        public static void Serialize_UserCreateRequest(UserCreateRequest data, ref Dictionary<string, object> json)
        {
            // A null request writes nothing, so json keeps whatever the caller or an earlier step
            // already put in it.
            if (data == null) { return; }

            {
                // Assigning to a BaseRequest local lets the base converter take the object by ref
                // with its base type; both variables refer to the same object, so the base fields
                // are read from data itself.
                BaseRequest baseData = data;
                // This runs before the type's own fields, so if the base writer also used key A,
                // the Nick assigned below would overwrite it in the shared dictionary.
                SelleRia.Common.MiniJsonConvert.Serialize_BaseRequest(baseData, ref json);
            }

            // A null Nick is left out rather than stored as null; the reader checks for both
            // missing and null values, so the two cases read back the same.
            if (data.Nick != null) { json["A"] = data.Nick; }
        }

        /// <summary>
        /// Fills an existing instance in place instead of creating one, and fields whose keys are
        /// absent keep their current values.
        /// </summary>
        public static void Deserialize_UserCreateRequest(ref UserCreateRequest data, Dictionary<string, object> json)
        {
            {
                // The base deserializer works through a local copy of the reference. Fields it
                // sets on the object show up in data, but if it assigned a new object to its ref
                // parameter, data would still point at the original.
                BaseRequest baseData = data;
                if (baseData != null) { SelleRia.Common.MiniJsonConvert.Deserialize_BaseRequest(ref baseData, json); }
            }

            // The direct cast needs a string value; any other non-null type stored under A throws
            // InvalidCastException.
            if (json.ContainsKey("A") && json["A"] != null) { data.Nick = (string)json["A"]; }
        }

        public static void Serialize_UserCreateNotify(UserCreateNotify data, ref Dictionary<string, object> json)
        {
            if (data == null) { return; }

            {
                // Same order as the request form: base notify fields first, then Nick under A.
                BaseNotify baseData = data;
                SelleRia.Common.MiniJsonConvert.Serialize_BaseNotify(baseData, ref json);
            }

            if (data.Nick != null) { json["A"] = data.Nick; }
        }

        public static void Deserialize_UserCreateNotify(ref UserCreateNotify data, Dictionary<string, object> json)
        {
            {
                // Like the request reader, this skips only the base step when data is null.
                BaseNotify baseData = data;
                if (baseData != null) { SelleRia.Common.MiniJsonConvert.Deserialize_BaseNotify(ref baseData, json); }
            }

            if (json.ContainsKey("A") && json["A"] != null) { data.Nick = (string)json["A"]; }
        }

        //-------------------------------------------------------------
        // ゲーム全体制御
        //-------------------------------------------------------------
        /// <summary>
        /// 制限時間開始
        /// </summary>
        /// <param name="data"></param>
        /// <param name="json"></param>
        public static void Serialize_TimeCheckStartRequest(TimeCheckStartRequest data, ref Dictionary<string, object> json)
        {
            // Team and RemainSecond are written without member checks; the null check on data is
            // the only guard.
            if( data == null ) { return; }

            {
                BaseRequest baseData = data;
                SelleRia.Common.MiniJsonConvert.Serialize_BaseRequest(baseData, ref json);
            }

            // The enum is stored as its int value. The reader unboxes it with a direct cast, so it
            // must come back as a boxed int.
            json["A"] = (int)data.Team;
            json["B"] = data.RemainSecond;
        }

        public static void Deserialize_TimeCheckStartRequest(ref TimeCheckStartRequest data, Dictionary<string, object> json)
        {
            {
                BaseRequest baseData = data;
                if (baseData != null) { SelleRia.Common.MiniJsonConvert.Deserialize_BaseRequest(ref baseData, json); }
            }

            // A is unboxed straight to int, so a long or double stored here throws
            // InvalidCastException. B goes through Convert.ToInt32 and accepts any numeric type.
            if (json.ContainsKey("A") && json["A"] != null) { data.Team = (ePlayTeamType)(int)json["A"]; }
            // Convert.ToInt32 turns 30L into 30 and rounds 2.5 to the even value 2; a value
            // outside the int range throws OverflowException.
            if (json.ContainsKey("B") && json["B"] != null) { data.RemainSecond = Convert.ToInt32(json["B"]); }
        }

        public static void Serialize_TimeCheckStartNotify(TimeCheckStartNotify data, ref Dictionary<string, object> json)
        {
            if (data == null) { return; }

            {
                BaseNotify baseData = data;
                // Only base notify fields are written; this notify has no members of its own in
                // this mapping.
                SelleRia.Common.MiniJsonConvert.Serialize_BaseNotify(baseData, ref json);
            }
        }

        public static void Deserialize_TimeCheckStartNotify(ref TimeCheckStartNotify data, Dictionary<string, object> json)
        {
            {
                BaseNotify baseData = data;
                // Mirrors the serializer: only the base notify fields are read back.
                if (baseData != null) { SelleRia.Common.MiniJsonConvert.Deserialize_BaseNotify(ref baseData, json); }
            }
        }

        /// <summary>
        /// 制限時間終了
        /// </summary>
        /// <param name="data"></param>
        /// <param name="json"></param>
        public static void Serialize_TimeCheckEndRequest(TimeCheckEndRequest data, ref Dictionary<string, object> json)
        {
            if (data == null) { return; }

            {
                BaseRequest baseData = data;
                SelleRia.Common.MiniJsonConvert.Serialize_BaseRequest(baseData, ref json);
            }

            // Uses the same A/B layout as the start request, so both requests produce dictionaries
            // of the same shape.
            json["A"] = (int)data.Team;
            json["B"] = data.RemainSecond;
        }

        public static void Deserialize_TimeCheckEndRequest(ref TimeCheckEndRequest data, Dictionary<string, object> json)
        {
            {
                BaseRequest baseData = data;
                if (baseData != null) { SelleRia.Common.MiniJsonConvert.Deserialize_BaseRequest(ref baseData, json); }
            }

            // Same precondition as the start request: A must hold a boxed int, while B may hold
            // any numeric type.
            if (json.ContainsKey("A") && json["A"] != null) { data.Team = (ePlayTeamType)(int)json["A"]; }
            if (json.ContainsKey("B") && json["B"] != null) { data.RemainSecond = Convert.ToInt32(json["B"]); }
        }

        public static void Serialize_TimeCheckEndNotify(TimeCheckEndNotify data, ref Dictionary<string, object> json)
        {
            if (data == null) { return; }

            {
                BaseNotify baseData = data;
                SelleRia.Common.MiniJsonConvert.Serialize_BaseNotify(baseData, ref json);
            }
        }

        public static void Deserialize_TimeCheckEndNotify(ref TimeCheckEndNotify data, Dictionary<string, object> json)
        {
            {
                BaseNotify baseData = data;
                if (baseData != null) { SelleRia.Common.MiniJsonConvert.Deserialize_BaseNotify(ref baseData, json); }
            }
        }

        /// <summary>
        /// チャットチャンネルへの変更を行う
        /// </summary>
        /// <param name="data"></param>
        /// <param name="json"></param>
        public static void Serialize_ChatChannelChangeRequest(ChatChannelChangeRequest data, ref Dictionary<string, object> json)
        {
            if( data == null) { return; }

            {
                BaseRequest baseData = data;
                SelleRia.Common.MiniJsonConvert.Serialize_BaseRequest(baseData, ref json);
            }

            // Number is written without a check, like the enum fields.
            json["A"] = data.Number;
        }

        public static void Deserialize_ChatChannelChangeRequest(ref ChatChannelChangeRequest data, Dictionary<string, object> json)
        {
            {
                BaseRequest baseData = data;
                if (baseData != null) { SelleRia.Common.MiniJsonConvert.Deserialize_BaseRequest(ref baseData, json); }
            }

            // Any numeric value is converted to int. A string under A is parsed, and a non-numeric
            // string throws FormatException.
            if (json.ContainsKey("A") && json["A"] != null) { data.Number = Convert.ToInt32(json["A"]); }
        }

        public static void Serialize_ChatChannelChangeNotify(ChatChannelChangeNotify data, ref Dictionary<string, object> json)
        {
            if (data == null) { return; }

            {
                BaseNotify baseData = data;
                SelleRia.Common.MiniJsonConvert.Serialize_BaseNotify(baseData, ref json);
            }

            // The channel is nested as its own dictionary under H instead of being flattened, so
            // its inner keys cannot collide with the base notify keys in the outer dictionary.
            if (data.Channel != null)
            {
                // Each nested object gets a fresh dictionary, which is attached to json only after
                // Serialize_ChatChannelData has filled it.
                var member_json = new Dictionary<string, object>();
                Serialize_ChatChannelData(data.Channel, ref member_json);
                json["H"] = member_json;
            }
        }

        public static void Deserialize_ChatChannelChangeNotify(ref ChatChannelChangeNotify data, Dictionary<string, object> json)
        {
            {
                BaseNotify baseData = data;
                if (baseData != null) { SelleRia.Common.MiniJsonConvert.Deserialize_BaseNotify(ref baseData, json); }
            }

            if (json.ContainsKey("H") && json["H"] != null)
            {
                // H must hold a dictionary; any other non-null value throws InvalidCastException.
                var member_json = (Dictionary<string, object>)json["H"];
                // A new ChatChannelData replaces whatever Channel held, so old channel fields do
                // not mix with the incoming ones. Passing data.Channel by ref requires Channel to
                // be a field and lets the callee swap the instance.
                data.Channel = new ChatChannelData();
                Deserialize_ChatChannelData(ref data.Channel, member_json);
            }
        }

        /// <summary>
        /// 部屋参加(ニューロ)
        /// </summary>
        /// <param name="data"></param>
        /// <param name="json"></param>
        public static void Serialize_RoomEnterOneWayMessage(RoomEnterOneWayMessage data, ref Dictionary<string, object> json)
        {
            // The one-way message converters from here on do not check data for null, so a null
            // message throws NullReferenceException on the first member access. PlayInfo is the
            // only member carried, nested under A.
            if (data.PlayInfo != null)
            {
                var member_json = new Dictionary<string, object>();
                Serialize_RoomPlayData(data.PlayInfo, ref member_json);
                json["A"] = member_json;
            }
        }

        public static void Deserialize_RoomEnterOneWayMessage(ref RoomEnterOneWayMessage data, Dictionary<string, object> json)
        {
            if (json.ContainsKey("A") && json["A"] != null)
            {
                var member_json = (Dictionary<string, object>)json["A"];
                // A fresh RoomPlayData replaces the previous PlayInfo before it is filled, the
                // same replace-then-fill step used for every nested record below.
                data.PlayInfo = new RoomPlayData();
                Deserialize_RoomPlayData(ref data.PlayInfo, member_json);
            }
        }

        /// <summary>
        /// 部屋退出(ニューロ)
        /// </summary>
        /// <param name="data"></param>
        /// <param name="json"></param>
        public static void Serialize_RoomLeaveOneWayMessage(RoomLeaveOneWayMessage data, ref Dictionary<string, object> json)
        {
            // Nick is stored flat under A and the channel is nested under F. The two keys are
            // independent, so either one may be missing from the output.
            if (data.Nick != null) { json["A"] = data.Nick; }

            if (data.Channel != null)
            {
                var member_json = new Dictionary<string, object>();
                Serialize_ChatChannelData(data.Channel, ref member_json);
                json["F"] = member_json;
            }
        }

        public static void Deserialize_RoomLeaveOneWayMessage(ref RoomLeaveOneWayMessage data, Dictionary<string, object> json)
        {
            if (json.ContainsKey("A") && json["A"] != null) { data.Nick = (string)json["A"]; }

            if (json.ContainsKey("F") && json["F"] != null)
            {
                // F must hold a dictionary for the nested channel; the reader uses the same
                // replace-then-fill step as H above.
                var member_json = (Dictionary<string, object>)json["F"];
                data.Channel = new ChatChannelData();
                Deserialize_ChatChannelData(ref data.Channel, member_json);
            }
        }

        /// <summary>
        /// Both card fields are always written. data is not null-checked, so the list loops below
        /// skip null cards before they call this method.
        /// </summary>
        public static void Serialize_GameCardData(GameCardData data, ref Dictionary<string, object> json)
        {
            json["A"] = data.CardNumber;
            json["B"] = data.CardKey;
        }

        public static void Deserialize_GameCardData(ref GameCardData data, Dictionary<string, object> json)
        {
            // Each field is converted with Convert.ToInt32, so cards written with long or double
            // numbers still read back as ints.
            if (json.ContainsKey("A") && json["A"] != null) { data.CardNumber = Convert.ToInt32(json["A"]); }
            if (json.ContainsKey("B") && json["B"] != null) { data.CardKey = Convert.ToInt32(json["B"]); }
        }

        /// <summary>
        /// ニューロ deck送信
        /// </summary>
        /// <param name="data"></param>
        /// <param name="json"></param>
        public static void Serialize_StartPlayOneWayMessage(StartPlayOneWayMessage data, ref Dictionary<string, object> json)
        {
            // Red and blue sides are laid out symmetrically: play data under A and C, card lists
            // under B and D. Each member is optional and is left out when null.
            if (data.RedPlay != null)
            {
                var member_json = new Dictionary<string, object>();
                Serialize_GamePlayData(data.RedPlay, ref member_json);
                json["A"] = member_json;
            }

            if (data.RedCards != null)
            {
                // Null cards are dropped rather than written as null, so the list can get shorter.
                // For example, three cards with the middle one null give a two-element list, and
                // the reader sees the third card at index 1.
                var member_array_json = new List<object>();
                foreach (var element in data.RedCards)
                {
                    if (element == null) { continue; }
                    var element_json = new Dictionary<string, object>();
                    Serialize_GameCardData(element, ref element_json);
                    member_array_json.Add(element_json);
                }

                // The list is attached only after every element has been converted, so an empty
                // source list is written as an empty list, not left out.
                json["B"] = member_array_json;
            }

            if (data.BluePlay != null)
            {
                var member_json = new Dictionary<string, object>();
                Serialize_GamePlayData(data.BluePlay, ref member_json);
                json["C"] = member_json;
            }

            if (data.BlueCards != null)
            {
                var member_array_json = new List<object>();
                foreach (var element in data.BlueCards)
                {
                    if (element == null) { continue; }
                    var element_json = new Dictionary<string, object>();
                    Serialize_GameCardData(element, ref element_json);
                    member_array_json.Add(element_json);
                }

                json["D"] = member_array_json;
            }
        }

        public static void Deserialize_StartPlayOneWayMessage(ref StartPlayOneWayMessage data, Dictionary<string, object> json)
        {
            if (json.ContainsKey("A") && json["A"] != null)
            {
                var member_json = (Dictionary<string, object>)json["A"];
                data.RedPlay = new GamePlayData();
                Deserialize_GamePlayData(ref data.RedPlay, member_json);
            }

            if (json.ContainsKey("B") && json["B"] != null)
            {
                // B must be a List<object> whose elements are dictionaries or null.
                var member_array_json = (List<object>)json["B"];
                // A new list replaces any existing RedCards, so reading the same message twice
                // does not append to old cards.
                data.RedCards = new List<GameCardData>();
                foreach (var element_json in member_array_json)
                {
                    // A null element casts to null and is skipped below; an element that is not a
                    // dictionary throws InvalidCastException.
                    var element = (Dictionary<string, object>)element_json;
                    if (element == null) { continue; }
                    // Each card gets a new instance, because Deserialize_GameCardData only
                    // overwrites fields whose keys are present.
                    var card = new GameCardData();
                    Deserialize_GameCardData(ref card, element);
                    data.RedCards.Add(card);
                }
            }

            if (json.ContainsKey("C") && json["C"] != null)
            {
                var member_json = (Dictionary<string, object>)json["C"];
                data.BluePlay = new GamePlayData();
                Deserialize_GamePlayData(ref data.BluePlay, member_json);
            }

            if (json.ContainsKey("D") && json["D"] != null)
            {
                // The blue card list is read the same way as the red one, including skipping null
                // elements.
                var member_array_json = (List<object>)json["D"];
                data.BlueCards = new List<GameCardData>();
                foreach (var element_json in member_array_json)
                {
                    var element = (Dictionary<string, object>)element_json;
                    if (element == null) { continue; }
                    var card = new GameCardData();
                    Deserialize_GameCardData(ref card, element);
                    data.BlueCards.Add(card);
                }
            }
        }

        /// <summary>
        /// Writes nothing, so json stays as it was passed in; any members of this type are not
        /// transferred.
        /// </summary>
        public static void Serialize_EndPlayOneWayMessage(EndPlayOneWayMessage data, ref Dictionary<string, object> json)
        {
        }

        /// <summary>
        /// Reads nothing and leaves data unchanged.
        /// </summary>
        public static void Deserialize_EndPlayOneWayMessage(ref EndPlayOneWayMessage data, Dictionary<string, object> json)
        {
        }

        public static void Serialize_RecordData(RecordData data, ref Dictionary<string, object> json)
        {
            // The four counters map to A through D in the order win, lose, draw, score, and the
            // reader uses the same letters.
            json["A"] = data.WinCount;
            json["B"] = data.LoseCount;
            json["C"] = data.DrawCount;
            json["D"] = data.Score;
        }

        public static void Deserialize_RecordData(ref RecordData data, Dictionary<string, object> json)
        {
            // Each counter is converted on its own, so a dictionary with only some of the keys
            // updates only those counters.
            if (json.ContainsKey("A") && json["A"] != null) { data.WinCount = Convert.ToInt32(json["A"]); }
            if (json.ContainsKey("B") && json["B"] != null) { data.LoseCount =Convert.ToInt32(json["B"]); }
            if (json.ContainsKey("C") && json["C"] != null) { data.DrawCount = Convert.ToInt32(json["C"]); }
            if (json.ContainsKey("D") && json["D"] != null) { data.Score = Convert.ToInt32(json["D"]); }
        }
        
        /// <summary>
        /// ニューロ 終了
        /// </summary>
        /// <param name="data"></param>
        /// <param name="json"></param>
        public static void Serialize_StartEndOneWayMessage(StartEndOneWayMessage data, ref Dictionary<string, object> json)
        {
            // WinTeam is always written as an int, and each side's record is nested only when it
            // is present.
            json["A"] = (int)data.WinTeam;

            if (data.RedRecordData != null)
            {
                var member_json = new Dictionary<string, object>();
                Serialize_RecordData(data.RedRecordData, ref member_json);
                json["B"] = member_json;
            }

            if (data.BlueRecordData != null)
            {
                var member_json = new Dictionary<string, object>();
                Serialize_RecordData(data.BlueRecordData, ref member_json);
                json["C"] = member_json;
            }
        }

        public static void Deserialize_StartEndOneWayMessage(ref StartEndOneWayMessage data, Dictionary<string, object> json)
        {
            // Same rule as the other enum keys: A must hold a boxed int.
            if (json.ContainsKey("A") && json["A"] != null) { data.WinTeam = (ePlayTeamType)(int)json["A"]; }

            if (json.ContainsKey("B") && json["B"] != null)
            {
                var member_json = (Dictionary<string, object>)json["B"];
                data.RedRecordData = new RecordData();
                // The red and blue records each get a new RecordData, so a side missing from json
                // keeps its earlier record.
                Deserialize_RecordData(ref data.RedRecordData, member_json);
            }

            if (json.ContainsKey("C") && json["C"] != null)
            {
                var member_json = (Dictionary<string, object>)json["C"];
                data.BlueRecordData = new RecordData();
                Deserialize_RecordData(ref data.BlueRecordData, member_json);
            }
        }

        /// <summary>
        /// ニューロ 終了
        /// </summary>
        /// <param name="data"></param>
        /// <param name="json"></param>
        public static void Serialize_EndEndOneWayMessage(EndEndOneWayMessage data, ref Dictionary<string, object> json)
        {
        }

        /// <summary>
        /// Both EndEnd converters leave their arguments as they are.
        /// </summary>
        public static void Deserialize_EndEndOneWayMessage(ref EndEndOneWayMessage data, Dictionary<string, object> json)
        {
        }

        public static void Serialize_RoomChatOneWayMessage(RoomChatOneWayMessage data, ref Dictionary<string, object> json)
        {
            // Null message text is left out; the reader's string cast needs a string under A.
            if (data.Message != null) { json["A"] = data.Message; }
        }

        public static void Deserialize_RoomChatOneWayMessage(ref RoomChatOneWayMessage data, Dictionary<string, object> json)
        {
            if (json.ContainsKey("A") && json["A"] != null) { data.Message = (string)json["A"]; }
        }

        public static void Serialize_PlayTriggerChoiceOneWayMessage(PlayTriggerChoiceOneWayMessage data, ref Dictionary<string, object> json)
        {
            // Trigger groups use the same pattern as the card lists: null elements are dropped and
            // the rest keep their relative order.
            if (data.TriggerGroups != null)
            {
                var member_array_json = new List<object>();
                foreach (var element in data.TriggerGroups)
                {
                    if (element == null) { continue; }
                    var element_json = new Dictionary<string, object>();
                    Serialize_TriggerGroupData(element, ref element_json);
                    member_array_json.Add(element_json);
                }

                json["A"] = member_array_json;
            }
        }

        public static void Deserialize_PlayTriggerChoiceOneWayMessage(ref PlayTriggerChoiceOneWayMessage data, Dictionary<string, object> json)
        {
            if (json.ContainsKey("A") && json["A"] != null)
            {
                var member_array_json = (List<object>)json["A"];
                // A new list replaces any existing TriggerGroups; null entries in the incoming
                // list are skipped.
                data.TriggerGroups = new List<TriggerGroupData>();
                foreach (var element_json in member_array_json)
                {
                    var element = (Dictionary<string, object>)element_json;
                    if (element == null) { continue; }
                    TriggerGroupData member = new TriggerGroupData();
                    Deserialize_TriggerGroupData(ref member, element);
                    data.TriggerGroups.Add(member);
                }
            }
        }

        public static void Serialize_StartPlayCoinOneWayMessage(StartPlayCoinOneWayMessage data, ref Dictionary<string, object> json)
        {
            // The starting team is the only member carried and is always written as an int.
            json["A"] = (int)data.StartTeam;
        }

        public static void Deserialize_StartPlayCoinOneWayMessage(ref StartPlayCoinOneWayMessage data, Dictionary<string, object> json)
        {
            if (json.ContainsKey("A") && json["A"] != null) { data.StartTeam = (ePlayTeamType)(int)json["A"]; }
        }

        /// <summary>
        /// Like the other End messages with empty bodies, this writes nothing to json.
        /// </summary>
        public static void Serialize_EndPlayCoinOneWayMessage(EndPlayCoinOneWayMessage data, ref Dictionary<string, object> json)
        {

        }

        /// <summary>
        /// Leaves data unchanged.
        /// </summary>
        public static void Deserialize_EndPlayCoinOneWayMessage(ref EndPlayCoinOneWayMessage data, Dictionary<string, object> json)
        {
        }

        /// <summary>
        /// Team is under A and a collection is under B, the same layout as the soul and main start
        /// messages; only the element type of the list differs.
        /// </summary>
        public static void Serialize_StartPlayMulliganOneWayMessage(StartPlayMulliganOneWayMessage data, ref Dictionary<string, object> json)
        {
            json["A"] = (int)data.Team;

            if (data.HandCards != null)
            {
                var member_array_json = new List<object>();
                foreach (var element in data.HandCards)
                {
                    if (element == null) { continue; }
                    var element_json = new Dictionary<string, object>();
                    Serialize_GameCardData(element, ref element_json);
                    member_array_json.Add(element_json);
                }

                json["B"] = member_array_json;
            }
        }

        public static void Deserialize_StartPlayMulliganOneWayMessage(ref StartPlayMulliganOneWayMessage data, Dictionary<string, object> json)
        {
            if (json.ContainsKey("A") && json["A"] != null) { data.Team = (ePlayTeamType)(int)json["A"]; }
            if (json.ContainsKey("B") && json["B"] != null)
            {
                var member_array_json = (List<object>)json["B"];
                // The hand is rebuilt from scratch, so cards held before reading are discarded
                // even when the incoming list is empty.
                data.HandCards = new List<GameCardData>();
                foreach (var element_json in member_array_json)
                {
                    var element = (Dictionary<string, object>)element_json;
                    if (element == null) { continue; }
                    GameCardData member = new GameCardData();
                    Deserialize_GameCardData(ref member, element);
                    data.HandCards.Add(member);
                }
            }
        }

        public static void Serialize_EndPlayMulliganOneWayMessage(EndPlayMulliganOneWayMessage data, ref Dictionary<string, object> json)
        {
            // The two mulligan flags and the two leader power values are written as-is under A
            // through D, with no checks.
            json["A"] = data.IsRedMulligan;
            json["B"] = data.IsBlueMulligan;
            json["C"] = data.RedLeaderPower;
            json["D"] = data.BlueLeaderPower;
        }

        public static void Deserialize_EndPlayMulliganOneWayMessage(ref EndPlayMulliganOneWayMessage data, Dictionary<string, object> json)
        {
            // Convert.ToBoolean accepts a bool and also numbers, where any non-zero value becomes
            // true. The strings "true" and "false" parse case-insensitively, and any other string
            // throws FormatException.
            if (json.ContainsKey("A") && json["A"] != null) { data.IsRedMulligan = Convert.ToBoolean(json["A"]); }
            if (json.ContainsKey("B") && json["B"] != null) { data.IsBlueMulligan = Convert.ToBoolean(json["B"]); }
            // Leader power values go through Convert.ToInt32, so long or double values are
            // accepted and rounded as for the other counters.
            if (json.ContainsKey("C") && json["C"] != null) { data.RedLeaderPower = Convert.ToInt32(json["C"]); }
            if (json.ContainsKey("D") && json["D"] != null) { data.BlueLeaderPower = Convert.ToInt32(json["D"]); }
        }

        public static void Serialize_StartPlaySoulOneWayMessage(StartPlaySoulOneWayMessage data, ref Dictionary<string, object> json)
        {
            json["A"] = (int)data.Team;

            // Events are converted one by one with Serialize_PlayEvent; null events are dropped
            // before the list is stored under B.
            if (data.Events != null)
            {
                var member_array_json = new List<object>();
                foreach (var element in data.Events)
                {
                    if (element == null) { continue; }
                    var element_json = new Dictionary<string, object>();
                    Serialize_PlayEvent(element, ref element_json);
                    member_array_json.Add(element_json);
                }

                json["B"] = member_array_json;
            }
        }

        public static void Deserialize_StartPlaySoulOneWayMessage(ref StartPlaySoulOneWayMessage data, Dictionary<string, object> json)
        {
            if (json.ContainsKey("A") && json["A"] != null) { data.Team = (ePlayTeamType)(int)json["A"]; }
            if (json.ContainsKey("B") && json["B"] != null)
            {
                var member_array_json = (List<object>)json["B"];
                // The events list is replaced, not merged, whenever B is present.
                data.Events = new List<PlayEvent>();
                foreach (var element_json in member_array_json)
                {
                    var element = (Dictionary<string, object>)element_json;
                    if (element == null) { continue; }
                    PlayEvent member = new PlayEvent();
                    Deserialize_PlayEvent(ref member, element);
                    data.Events.Add(member);
                }
            }
        }

        /// <summary>
        /// Writes nothing; the soul phase end has no member in this mapping.
        /// </summary>
        public static void Serialize_EndPlaySoulOneWayMessage(EndPlaySoulOneWayMessage data, ref Dictionary<string, object> json)
        {
        }

        public static void Deserialize_EndPlaySoulOneWayMessage(ref EndPlaySoulOneWayMessage data, Dictionary<string, object> json)
        {
        }

        public static void Serialize_StartPlayMainOneWayMessage(StartPlayMainOneWayMessage data, ref Dictionary<string, object> json)
        {
            json["A"] = (int)data.Team;

            // Trigger groups go under B here, while the attack messages put them under C after
            // their events.
            if (data.TriggerGroups != null)
            {
                var member_array_json = new List<object>();
                foreach (var element in data.TriggerGroups)
                {
                    if (element == null) { continue; }
                    var element_json = new Dictionary<string, object>();
                    Serialize_TriggerGroupData(element, ref element_json);
                    member_array_json.Add(element_json);
                }

                json["B"] = member_array_json;
            }
        }

        public static void Deserialize_StartPlayMainOneWayMessage(ref StartPlayMainOneWayMessage data, Dictionary<string, object> json)
        {
            if (json.ContainsKey("A") && json["A"] != null) { data.Team = (ePlayTeamType)(int)json["A"]; }
            if (json.ContainsKey("B") && json["B"] != null)
            {
                var member_array_json = (List<object>)json["B"];
                // Same replace-and-skip-null handling as the other trigger group readers.
                data.TriggerGroups = new List<TriggerGroupData>();
                foreach (var element_json in member_array_json)
                {
                    var element = (Dictionary<string, object>)element_json;
                    if (element == null) { continue; }
                    TriggerGroupData member = new TriggerGroupData();
                    Deserialize_TriggerGroupData(ref member, element);
                    data.TriggerGroups.Add(member);
                }
            }
        }

        /// <summary>
        /// Writes nothing and leaves json as passed in.
        /// </summary>
        public static void Serialize_EndPlayMainOneWayMessage(EndPlayMainOneWayMessage data, ref Dictionary<string, object> json)
        {
        }

        public static void Deserialize_EndPlayMainOneWayMessage(ref EndPlayMainOneWayMessage data, Dictionary<string, object> json)
        {
        }

        /// <summary>
        /// Attack start carries three members: team under A, events under B and trigger groups
        /// under C. Each list is built separately, so either one may be absent.
        /// </summary>
        public static void Serialize_StartPlayAttackOneWayMessage(StartPlayAttackOneWayMessage data, ref Dictionary<string, object> json)
        {
            json["A"] = (int)data.Team;

            if (data.Events != null)
            {
                var member_array_json = new List<object>();
                foreach (var element in data.Events)
                {
                    if (element == null) { continue; }
                    var element_json = new Dictionary<string, object>();
                    Serialize_PlayEvent(element, ref element_json);
                    member_array_json.Add(element_json);
                }

                json["B"] = member_array_json;
            }

            // A separate list is built for trigger groups; sharing the name member_array_json with
            // the events block is fine because each lives in its own block scope.
            if (data.TriggerGroups != null)
            {
                var member_array_json = new List<object>();
                foreach (var element in data.TriggerGroups)
                {
                    if (element == null) { continue; }
                    var element_json = new Dictionary<string, object>();
                    Serialize_TriggerGroupData(element, ref element_json);
                    member_array_json.Add(element_json);
                }

                json["C"] = member_array_json;
            }
        }

        public static void Deserialize_StartPlayAttackOneWayMessage(ref StartPlayAttackOneWayMessage data, Dictionary<string, object> json)
        {
            if (json.ContainsKey("A") && json["A"] != null) { data.Team = (ePlayTeamType)(int)json["A"]; }
            if (json.ContainsKey("B") && json["B"] != null)
            {
                var member_array_json = (List<object>)json["B"];
                data.Events = new List<PlayEvent>();
                foreach (var element_json in member_array_json)
                {
                    var element = (Dictionary<string, object>)element_json;
                    if (element == null) { continue; }
                    PlayEvent member = new PlayEvent();
                    Deserialize_PlayEvent(ref member, element);
                    data.Events.Add(member);
                }
            }

            // C is read only after B, but the two lists do not depend on each other, so the order
            // only matters if a key is malformed and a cast throws partway through.
            if (json.ContainsKey("C") && json["C"] != null)
            {
                var member_array_json = (List<object>)json["C"];
                data.TriggerGroups = new List<TriggerGroupData>();
                foreach (var element_json in member_array_json)
                {
                    var element = (Dictionary<string, object>)element_json;
                    if (element == null) { continue; }
                    TriggerGroupData member = new TriggerGroupData();
                    Deserialize_TriggerGroupData(ref member, element);
                    data.TriggerGroups.Add(member);
                }
            }
        }

        /// <summary>
        /// End-of-attack uses the same A/B/C layout as the attack start, so both deserializers read
        /// dictionaries of the same shape.
        /// </summary>
        public static void Serialize_EndPlayAttackOneWayMessage(EndPlayAttackOneWayMessage data, ref Dictionary<string, object> json)
        {
            json["A"] = (int)data.Team;

            if (data.Events != null)
            {
                var member_array_json = new List<object>();
                foreach (var element in data.Events)
                {
                    if (element == null) { continue; }
                    var element_json = new Dictionary<string, object>();
                    Serialize_PlayEvent(element, ref element_json);
                    member_array_json.Add(element_json);
                }

                json["B"] = member_array_json;
            }

            if (data.TriggerGroups != null)
            {
                var member_array_json = new List<object>();
                foreach (var element in data.TriggerGroups)
                {
                    if (element == null) { continue; }
                    var element_json = new Dictionary<string, object>();
                    Serialize_TriggerGroupData(element, ref element_json);
                    member_array_json.Add(element_json);
                }

                json["C"] = member_array_json;
            }
        }

        public static void Deserialize_EndPlayAttackOneWayMessage(ref EndPlayAttackOneWayMessage data, Dictionary<string, object> json)
        {
            // The team is unboxed directly as in every other enum reader here, so A must hold a
            // boxed int.
            if (json.ContainsKey("A") && json["A"] != null) { data.Team = (ePlayTeamType)(int)json["A"]; }
            if (json.ContainsKey("B") && json["B"] != null)
            {
                var member_array_json = (List<object>)json["B"];
                data.Events = new List<PlayEvent>();
                foreach (var element_json in member_array_json)
                {
                    var element = (Dictionary<string, object>)element_json;
                    if (element == null) { continue; }
                    PlayEvent member = new PlayEvent();
                    Deserialize_PlayEvent(ref member, element);
                    data.Events.Add(member);
                }
            }

            // A missing C leaves the previous TriggerGroups in place, while a present but empty
            // list clears it.
            if (json.ContainsKey("C") && json["C"] != null)
            {
                var member_array_json = (List<object>)json["C"];
                data.TriggerGroups = new List<TriggerGroupData>();
                foreach (var element_json in member_array_json)
                {
                    var element = (Dictionary<string, object>)element_json;
                    if (element == null) { continue; }
                    TriggerGroupData member = new TriggerGroupData();
                    Deserialize_TriggerGroupData(ref member, element);
                    data.TriggerGroups.Add(member);
                }
            }
        }


    }
}
