/*
 * Converts protocol messages and their nested records to and from string-keyed dictionaries, one
 * Serialize_ and Deserialize_ pair per type, with every field stored under a short letter key.
 * Request and notify types first hand their base fields to the shared converter in the common
 * namespace, then add their own keys to the same dictionary. Nested records become child
 * dictionaries, and lists become List<object>, both built by calling the matching pair for the
 * element type. Readers cast back to those same container shapes. Serializers only add keys, and
 * deserializers assign a field only when its key is present and non-null, so absent keys leave the
 * target's current values in place.
 */
using System;
using System.Collections.Generic;

using SelleRia.Common;

namespace AlphaCommon
{
    //*
    // json 컨버팅 클래스
    //
    public partial class MiniJsonConvert
    {
        //*
        // Protocol Common
        //
        public static void Serialize_ChannelChangeRequest(ChannelChangeRequest data, ref Dictionary<string, object> json)
        {
            // A null message returns before anything is written, leaving json exactly as the
            // caller passed it.
            if (data == null)
            {
                return;
            }
            // Base request fields go in first and this type's keys are added to the same
            // dictionary afterward, so the letters used here share one key space with whatever the
            // base helper writes.
            SelleRia.Common.MiniJsonConvert.Serialize_BaseRequest(data, ref json);
            // ChannelIndex is written unconditionally, zero included, because it is a value field;
            // only reference-typed fields are skipped when null in these serializers.
            json["C"] = data.ChannelIndex;
        }
        public static void Deserialize_ChannelChangeRequest(ref ChannelChangeRequest data, Dictionary<string, object> json)
        {
            // A ref argument must match the parameter type exactly, so the derived reference is
            // copied into a BaseRequest local first. The helper works on the same object through
            // it, but any new object assigned to that local would not be copied back to data.
            BaseRequest baseData = data;
            if (baseData != null)
                SelleRia.Common.MiniJsonConvert.Deserialize_BaseRequest(ref baseData, json);
            // Convert.ToInt32 accepts whatever numeric type the parser boxed, so a long 3 becomes
            // int 3; a value beyond Int32 range throws OverflowException, and a missing or null C
            // leaves ChannelIndex unchanged.
            if (json.ContainsKey("C") && json["C"] != null)
                data.ChannelIndex = Convert.ToInt32(json["C"]);
        }

        public static void Serialize_ChatRequest(ChatRequest data, ref Dictionary<string, object> json)
        {
            if (data == null)
            {
                return;
            }
            SelleRia.Common.MiniJsonConvert.Serialize_BaseRequest(data, ref json);
            // Null strings are omitted rather than written as null. The reader then skips the key,
            // so a null Name comes back as whatever the target already held.
            if (data.Name != null)
                json["N"] = data.Name;
            if (data.Message != null)
                json["M"] = data.Message;
        }
        public static void Deserialize_ChatRequest(ref ChatRequest data, Dictionary<string, object> json)
        {
            BaseRequest baseData = data;
            if (baseData != null)
                SelleRia.Common.MiniJsonConvert.Deserialize_BaseRequest(ref baseData, json);
            // The direct string cast throws InvalidCastException if N holds a non-string value.
            // Because each key is read on its own, a dictionary with only M sets Message and keeps
            // the existing Name.
            if (json.ContainsKey("N") && json["N"] != null)
                data.Name = (string)json["N"];
            if (json.ContainsKey("M") && json["M"] != null)
                data.Message = (string)json["M"];
        }

        public static void Serialize_ChatNotify(ChatNotify data, ref Dictionary<string, object> json)
        {
            if (data == null)
            {
                return;
            }
            // ChatNotify adds no keys of its own, so its dictionary carries only what the base
            // notify helper writes.
            SelleRia.Common.MiniJsonConvert.Serialize_BaseNotify(data, ref json);
        }
        public static void Deserialize_ChatNotify(ref ChatNotify data, Dictionary<string, object> json)
        {
            // Same base-typed local as in the request readers, since a ref argument cannot be
            // implicitly converted from ChatNotify to BaseNotify.
            BaseNotify baseData = data;
            if (baseData != null)
                SelleRia.Common.MiniJsonConvert.Deserialize_BaseNotify(ref baseData, json);
        }

