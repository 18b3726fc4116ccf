/*
 * Converts the play-phase request and notify message objects to and from the nested
 * Dictionary<string, object> form used for JSON, with one Serialize_/Deserialize_ pair per type.
 * Each Serialize_ first writes the base-class fields into the caller's dictionary through
 * SelleRia.Common.MiniJsonConvert. It then adds its own fields under single-letter keys, turning
 * nested objects into sub-dictionaries and lists into List<object> of sub-dictionaries through the
 * matching Serialize_ helper. Each Deserialize_ walks the same keys in the same way to fill an
 * object the caller has already created. The letters are positional per type, so a key in one
 * Serialize_ must stay in step with the same key in its Deserialize_ partner.
 */
using System;
using System.Collections.Generic;
using SelleRia.Common;
using SelleRia.Client;
using UnityEngine;
using UnityEngine.SceneManagement;
using WebSocket4Net;

namespace AlphaCommon {
    public partial class MiniJsonConvert {
    /// <summary>
    /// Writes a trigger-choice request into json. json must already exist: it is filled in place
    /// and never reassigned, so the caller's dictionary ends up holding the base fields and key A
    /// together.
    /// </summary>
    public static void Serialize_PlayMainTriggerChoiceRequest(PlayMainTriggerChoiceRequest data, ref Dictionary<string, object> json) {
		// A null message leaves json untouched rather than throwing, so the caller gets back
		// whatever the dictionary held before.
		if (data == null) return;
	
		// Upcasting to BaseRequest lets the shared base serializer write the inherited fields;
		// since data was just checked for null, the guard below always passes here.
		BaseRequest base_basereq = data;
		if (base_basereq != null) {
			// Base fields go in first, into the same dictionary, so any own-field key set
			// afterwards replaces an equal key the base step wrote.
			SelleRia.Common.MiniJsonConvert.Serialize_BaseRequest(base_basereq, ref json);
		}
		// A null TargetCard is left out entirely instead of being written as null; on the reading
		// side a missing A leaves TargetCard unchanged.
		if (data.TargetCard != null) {
			Dictionary<string, object> _subjson_PlayCardData_0 = new Dictionary<string, object>();
			Serialize_PlayCardData(data.TargetCard, ref _subjson_PlayCardData_0);
			// Nested card data is stored as its own dictionary under A, not flattened into the
			// message's keys.
			json["A"] = _subjson_PlayCardData_0;
		}
	}

	/// <summary>
	/// Reads key A back into an existing request. data is not null-checked: with null the base step
	/// is skipped, but a present A would throw NullReferenceException on the field assignment.
	/// </summary>
	public static void Deserialize_PlayMainTriggerChoiceRequest(ref PlayMainTriggerChoiceRequest data, Dictionary<string, object> json) {
		BaseRequest base_basereq = data;
		if (base_basereq != null) {
			// The ref reaches only the local base_basereq, so data still refers to the same object
			// afterwards; base values come through only as fields set on that object.
			SelleRia.Common.MiniJsonConvert.Deserialize_BaseRequest(ref base_basereq, json);
		}
		// A missing key and an explicit null are both treated as absent, leaving the field as it
		// was on entry.
		if (json.ContainsKey("A") && json["A"] != null) {
			// A value that is not a Dictionary<string, object> throws InvalidCastException here;
			// nothing is converted leniently.
			Dictionary<string, object> _subjson_PlayCardData_0 = (Dictionary<string, object>)(json["A"]);
			// A fresh PlayCardData is created each time, so any card already in TargetCard is
			// replaced, not merged.
			data.TargetCard = new PlayCardData();
			Deserialize_PlayCardData(ref data.TargetCard, _subjson_PlayCardData_0);
		}
	}


    /// <summary>
    /// Writes a trigger-choice notify: base notify fields first, then the trigger group list under
    /// A.
    /// </summary>
    public static void Serialize_PlayMainTriggerChoiceNotify(PlayMainTriggerChoiceNotify data, ref Dictionary<string, object> json) {
		if (data == null) return;
	
		BaseNotify base_basenotify = data;
		if (base_basenotify != null) {
			SelleRia.Common.MiniJsonConvert.Serialize_BaseNotify(base_basenotify, ref json);
		}
		// An empty list still writes an empty array under A, which reads back as an empty list;
		// only a null list omits the key.
		if (data.TriggerGroups != null) {
			List<object> _data_TriggerGroups_0 = new List<object>();
			foreach (TriggerGroupData _it_TriggerGroupData_0 in data.TriggerGroups) {
				// Null entries are dropped, so positions shift: groups [g0, null, g2] go out as
				// two dictionaries and come back as a two-item list.
				if (_it_TriggerGroupData_0 == null) continue;
				Dictionary<string, object> _subjson_TriggerGroupData_0 = new Dictionary<string, object>();
				Serialize_TriggerGroupData(_it_TriggerGroupData_0, ref _subjson_TriggerGroupData_0);
				_data_TriggerGroups_0.Add(_subjson_TriggerGroupData_0);
			}
			json["A"] = _data_TriggerGroups_0;
		}
	}