        /// <summary>
        /// This message has no base fields, so its dictionary holds at most N and M. These are the
        /// same keys Serialize_ChatRequest uses for Name and Message, giving both types one layout
        /// for those two fields.
        /// </summary>
        public static void Serialize_ChatOneWayMessage(ChatOneWayMessage data, ref Dictionary<string, object> json)
        {
            if (data.Name != null)
                json["N"] = data.Name;
            if (data.Message != null)
                json["M"] = data.Message;
        }
        public static void Deserialize_ChatOneWayMessage(ref ChatOneWayMessage data, Dictionary<string, object> json)
        {
            // Name and Message are read independently; an empty dictionary leaves both fields as
            // they were.
            if (json.ContainsKey("N") && json["N"] != null)
                data.Name = (string)json["N"];
            if (json.ContainsKey("M") && json["M"] != null)
                data.Message = (string)json["M"];
        }
        public static void Serialize_LoginRequest(LoginRequest data, ref Dictionary<string, object> json)
        {
            if (data == null)
            {
                return;
            }
            // Credentials go under A and B after the base request keys, and a null ID or Password
            // is left out entirely rather than stored as null.
            SelleRia.Common.MiniJsonConvert.Serialize_BaseRequest(data, ref json);
            if (data.ID != null)
                json["A"] = data.ID;
            if (data.Password != null)
                json["B"] = data.Password;
        }
        public static void Deserialize_LoginRequest(ref LoginRequest data, Dictionary<string, object> json)
        {
            BaseRequest baseData = data;
            if (baseData != null)
                SelleRia.Common.MiniJsonConvert.Deserialize_BaseRequest(ref baseData, json);
            // A dictionary carrying only B updates Password and keeps whatever ID the target
            // already had.
            if (json.ContainsKey("A") && json["A"] != null)
                data.ID = (string)json["A"];
            if (json.ContainsKey("B") && json["B"] != null)
                data.Password = (string)json["B"];
        }

        public static void Serialize_CardData(CardData data, ref Dictionary<string, object> json)
        {
            // CodeKey goes out as Int64 and the other numeric fields as Int32, as declared.
            // The deserializer reads them back through Convert, so any boxed numeric type is
            // accepted on the way in.
            json["A"] = data.CodeKey;
            // The remaining Int32 fields are written unconditionally, so a card always produces
            // keys A through H.
            json["B"] = data.CountryCode;
            json["C"] = data.Season;
            json["D"] = data.Episode;
            json["E"] = data.Index;
            json["F"] = data.CardKey;
            json["G"] = data.CardType;
            // RegDate is stored as text in a fixed year-month-day, 24-hour pattern with a space
            // between date and time, and Deserialize_CardData parses it back with
            // Convert.ToDateTime.
            json["H"] = data.RegDate.ToString("yyyy-MM-dd HH:mm:ss");
        }
        public static void Deserialize_CardData(ref CardData data, Dictionary<string, object> json)
        {
            // Each numeric key goes through Convert, so a value the parser stored as long or
            // double is narrowed to the field's type; an out-of-range value throws
            // OverflowException instead of wrapping.
            if (json.ContainsKey("A") && json["A"] != null)
                data.CodeKey = Convert.ToInt64(json["A"]);
            if (json.ContainsKey("B") && json["B"] != null)
                data.CountryCode = Convert.ToInt32(json["B"]);
            if (json.ContainsKey("C") && json["C"] != null)
                data.Season = Convert.ToInt32(json["C"]);
            if (json.ContainsKey("D") && json["D"] != null)
                data.Episode = Convert.ToInt32(json["D"]);
            if (json.ContainsKey("E") && json["E"] != null)
                data.Index = Convert.ToInt32(json["E"]);
            if (json.ContainsKey("F") && json["F"] != null)
                data.CardKey = Convert.ToInt32(json["F"]);
            if (json.ContainsKey("G") && json["G"] != null)
                data.CardType = Convert.ToInt32(json["G"]);
            if (json.ContainsKey("H") && json["H"] != null)
            {
                // ToString covers whatever object the parser stored. Replacing every T with a
                // space turns an ISO-style date-T-time value into the same space-separated form
                // the serializer writes, before parsing.
                string dateText = json["H"].ToString().Replace("T"," ");
                // Convert.ToDateTime parses with the current culture's conventions and throws
                // FormatException on text it cannot read; a missing H leaves RegDate untouched.
                data.RegDate = Convert.ToDateTime(dateText);
            }
        }

        public static void Serialize_DeckData(DeckData data, ref Dictionary<string, object> json)
        {
            // Deck and ClanType are written unconditionally; only DeckName and Cards can be
            // missing from a deck's dictionary.
            json["A"] = data.Deck;
            if (data.DeckName != null)
                json["B"] = data.DeckName;
            json["C"] = data.ClanType;
            if (data.Cards != null)
            {
                // Card keys are boxed one by one into a List<object> because Deserialize_DeckData
                // casts D back to List<object>; a List<Int64> stored directly would fail that cast
                // with InvalidCastException if the dictionary were read without passing through
                // text.
                List<object> listD = new List<object>();
                foreach (Int64 itemD in data.Cards)
                {
                    listD.Add(itemD);
                }
                json["D"] = listD;
            }
        }
        public static void Deserialize_DeckData(ref DeckData data, Dictionary<string, object> json)
        {
            if (json.ContainsKey("A") && json["A"] != null)
                data.Deck = Convert.ToInt32(json["A"]);
            if (json.ContainsKey("B") && json["B"] != null)
                data.DeckName = (string)json["B"];
            if (json.ContainsKey("C") && json["C"] != null)
                data.ClanType = Convert.ToInt32(json["C"]);
            if (json.ContainsKey("D") && json["D"] != null)
            {
                List<object> listD = (List<object>)json["D"];
                // Cards is replaced with a new list, not appended to. An empty D gives an empty
                // list, while a missing D keeps the previous list.
                data.Cards = new List<Int64>();
                foreach (object objD in listD)
                {
                    // Convert.ToInt64 takes each element whatever numeric type it was boxed as,
                    // and a null element converts to 0 rather than throwing.
                    data.Cards.Add(Convert.ToInt64(objD));
                }
            }
        }