	/// <summary>
	/// Reads A back as a new list of trigger groups, replacing any list data already held.
	/// </summary>
	public static void Deserialize_PlayMainTriggerChoiceNotify(ref PlayMainTriggerChoiceNotify data, Dictionary<string, object> json) {
		BaseNotify base_basenotify = data;
		if (base_basenotify != null) {
			SelleRia.Common.MiniJsonConvert.Deserialize_BaseNotify(ref base_basenotify, json);
		}
		if (json.ContainsKey("A") && json["A"] != null) {
			// A value under A that is not a List<object> throws InvalidCastException.
			List<object> _list_TriggerGroups_0 = (List<object>)(json["A"]);
			data.TriggerGroups = new List<TriggerGroupData>();
			foreach (object _it_TriggerGroupData_0 in _list_TriggerGroups_0) {
				// A null array element casts to null and is skipped below; an element of any other
				// non-dictionary type throws InvalidCastException.
				Dictionary<string, object> _subjson_TriggerGroupData_0 = (Dictionary<string, object>)(_it_TriggerGroupData_0);
				if (_subjson_TriggerGroupData_0 != null) {
					TriggerGroupData _new_item = new TriggerGroupData();
					Deserialize_TriggerGroupData(ref _new_item, _subjson_TriggerGroupData_0);
					data.TriggerGroups.Add(_new_item);
				}
			}
		}
	}


    /// <summary>
    /// Writes a focus request: base fields, CardNumber under A and the optional Target under B.
    /// </summary>
    public static void Serialize_PlayMainFocusRequest(PlayMainFocusRequest data, ref Dictionary<string, object> json) {
		if (data == null) return;
	
		BaseRequest base_basereq = data;
		if (base_basereq != null) {
			SelleRia.Common.MiniJsonConvert.Serialize_BaseRequest(base_basereq, ref json);
		}
		// CardNumber is written with no null check, so a default value such as 0 still appears
		// under A, unlike the reference fields that are skipped when null.
		json["A"] = data.CardNumber;
		if (data.Target != null) {
			Dictionary<string, object> _subjson_PlayCardData_1 = new Dictionary<string, object>();
			Serialize_PlayCardData(data.Target, ref _subjson_PlayCardData_1);
			json["B"] = _subjson_PlayCardData_1;
		}
	}

	/// <summary>
	/// Reads the focus request; A and B are handled independently, so a message may carry either,
	/// both or neither.
	/// </summary>
	public static void Deserialize_PlayMainFocusRequest(ref PlayMainFocusRequest data, Dictionary<string, object> json) {
		BaseRequest base_basereq = data;
		if (base_basereq != null) {
			SelleRia.Common.MiniJsonConvert.Deserialize_BaseRequest(ref base_basereq, json);
		}
		if (json.ContainsKey("A") && json["A"] != null) {
			// Convert.ToInt32 accepts whichever numeric type the parser produced: a long 7 gives
			// 7, a double 2.5 rounds to 2 (ties go to even), and a value beyond the int range
			// throws OverflowException.
			data.CardNumber = Convert.ToInt32(json["A"]);
		}
		if (json.ContainsKey("B") && json["B"] != null) {
			Dictionary<string, object> _subjson_PlayCardData_1 = (Dictionary<string, object>)(json["B"]);
			data.Target = new PlayCardData();
			Deserialize_PlayCardData(ref data.Target, _subjson_PlayCardData_1);
		}
	}


    /// <summary>
    /// Writes one card effect record, which is nested inside notify messages and has no base-class
    /// fields. There is no null guard on data, so a null throws NullReferenceException; the list
    /// loops that call it skip null entries first.
    /// </summary>
    public static void Serialize_PlayCardEffect(PlayCardEffect data, ref Dictionary<string, object> json) {
		if (data.Target != null) {
			Dictionary<string, object> _subjson_PlayCardData_2 = new Dictionary<string, object>();
			Serialize_PlayCardData(data.Target, ref _subjson_PlayCardData_2);
			json["A"] = _subjson_PlayCardData_2;
		}
		// IsShield is written unconditionally under B, so false is sent explicitly rather than
		// omitted.
		json["B"] = data.IsShield;
		// Effects under C and Events under D are each serialized element by element with their own
		// helpers; each null element is skipped, so a list of length n may arrive shorter.
		if (data.Effects != null) {
			List<object> _data_Effects_0 = new List<object>();
			foreach (EffectData _it_EffectData_0 in data.Effects) {
				if (_it_EffectData_0 == null) continue;
				Dictionary<string, object> _subjson_EffectData_0 = new Dictionary<string, object>();
				Serialize_EffectData(_it_EffectData_0, ref _subjson_EffectData_0);
				_data_Effects_0.Add(_subjson_EffectData_0);
			}
			json["C"] = _data_Effects_0;
		}
		if (data.Events != null) {
			List<object> _data_Events_0 = new List<object>();
			foreach (PlayEvent _it_PlayEvent_0 in data.Events) {
				if (_it_PlayEvent_0 == null) continue;
				Dictionary<string, object> _subjson_PlayEvent_0 = new Dictionary<string, object>();
				Serialize_PlayEvent(_it_PlayEvent_0, ref _subjson_PlayEvent_0);
				_data_Events_0.Add(_subjson_PlayEvent_0);
			}
			json["D"] = _data_Events_0;
		}
	}

	/// <summary>
	/// Reads a card effect that the caller created; the notify readers use it for each element of
	/// their effect lists.
	/// </summary>
	public static void Deserialize_PlayCardEffect(ref PlayCardEffect data, Dictionary<string, object> json) {
		if (json.ContainsKey("A") && json["A"] != null) {
			Dictionary<string, object> _subjson_PlayCardData_2 = (Dictionary<string, object>)(json["A"]);
			data.Target = new PlayCardData();
			Deserialize_PlayCardData(ref data.Target, _subjson_PlayCardData_2);
		}
		if (json.ContainsKey("B") && json["B"] != null) {
			// Convert.ToBoolean keeps a bool as is, turns a non-zero number into true and parses
			// the strings True/False case-insensitively; any other string throws FormatException.
			data.IsShield = Convert.ToBoolean(json["B"]);
		}
		if (json.ContainsKey("C") && json["C"] != null) {
			List<object> _list_Effects_0 = (List<object>)(json["C"]);
			// Effects is replaced with a new list, and Events below likewise, so repeated reads
			// into the same object do not accumulate entries.
			data.Effects = new List<EffectData>();
			foreach (object _it_EffectData_0 in _list_Effects_0) {
				Dictionary<string, object> _subjson_EffectData_0 = (Dictionary<string, object>)(_it_EffectData_0);
				if (_subjson_EffectData_0 != null) {
					EffectData _new_item = new EffectData();
					Deserialize_EffectData(ref _new_item, _subjson_EffectData_0);
					data.Effects.Add(_new_item);
				}
			}
		}
		if (json.ContainsKey("D") && json["D"] != null) {
			List<object> _list_Events_0 = (List<object>)(json["D"]);
			data.Events = new List<PlayEvent>();
			foreach (object _it_PlayEvent_0 in _list_Events_0) {
				Dictionary<string, object> _subjson_PlayEvent_0 = (Dictionary<string, object>)(_it_PlayEvent_0);
				if (_subjson_PlayEvent_0 != null) {
					PlayEvent _new_item = new PlayEvent();
					Deserialize_PlayEvent(ref _new_item, _subjson_PlayEvent_0);
					data.Events.Add(_new_item);
				}
			}
		}
	}


    /// <summary>
    /// Writes a focus notify: base fields, then Choice under A, card effects under B and trigger
    /// groups under C.
    /// </summary>
    public static void Serialize_PlayMainFocusNotify(PlayMainFocusNotify data, ref Dictionary<string, object> json) {
		if (data == null) return;
	
		BaseNotify base_basenotify = data;
		if (base_basenotify != null) {
			SelleRia.Common.MiniJsonConvert.Serialize_BaseNotify(base_basenotify, ref json);
		}
		if (data.Choice != null) {
			Dictionary<string, object> _subjson_ChoiceData_0 = new Dictionary<string, object>();
			Serialize_ChoiceData(data.Choice, ref _subjson_ChoiceData_0);
			json["A"] = _subjson_ChoiceData_0;
		}
		if (data.Effects != null) {
			List<object> _data_Effects_1 = new List<object>();
			foreach (PlayCardEffect _it_PlayCardEffect_0 in data.Effects) {
				if (_it_PlayCardEffect_0 == null) continue;
				Dictionary<string, object> _subjson_PlayCardEffect_0 = new Dictionary<string, object>();
				// Each non-null effect gets its own fresh dictionary, filled by
				// Serialize_PlayCardEffect, which in turn nests its Target, effect and event
				// dictionaries.
				Serialize_PlayCardEffect(_it_PlayCardEffect_0, ref _subjson_PlayCardEffect_0);
				_data_Effects_1.Add(_subjson_PlayCardEffect_0);
			}
			json["B"] = _data_Effects_1;
		}
		if (data.TriggerGroups != null) {
			List<object> _data_TriggerGroups_1 = new List<object>();
			foreach (TriggerGroupData _it_TriggerGroupData_1 in data.TriggerGroups) {
				if (_it_TriggerGroupData_1 == null) continue;
				Dictionary<string, object> _subjson_TriggerGroupData_1 = new Dictionary<string, object>();
				Serialize_TriggerGroupData(_it_TriggerGroupData_1, ref _subjson_TriggerGroupData_1);
				_data_TriggerGroups_1.Add(_subjson_TriggerGroupData_1);
			}
			json["C"] = _data_TriggerGroups_1;
		}
	}

	/// <summary>
	/// Reads a focus notify, rebuilding Choice, the card effect list and the trigger group list
	/// from A, B and C; an absent key leaves its field unchanged.
	/// </summary>
	public static void Deserialize_PlayMainFocusNotify(ref PlayMainFocusNotify data, Dictionary<string, object> json) {
		BaseNotify base_basenotify = data;
		if (base_basenotify != null) {
			SelleRia.Common.MiniJsonConvert.Deserialize_BaseNotify(ref base_basenotify, json);
		}
		if (json.ContainsKey("A") && json["A"] != null) {
			Dictionary<string, object> _subjson_ChoiceData_0 = (Dictionary<string, object>)(json["A"]);
			data.Choice = new ChoiceData();
			Deserialize_ChoiceData(ref data.Choice, _subjson_ChoiceData_0);
		}
		// The effects come back as PlayCardEffect records, matching what the writer stored under
		// B.
		if (json.ContainsKey("B") && json["B"] != null) {
			List<object> _list_Effects_1 = (List<object>)(json["B"]);
			data.Effects = new List<PlayCardEffect>();
			foreach (object _it_PlayCardEffect_0 in _list_Effects_1) {
				Dictionary<string, object> _subjson_PlayCardEffect_0 = (Dictionary<string, object>)(_it_PlayCardEffect_0);
				if (_subjson_PlayCardEffect_0 != null) {
					PlayCardEffect _new_item = new PlayCardEffect();
					// Each card effect is read through Deserialize_PlayCardEffect, so its own keys
					// A to D are resolved inside that sub-dictionary and do not clash with this
					// message's A to C.
					Deserialize_PlayCardEffect(ref _new_item, _subjson_PlayCardEffect_0);
					data.Effects.Add(_new_item);
				}
			}
		}
		if (json.ContainsKey("C") && json["C"] != null) {
			List<object> _list_TriggerGroups_1 = (List<object>)(json["C"]);
			data.TriggerGroups = new List<TriggerGroupData>();
			foreach (object _it_TriggerGroupData_1 in _list_TriggerGroups_1) {
				Dictionary<string, object> _subjson_TriggerGroupData_1 = (Dictionary<string, object>)(_it_TriggerGroupData_1);
				if (_subjson_TriggerGroupData_1 != null) {
					TriggerGroupData _new_item = new TriggerGroupData();
					Deserialize_TriggerGroupData(ref _new_item, _subjson_TriggerGroupData_1);
					data.TriggerGroups.Add(_new_item);
				}
			}
		}
	}