        public static void Serialize_LoginNotify(LoginNotify data, ref Dictionary<string, object> json)
        {
            if (data == null)
            {
                return;
            }
            SelleRia.Common.MiniJsonConvert.Serialize_BaseNotify(data, ref json);
            // UID is written unconditionally, zero included, while Nick and Leaders appear only
            // when non-null; Leaders goes out as a plain string.
            json["A"] = data.UID;
            if (data.Nick != null)
                json["B"] = data.Nick;
            if (data.Leaders != null)
                json["C"] = data.Leaders;
            if (data.Cards != null)
            {
                // Null CardData entries are skipped, so D can be shorter than Cards: three cards
                // with one null produce two child dictionaries.
                List<object> listD = new List<object>();
                foreach (CardData itemD in data.Cards)
                {
                    if (itemD != null)
                    {
                        Dictionary<string, object> childJsonD = new Dictionary<string, object>();
                        // Each card is given its own child dictionary filled by
                        // Serialize_CardData, producing the array-of-objects shape that
                        // Deserialize_LoginNotify walks.
                        Serialize_CardData(itemD, ref childJsonD);
                        listD.Add(childJsonD);
                    }
                }
                // D is written even when every entry was null. It is then an empty list, and the
                // reader sets Cards to an empty list rather than leaving it unchanged.
                json["D"] = listD;            
            }
            if (data.Decks != null)
            {
                List<object> listE = new List<object>();
                foreach (DeckData itemE in data.Decks)
                {
                    if (itemE != null)
                    {
                        Dictionary<string, object> childJsonE = new Dictionary<string, object>();
                        // Decks follow the same pattern as cards: null entries dropped, each
                        // remaining deck nested as its own child dictionary under E.
                        Serialize_DeckData(itemE, ref childJsonE);
                        listE.Add(childJsonE);
                    }
                }
                json["E"] = listE;            
            }
            if (data.Record != null)
            {
                Dictionary<string, object> childJsonF = new Dictionary<string, object>();
                // Record is nested as a single child dictionary under F rather than as a list.
                Serialize_RecordData(data.Record, ref childJsonF);
                json["F"] = childJsonF;
            }
        }
        public static void Deserialize_LoginNotify(ref LoginNotify data, Dictionary<string, object> json)
        {
            BaseNotify baseData = data;
            if (baseData != null)
                SelleRia.Common.MiniJsonConvert.Deserialize_BaseNotify(ref baseData, json);
            if (json.ContainsKey("A") && json["A"] != null)
                data.UID = Convert.ToInt64(json["A"]);
            if (json.ContainsKey("B") && json["B"] != null)
                data.Nick = (string)json["B"];
            if (json.ContainsKey("C") && json["C"] != null)
                data.Leaders = (string)json["C"];
            if (json.ContainsKey("D") && json["D"] != null)
            {
                // The cast requires D to be a List<object>, the shape the serializer produces, and
                // Cards is then rebuilt from scratch.
                List<object> listD = (List<object>)json["D"];
                data.Cards = new List<CardData>();
                foreach (object objD in listD)
                {
                    // An explicit cast of a null element yields null rather than throwing, so null
                    // entries are dropped here, matching the serializer's skipping of null cards.
                    Dictionary<string, object> childJsonD = (Dictionary<string, object>)objD;
                    if (childJsonD != null)
                    {
                        // Each card starts as a new CardData, so keys missing from one child
                        // dictionary never carry values over from another card.
                        CardData itemD = new CardData();
                        Deserialize_CardData(ref itemD, childJsonD);
                        data.Cards.Add(itemD);
                    }
                }
            }
            if (json.ContainsKey("E") && json["E"] != null)
            {
                List<object> listE = (List<object>)json["E"];
                data.Decks = new List<DeckData>();
                foreach (object objE in listE)
                {
                    Dictionary<string, object> childJsonE = (Dictionary<string, object>)objE;
                    if (childJsonE != null)
                    {
                        DeckData itemE = new DeckData();
                        Deserialize_DeckData(ref itemE, childJsonE);
                        data.Decks.Add(itemE);
                    }
                }
            }
            if (json.ContainsKey("F") && json["F"] != null)
            {
                Dictionary<string, object> childJsonF = (Dictionary<string, object>)json["F"];
                // The record is allocated before the call because, like every reader in this
                // class, Deserialize_ assigns fields on the object it is given; when F is absent
                // Record keeps its previous value.
                data.Record = new RecordData();
                Deserialize_RecordData(ref data.Record, childJsonF);
            }
        }
        public static void Serialize_ChatChannelData(ChatChannelData data, ref Dictionary<string, object> json)
        {
            // Number is written unconditionally and Name only when non-null, so a channel's
            // dictionary has one or two keys.
            json["A"] = data.Number;
            if (data.Name != null)
                json["B"] = data.Name;
        }
        public static void Deserialize_ChatChannelData(ref ChatChannelData data, Dictionary<string, object> json)
        {
            if (json.ContainsKey("A") && json["A"] != null)
                data.Number = Convert.ToInt32(json["A"]);
            if (json.ContainsKey("B") && json["B"] != null)
                data.Name = (string)json["B"];
        }
        public static void Serialize_LoginExRequest(LoginExRequest data, ref Dictionary<string, object> json)
        {
            if (data == null)
            {
                return;
            }
            SelleRia.Common.MiniJsonConvert.Serialize_BaseRequest(data, ref json);
        }
        public static void Deserialize_LoginExRequest(ref LoginExRequest data, Dictionary<string, object> json)
        {
            BaseRequest baseData = data;
            if (baseData != null)
                SelleRia.Common.MiniJsonConvert.Deserialize_BaseRequest(ref baseData, json);
        }
        /// <summary>
        /// The layout under keys A through F is the same as Serialize_LoginNotify's; G and H are
        /// added after it, so code reading only A through F handles both message types alike.
        /// </summary>
        public static void Serialize_LoginExNotify(LoginExNotify data, ref Dictionary<string, object> json)
        {
            if (data == null)
            {
                return;
            }
            SelleRia.Common.MiniJsonConvert.Serialize_BaseNotify(data, ref json);
            json["A"] = data.UID;
            if (data.Nick != null)
                json["B"] = data.Nick;
            if (data.Leaders != null)
                json["C"] = data.Leaders;
            if (data.Cards != null)
            {
                List<object> listD = new List<object>();
                foreach (CardData itemD in data.Cards)
                {
                    if (itemD != null)
                    {
                        Dictionary<string, object> childJsonD = new Dictionary<string, object>();
                        Serialize_CardData(itemD, ref childJsonD);
                        listD.Add(childJsonD);
                    }
                }
                json["D"] = listD;            
            }
            if (data.Decks != null)
            {
                List<object> listE = new List<object>();
                foreach (DeckData itemE in data.Decks)
                {
                    if (itemE != null)
                    {
                        Dictionary<string, object> childJsonE = new Dictionary<string, object>();
                        Serialize_DeckData(itemE, ref childJsonE);
                        listE.Add(childJsonE);
                    }
                }
                json["E"] = listE;            
            }
            if (data.Record != null)
            {
                Dictionary<string, object> childJsonF = new Dictionary<string, object>();
                Serialize_RecordData(data.Record, ref childJsonF);
                json["F"] = childJsonF;
            }
            // IsUserCreate goes out as a boxed bool, written unconditionally, so false is sent as
            // well as true.
            json["G"] = data.IsUserCreate;
            if (data.Channel != null)
            {
                // The channel nests under H here, while RoomLeaveNotify puts the same
                // ChatChannelData layout under F.
                Dictionary<string, object> childJsonH = new Dictionary<string, object>();
                Serialize_ChatChannelData(data.Channel, ref childJsonH);
                json["H"] = childJsonH;
            }
        }
        public static void Deserialize_LoginExNotify(ref LoginExNotify data, Dictionary<string, object> json)
        {
            BaseNotify baseData = data;
            if (baseData != null)
                SelleRia.Common.MiniJsonConvert.Deserialize_BaseNotify(ref baseData, json);
            if (json.ContainsKey("A") && json["A"] != null)
                data.UID = Convert.ToInt64(json["A"]);
            if (json.ContainsKey("B") && json["B"] != null)
                data.Nick = (string)json["B"];
            if (json.ContainsKey("C") && json["C"] != null)
                data.Leaders = (string)json["C"];
            if (json.ContainsKey("D") && json["D"] != null)
            {
                // As in Deserialize_LoginNotify, Cards and Decks are rebuilt from their lists, and
                // null elements are dropped by the explicit cast to null.
                List<object> listD = (List<object>)json["D"];
                data.Cards = new List<CardData>();
                foreach (object objD in listD)
                {
                    Dictionary<string, object> childJsonD = (Dictionary<string, object>)objD;
                    if (childJsonD != null)
                    {
                        CardData itemD = new CardData();
                        Deserialize_CardData(ref itemD, childJsonD);
                        data.Cards.Add(itemD);
                    }
                }
            }
            if (json.ContainsKey("E") && json["E"] != null)
            {
                List<object> listE = (List<object>)json["E"];
                data.Decks = new List<DeckData>();
                foreach (object objE in listE)
                {
                    Dictionary<string, object> childJsonE = (Dictionary<string, object>)objE;
                    if (childJsonE != null)
                    {
                        DeckData itemE = new DeckData();
                        Deserialize_DeckData(ref itemE, childJsonE);
                        data.Decks.Add(itemE);
                    }
                }
            }
            if (json.ContainsKey("F") && json["F"] != null)
            {
                Dictionary<string, object> childJsonF = (Dictionary<string, object>)json["F"];
                data.Record = new RecordData();
                Deserialize_RecordData(ref data.Record, childJsonF);
            }
            // Convert.ToBoolean accepts a real bool, and also maps a boxed number to false for
            // zero and true otherwise, so 1 reads as true.
            if (json.ContainsKey("G") && json["G"] != null)
                data.IsUserCreate = Convert.ToBoolean(json["G"]);
            if (json.ContainsKey("H") && json["H"] != null)
            {
                Dictionary<string, object> childJsonH = (Dictionary<string, object>)json["H"];
                // A new ChatChannelData is assigned before the field is passed by ref, so the
                // reader has an object to fill.
                data.Channel = new ChatChannelData();
                Deserialize_ChatChannelData(ref data.Channel, childJsonH);
            }
        }
        /// <summary>
        /// Every field here is a reference type and optional, so a detail object with all fields
        /// null produces an empty dictionary. The reader turns that back into a PlatformDetailData
        /// with nothing set.
        /// </summary>
        public static void Serialize_PlatformDetailData(PlatformDetailData data, ref Dictionary<string, object> json)
        {
            if (data.CountryCode != null)
                json["C"] = data.CountryCode;
            if (data.DeviceID != null)
                json["D"] = data.DeviceID;
            if (data.LoginID != null)
                json["I"] = data.LoginID;
            // LoginType here is text, unlike PlatformLoginRequest's LoginType, which is an enum
            // written as its int value.
            if (data.LoginType != null)
                json["L"] = data.LoginType;
            if (data.Nick != null)
                json["N"] = data.Nick;
            if (data.Store != null)
                json["S"] = data.Store;
            if (data.OSType != null)
                json["T"] = data.OSType;
            if (data.Version != null)
                json["V"] = data.Version;
        }
        public static void Deserialize_PlatformDetailData(ref PlatformDetailData data, Dictionary<string, object> json)
        {
            // Each value is read with a direct string cast, so a non-string entry throws
            // InvalidCastException rather than being converted.
            if (json.ContainsKey("C") && json["C"] != null)
                data.CountryCode = (string)json["C"];
            if (json.ContainsKey("D") && json["D"] != null)
                data.DeviceID = (string)json["D"];
            if (json.ContainsKey("I") && json["I"] != null)
                data.LoginID = (string)json["I"];
            if (json.ContainsKey("L") && json["L"] != null)
                data.LoginType = (string)json["L"];
            if (json.ContainsKey("N") && json["N"] != null)
                data.Nick = (string)json["N"];
            if (json.ContainsKey("S") && json["S"] != null)
                data.Store = (string)json["S"];
            if (json.ContainsKey("T") && json["T"] != null)
                data.OSType = (string)json["T"];
            if (json.ContainsKey("V") && json["V"] != null)
                data.Version = (string)json["V"];
        }