    /// <summary>
    /// Writes a choice request that carries only the optional Target under A after the base fields.
    /// </summary>
    public static void Serialize_PlayMainChoiceRequest(PlayMainChoiceRequest data, ref Dictionary<string, object> json) {
		if (data == null) return;
	
		BaseRequest base_basereq = data;
		if (base_basereq != null) {
			SelleRia.Common.MiniJsonConvert.Serialize_BaseRequest(base_basereq, ref json);
		}
		if (data.Target != null) {
			Dictionary<string, object> _subjson_PlayCardData_3 = new Dictionary<string, object>();
			Serialize_PlayCardData(data.Target, ref _subjson_PlayCardData_3);
			json["A"] = _subjson_PlayCardData_3;
		}
	}

	/// <summary>
	/// Mirror of the choice request writer; with no A present, only the base fields are filled.
	/// </summary>
	public static void Deserialize_PlayMainChoiceRequest(ref PlayMainChoiceRequest data, Dictionary<string, object> json) {
		BaseRequest base_basereq = data;
		if (base_basereq != null) {
			SelleRia.Common.MiniJsonConvert.Deserialize_BaseRequest(ref base_basereq, json);
		}
		if (json.ContainsKey("A") && json["A"] != null) {
			Dictionary<string, object> _subjson_PlayCardData_3 = (Dictionary<string, object>)(json["A"]);
			data.Target = new PlayCardData();
			Deserialize_PlayCardData(ref data.Target, _subjson_PlayCardData_3);
		}
	}


    /// <summary>
    /// Writes a choice notify; unlike the focus notify it has no Choice, so card effects sit under
    /// A and trigger groups under B.
    /// </summary>
    public static void Serialize_PlayMainChoiceNotify(PlayMainChoiceNotify data, ref Dictionary<string, object> json) {
		if (data == null) return;
	
		BaseNotify base_basenotify = data;
		if (base_basenotify != null) {
			SelleRia.Common.MiniJsonConvert.Serialize_BaseNotify(base_basenotify, ref json);
		}
		if (data.Effects != null) {
			List<object> _data_Effects_2 = new List<object>();
			foreach (PlayCardEffect _it_PlayCardEffect_1 in data.Effects) {
				if (_it_PlayCardEffect_1 == null) continue;
				Dictionary<string, object> _subjson_PlayCardEffect_1 = new Dictionary<string, object>();
				Serialize_PlayCardEffect(_it_PlayCardEffect_1, ref _subjson_PlayCardEffect_1);
				_data_Effects_2.Add(_subjson_PlayCardEffect_1);
			}
			json["A"] = _data_Effects_2;
		}
		if (data.TriggerGroups != null) {
			List<object> _data_TriggerGroups_2 = new List<object>();
			foreach (TriggerGroupData _it_TriggerGroupData_2 in data.TriggerGroups) {
				if (_it_TriggerGroupData_2 == null) continue;
				Dictionary<string, object> _subjson_TriggerGroupData_2 = new Dictionary<string, object>();
				Serialize_TriggerGroupData(_it_TriggerGroupData_2, ref _subjson_TriggerGroupData_2);
				_data_TriggerGroups_2.Add(_subjson_TriggerGroupData_2);
			}
			json["B"] = _data_TriggerGroups_2;
		}
	}

	/// <summary>
	/// Reads key A as card effects and B as trigger groups, a different layout from the focus
	/// notify, where A holds Choice; the letters must not be swapped between message types.
	/// </summary>
	public static void Deserialize_PlayMainChoiceNotify(ref PlayMainChoiceNotify data, Dictionary<string, object> json) {
		BaseNotify base_basenotify = data;
		if (base_basenotify != null) {
			SelleRia.Common.MiniJsonConvert.Deserialize_BaseNotify(ref base_basenotify, json);
		}
		if (json.ContainsKey("A") && json["A"] != null) {
			List<object> _list_Effects_2 = (List<object>)(json["A"]);
			data.Effects = new List<PlayCardEffect>();
			foreach (object _it_PlayCardEffect_1 in _list_Effects_2) {
				Dictionary<string, object> _subjson_PlayCardEffect_1 = (Dictionary<string, object>)(_it_PlayCardEffect_1);
				if (_subjson_PlayCardEffect_1 != null) {
					PlayCardEffect _new_item = new PlayCardEffect();
					Deserialize_PlayCardEffect(ref _new_item, _subjson_PlayCardEffect_1);
					data.Effects.Add(_new_item);
				}
			}
		}
		if (json.ContainsKey("B") && json["B"] != null) {
			List<object> _list_TriggerGroups_2 = (List<object>)(json["B"]);
			data.TriggerGroups = new List<TriggerGroupData>();
			foreach (object _it_TriggerGroupData_2 in _list_TriggerGroups_2) {
				Dictionary<string, object> _subjson_TriggerGroupData_2 = (Dictionary<string, object>)(_it_TriggerGroupData_2);
				if (_subjson_TriggerGroupData_2 != null) {
					TriggerGroupData _new_item = new TriggerGroupData();
					Deserialize_TriggerGroupData(ref _new_item, _subjson_TriggerGroupData_2);
					data.TriggerGroups.Add(_new_item);
				}
			}
		}
	}