        public static void Serialize_PlatformLoginRequest(PlatformLoginRequest data, ref Dictionary<string, object> json)
        {
            if (data == null)
            {
                return;
            }
            SelleRia.Common.MiniJsonConvert.Serialize_BaseRequest(data, ref json);
            // The enum goes out as its underlying int, so a member whose value is 2 is stored as
            // 2.
            json["A"] = (int)(data.LoginType);
            if (data.LoginID != null)
                json["B"] = data.LoginID;
            if (data.DeviceID != null)
                json["C"] = data.DeviceID;
            // DetailData nests under D only when present; a request without it yields a dictionary
            // lacking D, and the reader then leaves DetailData unchanged.
            if (data.DetailData != null)
            {
                Dictionary<string, object> childJsonD = new Dictionary<string, object>();
                Serialize_PlatformDetailData(data.DetailData, ref childJsonD);
                json["D"] = childJsonD;
            }
        }
        public static void Deserialize_PlatformLoginRequest(ref PlatformLoginRequest data, Dictionary<string, object> json)
        {
            BaseRequest baseData = data;
            if (baseData != null)
                SelleRia.Common.MiniJsonConvert.Deserialize_BaseRequest(ref baseData, json);
            if (json.ContainsKey("A") && json["A"] != null)
                data.LoginType = (ePlatFormType)(int)json["A"];
            if (json.ContainsKey("B") && json["B"] != null)
                data.LoginID = (string)json["B"];
            if (json.ContainsKey("C") && json["C"] != null)
                data.DeviceID = (string)json["C"];
            if (json.ContainsKey("D") && json["D"] != null)
            {
                Dictionary<string, object> childJsonD = (Dictionary<string, object>)json["D"];
                // A fresh PlatformDetailData is allocated before the field is passed by ref,
                // because the detail reader only assigns fields on the object it receives.
                data.DetailData = new PlatformDetailData();
                Deserialize_PlatformDetailData(ref data.DetailData, childJsonD);
            }
        }