    /// <summary>
    /// Writes an equip request with the same layout as the focus request: CardNumber under A,
    /// optional Target under B.
    /// </summary>
    public static void Serialize_PlayMainEquipRequest(PlayMainEquipRequest data, ref Dictionary<string, object> json) {
		if (data == null) return;
	
		BaseRequest base_basereq = data;
		if (base_basereq != null) {
			SelleRia.Common.MiniJsonConvert.Serialize_BaseRequest(base_basereq, ref json);
		}
		json["A"] = data.CardNumber;
		if (data.Target != null) {
			Dictionary<string, object> _subjson_PlayCardData_4 = new Dictionary<string, object>();
			Serialize_PlayCardData(data.Target, ref _subjson_PlayCardData_4);
			json["B"] = _subjson_PlayCardData_4;
		}
	}

	/// <summary>
	/// Reads the equip request; CardNumber is converted with Convert.ToInt32 exactly as in the
	/// focus request, with the same rounding and overflow behaviour.
	/// </summary>
	public static void Deserialize_PlayMainEquipRequest(ref PlayMainEquipRequest data, Dictionary<string, object> json) {
		BaseRequest base_basereq = data;
		if (base_basereq != null) {
			SelleRia.Common.MiniJsonConvert.Deserialize_BaseRequest(ref base_basereq, json);
		}
		if (json.ContainsKey("A") && json["A"] != null) {
			data.CardNumber = Convert.ToInt32(json["A"]);
		}
		if (json.ContainsKey("B") && json["B"] != null) {
			Dictionary<string, object> _subjson_PlayCardData_4 = (Dictionary<string, object>)(json["B"]);
			data.Target = new PlayCardData();
			Deserialize_PlayCardData(ref data.Target, _subjson_PlayCardData_4);
		}
	}


    /// <summary>
    /// Writes an equip notify, the widest layout here: Equip A, Target B, effect list C, IsShield
    /// D, events E and trigger groups F.
    /// </summary>
    public static void Serialize_PlayMainEquipNotify(PlayMainEquipNotify data, ref Dictionary<string, object> json) {
		if (data == null) return;
	
		BaseNotify base_basenotify = data;
		if (base_basenotify != null) {
			SelleRia.Common.MiniJsonConvert.Serialize_BaseNotify(base_basenotify, ref json);
		}
		if (data.Equip != null) {
			Dictionary<string, object> _subjson_PlayCardData_5 = new Dictionary<string, object>();
			Serialize_PlayCardData(data.Equip, ref _subjson_PlayCardData_5);
			json["A"] = _subjson_PlayCardData_5;
		}
		if (data.Target != null) {
			Dictionary<string, object> _subjson_PlayCardData_6 = new Dictionary<string, object>();
			Serialize_PlayCardData(data.Target, ref _subjson_PlayCardData_6);
			json["B"] = _subjson_PlayCardData_6;
		}
		// Effects here holds EffectData items written with Serialize_EffectData, not the
		// PlayCardEffect records the other notifies send, so the reader must use the matching
		// EffectData path for key C.
		if (data.Effects != null) {
			List<object> _data_Effects_3 = new List<object>();
			foreach (EffectData _it_EffectData_1 in data.Effects) {
				if (_it_EffectData_1 == null) continue;
				Dictionary<string, object> _subjson_EffectData_1 = new Dictionary<string, object>();
				Serialize_EffectData(_it_EffectData_1, ref _subjson_EffectData_1);
				_data_Effects_3.Add(_subjson_EffectData_1);
			}
			json["C"] = _data_Effects_3;
		}
		// IsShield is always written under D, even when false.
		json["D"] = data.IsShield;
		if (data.Events != null) {
			List<object> _data_Events_1 = new List<object>();
			foreach (PlayEvent _it_PlayEvent_1 in data.Events) {
				if (_it_PlayEvent_1 == null) continue;
				Dictionary<string, object> _subjson_PlayEvent_1 = new Dictionary<string, object>();
				Serialize_PlayEvent(_it_PlayEvent_1, ref _subjson_PlayEvent_1);
				_data_Events_1.Add(_subjson_PlayEvent_1);
			}
			json["E"] = _data_Events_1;
		}
		if (data.TriggerGroups != null) {
			List<object> _data_TriggerGroups_3 = new List<object>();
			foreach (TriggerGroupData _it_TriggerGroupData_3 in data.TriggerGroups) {
				if (_it_TriggerGroupData_3 == null) continue;
				Dictionary<string, object> _subjson_TriggerGroupData_3 = new Dictionary<string, object>();
				Serialize_TriggerGroupData(_it_TriggerGroupData_3, ref _subjson_TriggerGroupData_3);
				_data_TriggerGroups_3.Add(_subjson_TriggerGroupData_3);
			}
			json["F"] = _data_TriggerGroups_3;
		}
	}

	/// <summary>
	/// Reads an equip notify; each of the six keys is optional and handled independently, in the
	/// same order as the writer.
	/// </summary>
	public static void Deserialize_PlayMainEquipNotify(ref PlayMainEquipNotify data, Dictionary<string, object> json) {
		BaseNotify base_basenotify = data;
		if (base_basenotify != null) {
			SelleRia.Common.MiniJsonConvert.Deserialize_BaseNotify(ref base_basenotify, json);
		}
		if (json.ContainsKey("A") && json["A"] != null) {
			Dictionary<string, object> _subjson_PlayCardData_5 = (Dictionary<string, object>)(json["A"]);
			data.Equip = new PlayCardData();
			Deserialize_PlayCardData(ref data.Equip, _subjson_PlayCardData_5);
		}
		if (json.ContainsKey("B") && json["B"] != null) {
			Dictionary<string, object> _subjson_PlayCardData_6 = (Dictionary<string, object>)(json["B"]);
			data.Target = new PlayCardData();
			Deserialize_PlayCardData(ref data.Target, _subjson_PlayCardData_6);
		}
		if (json.ContainsKey("C") && json["C"] != null) {
			List<object> _list_Effects_3 = (List<object>)(json["C"]);
			data.Effects = new List<EffectData>();
			foreach (object _it_EffectData_1 in _list_Effects_3) {
				Dictionary<string, object> _subjson_EffectData_1 = (Dictionary<string, object>)(_it_EffectData_1);
				if (_subjson_EffectData_1 != null) {
					EffectData _new_item = new EffectData();
					Deserialize_EffectData(ref _new_item, _subjson_EffectData_1);
					data.Effects.Add(_new_item);
				}
			}
		}
		// Same Convert.ToBoolean rules as in Deserialize_PlayCardEffect.
		if (json.ContainsKey("D") && json["D"] != null) {
			data.IsShield = Convert.ToBoolean(json["D"]);
		}
		if (json.ContainsKey("E") && json["E"] != null) {
			List<object> _list_Events_1 = (List<object>)(json["E"]);
			data.Events = new List<PlayEvent>();
			foreach (object _it_PlayEvent_1 in _list_Events_1) {
				Dictionary<string, object> _subjson_PlayEvent_1 = (Dictionary<string, object>)(_it_PlayEvent_1);
				if (_subjson_PlayEvent_1 != null) {
					PlayEvent _new_item = new PlayEvent();
					Deserialize_PlayEvent(ref _new_item, _subjson_PlayEvent_1);
					data.Events.Add(_new_item);
				}
			}
		}
		// Trigger groups come last under F; as elsewhere, null or absent F leaves TriggerGroups as
		// it was.
		if (json.ContainsKey("F") && json["F"] != null) {
			List<object> _list_TriggerGroups_3 = (List<object>)(json["F"]);
			data.TriggerGroups = new List<TriggerGroupData>();
			foreach (object _it_TriggerGroupData_3 in _list_TriggerGroups_3) {
				Dictionary<string, object> _subjson_TriggerGroupData_3 = (Dictionary<string, object>)(_it_TriggerGroupData_3);
				if (_subjson_TriggerGroupData_3 != null) {
					TriggerGroupData _new_item = new TriggerGroupData();
					Deserialize_TriggerGroupData(ref _new_item, _subjson_TriggerGroupData_3);
					data.TriggerGroups.Add(_new_item);
				}
			}
		}
	}


    /// <summary>
    /// Writes a leader skill request: base fields plus the optional Target under A.
    /// </summary>
    public static void Serialize_PlayMainLeaderSkillRequest(PlayMainLeaderSkillRequest data, ref Dictionary<string, object> json) {
		if (data == null) return;
	
		BaseRequest base_basereq = data;
		if (base_basereq != null) {
			SelleRia.Common.MiniJsonConvert.Serialize_BaseRequest(base_basereq, ref json);
		}
		if (data.Target != null) {
			Dictionary<string, object> _subjson_PlayCardData_7 = new Dictionary<string, object>();
			Serialize_PlayCardData(data.Target, ref _subjson_PlayCardData_7);
			json["A"] = _subjson_PlayCardData_7;
		}
	}

	/// <summary>
	/// Reads the leader skill request's Target from A into a fresh PlayCardData.
	/// </summary>
	public static void Deserialize_PlayMainLeaderSkillRequest(ref PlayMainLeaderSkillRequest data, Dictionary<string, object> json) {
		BaseRequest base_basereq = data;
		if (base_basereq != null) {
			SelleRia.Common.MiniJsonConvert.Deserialize_BaseRequest(ref base_basereq, json);
		}
		if (json.ContainsKey("A") && json["A"] != null) {
			Dictionary<string, object> _subjson_PlayCardData_7 = (Dictionary<string, object>)(json["A"]);
			data.Target = new PlayCardData();
			Deserialize_PlayCardData(ref data.Target, _subjson_PlayCardData_7);
		}
	}