        public static void Serialize_PlatformLoginNotify(PlatformLoginNotify data, ref Dictionary<string, object> json)
        {
            if (data == null)
            {
                return;
            }
            SelleRia.Common.MiniJsonConvert.Serialize_BaseNotify(data, ref json);
            // UID and IsUserCreate are written unconditionally, while LoginID is included only
            // when non-null.
            json["A"] = data.UID;
            json["B"] = data.IsUserCreate;
            if (data.LoginID != null)
                json["C"] = data.LoginID;
        }
        public static void Deserialize_PlatformLoginNotify(ref PlatformLoginNotify data, Dictionary<string, object> json)
        {
            BaseNotify baseData = data;
            if (baseData != null)
                SelleRia.Common.MiniJsonConvert.Deserialize_BaseNotify(ref baseData, json);
            if (json.ContainsKey("A") && json["A"] != null)
                data.UID = Convert.ToInt64(json["A"]);
            // Convert.ToBoolean here behaves as in Deserialize_LoginExNotify, so a numeric flag is
            // accepted as well as a bool.
            if (json.ContainsKey("B") && json["B"] != null)
                data.IsUserCreate = Convert.ToBoolean(json["B"]);
            if (json.ContainsKey("C") && json["C"] != null)
                data.LoginID = (string)json["C"];
        }
        public static void Serialize_GamePlayData(GamePlayData data, ref Dictionary<string, object> json)
        {
            // Nick is the only optional field; the counters, the leader key, the team and
            // RemainSecond are all written even when zero.
            if (data.Nick != null)
                json["A"] = data.Nick;
            json["B"] = data.Power;
            json["C"] = data.Soul;
            json["D"] = data.Deck;
            json["E"] = data.Grave;
            json["F"] = data.LeaderKey;
            // Team is written as its int value, the same way Serialize_RoomPlayData stores its
            // team under B.
            json["G"] = (int)(data.Team);
            json["H"] = data.RemainSecond;
        }
        public static void Deserialize_GamePlayData(ref GamePlayData data, Dictionary<string, object> json)
        {
            if (json.ContainsKey("A") && json["A"] != null)
                data.Nick = (string)json["A"];
            // Each counter is narrowed with Convert.ToInt32, so a long 40 from the parser becomes
            // 40; values beyond Int32 range throw OverflowException.
            if (json.ContainsKey("B") && json["B"] != null)
                data.Power = Convert.ToInt32(json["B"]);
            if (json.ContainsKey("C") && json["C"] != null)
                data.Soul = Convert.ToInt32(json["C"]);
            if (json.ContainsKey("D") && json["D"] != null)
                data.Deck = Convert.ToInt32(json["D"]);
            if (json.ContainsKey("E") && json["E"] != null)
                data.Grave = Convert.ToInt32(json["E"]);
            if (json.ContainsKey("F") && json["F"] != null)
                data.LeaderKey = Convert.ToInt32(json["F"]);
            if (json.ContainsKey("G") && json["G"] != null)
                data.Team = (ePlayTeamType)(int)json["G"];
            if (json.ContainsKey("H") && json["H"] != null)
                data.RemainSecond = Convert.ToInt32(json["H"]);
        }
        public static void Serialize_RoomPlayData(RoomPlayData data, ref Dictionary<string, object> json)
        {
            if (data.Nick != null)
                json["A"] = data.Nick;
            // The team enum goes out as an int, and UID as Int64 under C; only Nick is optional.
            json["B"] = (int)(data.Team);
            json["C"] = data.UID;
        }
        public static void Deserialize_RoomPlayData(ref RoomPlayData data, Dictionary<string, object> json)
        {
            if (json.ContainsKey("A") && json["A"] != null)
                data.Nick = (string)json["A"];
            if (json.ContainsKey("B") && json["B"] != null)
                data.Team = (ePlayTeamType)(int)json["B"];
            // UID is widened or narrowed to Int64 by Convert, so an int or long entry both read
            // correctly.
            if (json.ContainsKey("C") && json["C"] != null)
                data.UID = Convert.ToInt64(json["C"]);
        }
        public static void Serialize_RoomQuickRequest(RoomQuickRequest data, ref Dictionary<string, object> json)
        {
            if (data == null)
            {
                return;
            }
            SelleRia.Common.MiniJsonConvert.Serialize_BaseRequest(data, ref json);
            // Keys are inserted B then A. Insertion order does not matter for dictionary lookups,
            // and the reader uses the same key for each field.
            json["B"] = data.LeaderCodeKey;
            json["A"] = data.DeckSlot;
        }
        public static void Deserialize_RoomQuickRequest(ref RoomQuickRequest data, Dictionary<string, object> json)
        {
            BaseRequest baseData = data;
            if (baseData != null)
                SelleRia.Common.MiniJsonConvert.Deserialize_BaseRequest(ref baseData, json);
            if (json.ContainsKey("B") && json["B"] != null)
                data.LeaderCodeKey = Convert.ToInt64(json["B"]);
            if (json.ContainsKey("A") && json["A"] != null)
                data.DeckSlot = Convert.ToInt32(json["A"]);
        }
        public static void Serialize_RoomData(RoomData data, ref Dictionary<string, object> json)
        {
            // Number is written unconditionally. The two RoomPlayData children are optional:
            // RedPlay goes under C and BluePlay under D.
            json["A"] = data.Number;
            if (data.MasterNick != null)
                json["B"] = data.MasterNick;
            if (data.RedPlay != null)
            {
                Dictionary<string, object> childJsonC = new Dictionary<string, object>();
                Serialize_RoomPlayData(data.RedPlay, ref childJsonC);
                json["C"] = childJsonC;
            }
            if (data.BluePlay != null)
            {
                Dictionary<string, object> childJsonD = new Dictionary<string, object>();
                Serialize_RoomPlayData(data.BluePlay, ref childJsonD);
                json["D"] = childJsonD;
            }
        }
        public static void Deserialize_RoomData(ref RoomData data, Dictionary<string, object> json)
        {
            if (json.ContainsKey("A") && json["A"] != null)
                data.Number = Convert.ToInt32(json["A"]);
            if (json.ContainsKey("B") && json["B"] != null)
                data.MasterNick = (string)json["B"];
            if (json.ContainsKey("C") && json["C"] != null)
            {
                Dictionary<string, object> childJsonC = (Dictionary<string, object>)json["C"];
                // Each side gets its own new RoomPlayData, so red and blue never share an
                // instance, and a missing side keeps its previous value.
                data.RedPlay = new RoomPlayData();
                Deserialize_RoomPlayData(ref data.RedPlay, childJsonC);
            }
            if (json.ContainsKey("D") && json["D"] != null)
            {
                Dictionary<string, object> childJsonD = (Dictionary<string, object>)json["D"];
                data.BluePlay = new RoomPlayData();
                Deserialize_RoomPlayData(ref data.BluePlay, childJsonD);
            }
        }

        public static void Serialize_RoomQuickNotify(RoomQuickNotify data, ref Dictionary<string, object> json)
        {
            if (data == null)
            {
                return;
            }
            SelleRia.Common.MiniJsonConvert.Serialize_BaseNotify(data, ref json);
            // The room nests under A only when present; a notify without a room carries just the
            // base notify keys.
            if (data.Room != null)
            {
                Dictionary<string, object> childJsonA = new Dictionary<string, object>();
                Serialize_RoomData(data.Room, ref childJsonA);
                json["A"] = childJsonA;
            }
        }
        public static void Deserialize_RoomQuickNotify(ref RoomQuickNotify data, Dictionary<string, object> json)
        {
            BaseNotify baseData = data;
            if (baseData != null)
                SelleRia.Common.MiniJsonConvert.Deserialize_BaseNotify(ref baseData, json);
            if (json.ContainsKey("A") && json["A"] != null)
            {
                Dictionary<string, object> childJsonA = (Dictionary<string, object>)json["A"];
                // A new RoomData is allocated before passing the field by ref, so
                // Deserialize_RoomData can assign fields on it.
                data.Room = new RoomData();
                Deserialize_RoomData(ref data.Room, childJsonA);
            }
        }

        public static void Serialize_RoomLeaveRequest(RoomLeaveRequest data, ref Dictionary<string, object> json)
        {
            if (data == null)
            {
                return;
            }
            // Leaving a room needs no fields beyond the base request, so only the shared helper
            // writes anything.
            SelleRia.Common.MiniJsonConvert.Serialize_BaseRequest(data, ref json);
        }
        public static void Deserialize_RoomLeaveRequest(ref RoomLeaveRequest data, Dictionary<string, object> json)
        {
            BaseRequest baseData = data;
            if (baseData != null)
                SelleRia.Common.MiniJsonConvert.Deserialize_BaseRequest(ref baseData, json);
        }