    /// <summary>
    /// Writes a leader skill notify with the same key layout as the focus notify: Choice A, card
    /// effects B, trigger groups C.
    /// </summary>
    public static void Serialize_PlayMainLeaderSkillNotify(PlayMainLeaderSkillNotify data, ref Dictionary<string, object> json) {
		if (data == null) return;
	
		BaseNotify base_basenotify = data;
		if (base_basenotify != null) {
			SelleRia.Common.MiniJsonConvert.Serialize_BaseNotify(base_basenotify, ref json);
		}
		if (data.Choice != null) {
			Dictionary<string, object> _subjson_ChoiceData_1 = new Dictionary<string, object>();
			Serialize_ChoiceData(data.Choice, ref _subjson_ChoiceData_1);
			json["A"] = _subjson_ChoiceData_1;
		}
		if (data.Effects != null) {
			List<object> _data_Effects_4 = new List<object>();
			foreach (PlayCardEffect _it_PlayCardEffect_2 in data.Effects) {
				if (_it_PlayCardEffect_2 == null) continue;
				Dictionary<string, object> _subjson_PlayCardEffect_2 = new Dictionary<string, object>();
				Serialize_PlayCardEffect(_it_PlayCardEffect_2, ref _subjson_PlayCardEffect_2);
				_data_Effects_4.Add(_subjson_PlayCardEffect_2);
			}
			json["B"] = _data_Effects_4;
		}
		if (data.TriggerGroups != null) {
			List<object> _data_TriggerGroups_4 = new List<object>();
			foreach (TriggerGroupData _it_TriggerGroupData_4 in data.TriggerGroups) {
				if (_it_TriggerGroupData_4 == null) continue;
				Dictionary<string, object> _subjson_TriggerGroupData_4 = new Dictionary<string, object>();
				Serialize_TriggerGroupData(_it_TriggerGroupData_4, ref _subjson_TriggerGroupData_4);
				_data_TriggerGroups_4.Add(_subjson_TriggerGroupData_4);
			}
			json["C"] = _data_TriggerGroups_4;
		}
	}

	/// <summary>
	/// Reads a leader skill notify with keys matching Deserialize_PlayMainFocusNotify; each pair
	/// keeps its own copy of the layout, so a change to one does not carry over to the other.
	/// </summary>
	public static void Deserialize_PlayMainLeaderSkillNotify(ref PlayMainLeaderSkillNotify data, Dictionary<string, object> json) {
		BaseNotify base_basenotify = data;
		if (base_basenotify != null) {
			SelleRia.Common.MiniJsonConvert.Deserialize_BaseNotify(ref base_basenotify, json);
		}
		if (json.ContainsKey("A") && json["A"] != null) {
			Dictionary<string, object> _subjson_ChoiceData_1 = (Dictionary<string, object>)(json["A"]);
			data.Choice = new ChoiceData();
			Deserialize_ChoiceData(ref data.Choice, _subjson_ChoiceData_1);
		}
		if (json.ContainsKey("B") && json["B"] != null) {
			List<object> _list_Effects_4 = (List<object>)(json["B"]);
			data.Effects = new List<PlayCardEffect>();
			foreach (object _it_PlayCardEffect_2 in _list_Effects_4) {
				Dictionary<string, object> _subjson_PlayCardEffect_2 = (Dictionary<string, object>)(_it_PlayCardEffect_2);
				if (_subjson_PlayCardEffect_2 != null) {
					PlayCardEffect _new_item = new PlayCardEffect();
					Deserialize_PlayCardEffect(ref _new_item, _subjson_PlayCardEffect_2);
					data.Effects.Add(_new_item);
				}
			}
		}
		if (json.ContainsKey("C") && json["C"] != null) {
			List<object> _list_TriggerGroups_4 = (List<object>)(json["C"]);
			data.TriggerGroups = new List<TriggerGroupData>();
			foreach (object _it_TriggerGroupData_4 in _list_TriggerGroups_4) {
				Dictionary<string, object> _subjson_TriggerGroupData_4 = (Dictionary<string, object>)(_it_TriggerGroupData_4);
				if (_subjson_TriggerGroupData_4 != null) {
					TriggerGroupData _new_item = new TriggerGroupData();
					Deserialize_TriggerGroupData(ref _new_item, _subjson_TriggerGroupData_4);
					data.TriggerGroups.Add(_new_item);
				}
			}
		}
	}


    /// <summary>
    /// Writes a creature skill request: the acting Creature under A and the Target under B, each
    /// omitted when null.
    /// </summary>
    public static void Serialize_PlayCreatureSkillRequest(PlayCreatureSkillRequest data, ref Dictionary<string, object> json) {
		if (data == null) return;
	
		BaseRequest base_basereq = data;
		if (base_basereq != null) {
			SelleRia.Common.MiniJsonConvert.Serialize_BaseRequest(base_basereq, ref json);
		}
		// Creature and Target are serialized into separate dictionaries, so even the same card
		// object in both fields is written twice.
		if (data.Creature != null) {
			Dictionary<string, object> _subjson_PlayCardData_8 = new Dictionary<string, object>();
			Serialize_PlayCardData(data.Creature, ref _subjson_PlayCardData_8);
			json["A"] = _subjson_PlayCardData_8;
		}
		if (data.Target != null) {
			Dictionary<string, object> _subjson_PlayCardData_9 = new Dictionary<string, object>();
			Serialize_PlayCardData(data.Target, ref _subjson_PlayCardData_9);
			json["B"] = _subjson_PlayCardData_9;
		}
	}