        public static void Serialize_RoomLeaveNotify(RoomLeaveNotify data, ref Dictionary<string, object> json)
        {
            if (data == null)
            {
                return;
            }
            SelleRia.Common.MiniJsonConvert.Serialize_BaseNotify(data, ref json);
            // The channel nests under F in this message, not A, matching the F-based read in
            // Deserialize_RoomLeaveNotify.
            if (data.Channel != null)
            {
                Dictionary<string, object> childJsonF = new Dictionary<string, object>();
                Serialize_ChatChannelData(data.Channel, ref childJsonF);
                json["F"] = childJsonF;
            }
        }
        public static void Deserialize_RoomLeaveNotify(ref RoomLeaveNotify data, Dictionary<string, object> json)
        {
            BaseNotify baseData = data;
            if (baseData != null)
                SelleRia.Common.MiniJsonConvert.Deserialize_BaseNotify(ref baseData, json);
            if (json.ContainsKey("F") && json["F"] != null)
            {
                Dictionary<string, object> childJsonF = (Dictionary<string, object>)json["F"];
                // The channel is allocated before filling, as with the other nested readers here.
                data.Channel = new ChatChannelData();
                Deserialize_ChatChannelData(ref data.Channel, childJsonF);
            }
        }

        public static void Serialize_RoomChatRequest(RoomChatRequest data, ref Dictionary<string, object> json)
        {
            if (data == null)
            {
                return;
            }
            SelleRia.Common.MiniJsonConvert.Serialize_BaseRequest(data, ref json);
            // Room chat stores its text under A, whereas ChatRequest uses M, so the two chat
            // requests do not share a message key.
            if (data.Message != null)
                json["A"] = data.Message;
        }
        public static void Deserialize_RoomChatRequest(ref RoomChatRequest data, Dictionary<string, object> json)
        {
            BaseRequest baseData = data;
            if (baseData != null)
                SelleRia.Common.MiniJsonConvert.Deserialize_BaseRequest(ref baseData, json);
            // A missing or null A leaves Message unchanged, and a non-string value throws on the
            // direct cast.
            if (json.ContainsKey("A") && json["A"] != null)
                data.Message = (string)json["A"];
        }

        public static void Serialize_RoomChatNotify(RoomChatNotify data, ref Dictionary<string, object> json)
        {
            if (data == null)
            {
                return;
            }
            // RoomChatNotify adds no keys of its own, so its dictionary holds only the base notify
            // fields.
            SelleRia.Common.MiniJsonConvert.Serialize_BaseNotify(data, ref json);
        }
        public static void Deserialize_RoomChatNotify(ref RoomChatNotify data, Dictionary<string, object> json)
        {
            // The base-typed local is needed because ref arguments cannot be implicitly converted;
            // only changes made on the shared object reach data.
            BaseNotify baseData = data;
            if (baseData != null)
                SelleRia.Common.MiniJsonConvert.Deserialize_BaseNotify(ref baseData, json);
        }
    }
}