	/// <summary>
	/// Reads Creature from A and Target from B; each is rebuilt as a new PlayCardData, so the two
	/// never share one instance after reading.
	/// </summary>
	public static void Deserialize_PlayCreatureSkillRequest(ref PlayCreatureSkillRequest data, Dictionary<string, object> json) {
		BaseRequest base_basereq = data;
		if (base_basereq != null) {
			SelleRia.Common.MiniJsonConvert.Deserialize_BaseRequest(ref base_basereq, json);
		}
		if (json.ContainsKey("A") && json["A"] != null) {
			Dictionary<string, object> _subjson_PlayCardData_8 = (Dictionary<string, object>)(json["A"]);
			data.Creature = new PlayCardData();
			Deserialize_PlayCardData(ref data.Creature, _subjson_PlayCardData_8);
		}
		if (json.ContainsKey("B") && json["B"] != null) {
			Dictionary<string, object> _subjson_PlayCardData_9 = (Dictionary<string, object>)(json["B"]);
			data.Target = new PlayCardData();
			Deserialize_PlayCardData(ref data.Target, _subjson_PlayCardData_9);
		}
	}


    /// <summary>
    /// Writes a creature skill notify, again with Choice A, card effects B and trigger groups C.
    /// </summary>
    public static void Serialize_PlayCreatureSkillNotify(PlayCreatureSkillNotify data, ref Dictionary<string, object> json) {
		if (data == null) return;
	
		BaseNotify base_basenotify = data;
		if (base_basenotify != null) {
			SelleRia.Common.MiniJsonConvert.Serialize_BaseNotify(base_basenotify, ref json);
		}
		if (data.Choice != null) {
			Dictionary<string, object> _subjson_ChoiceData_2 = new Dictionary<string, object>();
			Serialize_ChoiceData(data.Choice, ref _subjson_ChoiceData_2);
			json["A"] = _subjson_ChoiceData_2;
		}
		if (data.Effects != null) {
			List<object> _data_Effects_5 = new List<object>();
			foreach (PlayCardEffect _it_PlayCardEffect_3 in data.Effects) {
				if (_it_PlayCardEffect_3 == null) continue;
				Dictionary<string, object> _subjson_PlayCardEffect_3 = new Dictionary<string, object>();
				Serialize_PlayCardEffect(_it_PlayCardEffect_3, ref _subjson_PlayCardEffect_3);
				_data_Effects_5.Add(_subjson_PlayCardEffect_3);
			}
			json["B"] = _data_Effects_5;
		}
		if (data.TriggerGroups != null) {
			List<object> _data_TriggerGroups_5 = new List<object>();
			foreach (TriggerGroupData _it_TriggerGroupData_5 in data.TriggerGroups) {
				if (_it_TriggerGroupData_5 == null) continue;
				Dictionary<string, object> _subjson_TriggerGroupData_5 = new Dictionary<string, object>();
				Serialize_TriggerGroupData(_it_TriggerGroupData_5, ref _subjson_TriggerGroupData_5);
				_data_TriggerGroups_5.Add(_subjson_TriggerGroupData_5);
			}
			json["C"] = _data_TriggerGroups_5;
		}
	}

	/// <summary>
	/// Reads the creature skill notify; as with the other readers, data must already be constructed
	/// and non-null before any present key is assigned.
	/// </summary>
	public static void Deserialize_PlayCreatureSkillNotify(ref PlayCreatureSkillNotify data, Dictionary<string, object> json) {
		BaseNotify base_basenotify = data;
		if (base_basenotify != null) {
			SelleRia.Common.MiniJsonConvert.Deserialize_BaseNotify(ref base_basenotify, json);
		}
		if (json.ContainsKey("A") && json["A"] != null) {
			Dictionary<string, object> _subjson_ChoiceData_2 = (Dictionary<string, object>)(json["A"]);
			data.Choice = new ChoiceData();
			Deserialize_ChoiceData(ref data.Choice, _subjson_ChoiceData_2);
		}
		if (json.ContainsKey("B") && json["B"] != null) {
			List<object> _list_Effects_5 = (List<object>)(json["B"]);
			data.Effects = new List<PlayCardEffect>();
			foreach (object _it_PlayCardEffect_3 in _list_Effects_5) {
				Dictionary<string, object> _subjson_PlayCardEffect_3 = (Dictionary<string, object>)(_it_PlayCardEffect_3);
				if (_subjson_PlayCardEffect_3 != null) {
					PlayCardEffect _new_item = new PlayCardEffect();
					Deserialize_PlayCardEffect(ref _new_item, _subjson_PlayCardEffect_3);
					data.Effects.Add(_new_item);
				}
			}
		}
		if (json.ContainsKey("C") && json["C"] != null) {
			List<object> _list_TriggerGroups_5 = (List<object>)(json["C"]);
			data.TriggerGroups = new List<TriggerGroupData>();
			foreach (object _it_TriggerGroupData_5 in _list_TriggerGroups_5) {
				Dictionary<string, object> _subjson_TriggerGroupData_5 = (Dictionary<string, object>)(_it_TriggerGroupData_5);
				if (_subjson_TriggerGroupData_5 != null) {
					TriggerGroupData _new_item = new TriggerGroupData();
					Deserialize_TriggerGroupData(ref _new_item, _subjson_TriggerGroupData_5);
					data.TriggerGroups.Add(_new_item);
				}
			}
		}
	}


    }
}
