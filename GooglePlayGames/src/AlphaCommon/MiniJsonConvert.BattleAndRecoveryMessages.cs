/*
 * Converts the battle, recovery and main-phase one-way messages to and from nested string-keyed
 * dictionaries of boxed values, the shape a MiniJSON-style encoder writes and its parser reads
 * back. Each Serialize_ method fills a dictionary the caller supplies. Scalars are written
 * directly, and nested objects become child dictionaries built by the Serialize_ helper named for
 * their type. Each Deserialize_ method reverses this with the same keys and the matching
 * Deserialize_ helper. Most messages use single-letter keys given out in field order, so a
 * letter's meaning depends on the message type. Both halves of a pair must keep the same letter
 * for the same field.
 */
using System;
using System.Collections.Generic;

namespace AlphaCommon
{
	public partial class MiniJsonConvert
	{
		/// <summary>
		/// Team is always written as its integer value under A, even when it holds the enum's
		/// default. The two lists are written only when non-null, so a null list leaves no B or C
		/// key, which the reader treats as leave the field as it was.
		/// </summary>
		public static void Serialize_StartPlayDefendOneWayMessage(StartPlayDefendOneWayMessage data, ref Dictionary<string, object> json)
		{
			json["A"] = (int)data.Team;
			if (data.Events != null)
			{
				// Each non-null event becomes its own child dictionary and null entries are
				// dropped. For Events [e1, null, e2], key B holds two dictionaries, and the round
				// trip yields a two-element list with the remaining order kept.
				List<object> list = new List<object>();
				foreach (var item in data.Events)
				{
					if (item == null)continue;
					Dictionary<string, object> childJson = new Dictionary<string, object>();
					Serialize_PlayEvent(item,ref childJson);
					list.Add(childJson);
				}
				json["B"] = list;
			}
			if (data.TriggerGroups != null)
			{
				List<object> list = new List<object>();
				foreach (var item in data.TriggerGroups)
				{
					if (item == null)continue;
					Dictionary<string, object> childJson = new Dictionary<string, object>();
					Serialize_TriggerGroupData(item,ref childJson);
					list.Add(childJson);
				}
				json["C"] = list;
			}
		}
		/// <summary>
		/// A field is assigned only when its key is present with a non-null value. Absent keys
		/// leave whatever the instance already held, so a partial dictionary updates only those
		/// fields.
		/// </summary>
		public static void Deserialize_StartPlayDefendOneWayMessage(ref StartPlayDefendOneWayMessage data, Dictionary<string, object> json)
		{
			if (json.ContainsKey("A") && json["A"] != null)
			{
				// The value is unboxed with (int), which needs the stored object to be exactly a
				// boxed int. A long or double from a parser would throw InvalidCastException here,
				// unlike the Convert.ToInt32 calls used for plain numbers.
				data.Team = (ePlayTeamType)(int)json["A"];
			}
			if (json.ContainsKey("B") && json["B"] != null)
			{
				// The stored value must be a List<object>, and any other collection type fails the
				// cast. The field gets a fresh list, so earlier contents of Events are discarded
				// rather than merged.
				List<object> list = (List<object>)json["B"];
				data.Events = new List<PlayEvent>();
				foreach (var item in list)
				{
					// A null element casts to null and is skipped, while a non-dictionary element
					// throws InvalidCastException.
					Dictionary<string, object> childJson = (Dictionary<string, object>)item;
					if(childJson == null)continue;
					PlayEvent entry = new PlayEvent();
					Deserialize_PlayEvent(ref entry,childJson);
					data.Events.Add(entry);
				}
			}
			if (json.ContainsKey("C") && json["C"] != null)
			{
				List<object> list = (List<object>)json["C"];
				data.TriggerGroups = new List<TriggerGroupData>();
				foreach (var item in list)
				{
					Dictionary<string, object> childJson = (Dictionary<string, object>)item;
					if(childJson == null)continue;
					TriggerGroupData entry = new TriggerGroupData();
					Deserialize_TriggerGroupData(ref entry,childJson);
					data.TriggerGroups.Add(entry);
				}
			}
		}
		/// <summary>
		/// Uses the same A/B/C layout and helpers as the start-of-defend message, so a dictionary
		/// from either serializer has the same shape.
		/// </summary>
		public static void Serialize_EndPlayDefendOneWayMessage(EndPlayDefendOneWayMessage data, ref Dictionary<string, object> json)
		{
			json["A"] = (int)data.Team;
			if (data.Events != null)
			{
				List<object> list = new List<object>();
				foreach (var item in data.Events)
				{
					if (item == null)continue;
					Dictionary<string, object> childJson = new Dictionary<string, object>();
					Serialize_PlayEvent(item,ref childJson);
					list.Add(childJson);
				}
				json["B"] = list;
			}
			if (data.TriggerGroups != null)
			{
				List<object> list = new List<object>();
				foreach (var item in data.TriggerGroups)
				{
					if (item == null)continue;
					Dictionary<string, object> childJson = new Dictionary<string, object>();
					Serialize_TriggerGroupData(item,ref childJson);
					list.Add(childJson);
				}
				json["C"] = list;
			}
		}
		/// <summary>
		/// Reads key for key like the start-of-defend reader, with the same presence checks,
		/// unboxing rule for Team and list replacement.
		/// </summary>
		public static void Deserialize_EndPlayDefendOneWayMessage(ref EndPlayDefendOneWayMessage data, Dictionary<string, object> json)
		{
			if (json.ContainsKey("A") && json["A"] != null)
			{
				data.Team = (ePlayTeamType)(int)json["A"];
			}
			if (json.ContainsKey("B") && json["B"] != null)
			{
				List<object> list = (List<object>)json["B"];
				data.Events = new List<PlayEvent>();
				foreach (var item in list)
				{
					Dictionary<string, object> childJson = (Dictionary<string, object>)item;
					if(childJson == null)continue;
					PlayEvent entry = new PlayEvent();
					Deserialize_PlayEvent(ref entry,childJson);
					data.Events.Add(entry);
				}
			}
			if (json.ContainsKey("C") && json["C"] != null)
			{
				List<object> list = (List<object>)json["C"];
				data.TriggerGroups = new List<TriggerGroupData>();
				foreach (var item in list)
				{
					Dictionary<string, object> childJson = (Dictionary<string, object>)item;
					if(childJson == null)continue;
					TriggerGroupData entry = new TriggerGroupData();
					Deserialize_TriggerGroupData(ref entry,childJson);
					data.TriggerGroups.Add(entry);
				}
			}
		}
		/// <summary>
		/// Unlike the letter-keyed messages, only BattleNumber uses a letter (A), and every other
		/// field is keyed by its property name. Changing a key here without changing the reader, or
		/// the reverse, makes that field silently keep its default on read. All scalar fields are
		/// written unconditionally, and only Events may be omitted.
		/// </summary>
		public static void Serialize_BattleEventInfo(BattleEventInfo data, ref Dictionary<string, object> json)
		{
			json["A"] = data.BattleNumber;
			json["BattleType"] = (int)data.BattleType;
			json["AttackTeam"] = (int)data.AttackTeam;
			json["AttackNumber"] = data.AttackNumber;
			json["AttackDamage"] = data.AttackDamage;
			json["AttackPower"] = data.AttackPower;
			json["AttackIsShield"] = data.AttackIsShield;
			// The key spelling, including AttackIsFristAttack, is part of the format and must
			// match the reader character for character.
			json["AttackIsFristAttack"] = data.AttackIsFristAttack;
			json["AttackIsGrow"] = data.AttackIsGrow;
			json["AttackIsGuard"] = data.AttackIsGuard;
			json["AttackIsPreferment"] = data.AttackIsPreferment;
			// The attacker side carries Guard, Preferment and PiercingDamage values that the
			// defender side has no keys for. The leader side carries only team, damage and power.
			json["AttackPiercingDamage"] = data.AttackPiercingDamage;
			json["DefendTeam"] = (int)data.DefendTeam;
			json["DefendNumber"] = data.DefendNumber;
			json["DefendDamage"] = data.DefendDamage;
			json["DefendPower"] = data.DefendPower;
			json["DefendIsShield"] = data.DefendIsShield;
			json["DefendIsFristAttack"] = data.DefendIsFristAttack;
			json["DefendIsGrow"] = data.DefendIsGrow;
			json["LeaderTeam"] = (int)data.LeaderTeam;
			json["LeaderDamage"] = data.LeaderDamage;
			json["LeaderPower"] = data.LeaderPower;
			if (data.Events != null)
			{
				List<object> list = new List<object>();
				foreach (var item in data.Events)
				{
					if (item == null)continue;
					Dictionary<string, object> childJson = new Dictionary<string, object>();
					Serialize_PlayEvent(item,ref childJson);
					list.Add(childJson);
				}
				json["Events"] = list;
			}
		}
		public static void Deserialize_BattleEventInfo(ref BattleEventInfo data, Dictionary<string, object> json)
		{
			if (json.ContainsKey("A") && json["A"] != null)
			{
				// Convert.ToInt32 accepts any IConvertible number or numeric string, so a parser
				// that yields long or double still works. A double such as 2.5 rounds to even (2),
				// and a value outside the int range throws OverflowException.
				data.BattleNumber = Convert.ToInt32(json["A"]);
			}
			if (json.ContainsKey("BattleType") && json["BattleType"] != null)
			{
				// Enum fields still use the unboxing cast, so their values must be boxed ints,
				// while the neighbouring numeric fields tolerate other numeric types.
				data.BattleType = (eBattleType)(int)json["BattleType"];
			}
			if (json.ContainsKey("AttackTeam") && json["AttackTeam"] != null)
			{
				data.AttackTeam = (ePlayTeamType)(int)json["AttackTeam"];
			}
			if (json.ContainsKey("AttackNumber") && json["AttackNumber"] != null)
			{
				data.AttackNumber = Convert.ToInt32(json["AttackNumber"]);
			}
			if (json.ContainsKey("AttackDamage") && json["AttackDamage"] != null)
			{
				data.AttackDamage = Convert.ToInt32(json["AttackDamage"]);
			}
			if (json.ContainsKey("AttackPower") && json["AttackPower"] != null)
			{
				data.AttackPower = Convert.ToInt32(json["AttackPower"]);
			}
			if (json.ContainsKey("AttackIsShield") && json["AttackIsShield"] != null)
			{
				// Convert.ToBoolean maps a bool directly and any non-zero number to true. It also
				// reads the strings True and False regardless of case, and other strings throw
				// FormatException.
				data.AttackIsShield = Convert.ToBoolean(json["AttackIsShield"]);
			}
			if (json.ContainsKey("AttackIsFristAttack") && json["AttackIsFristAttack"] != null)
			{
				data.AttackIsFristAttack = Convert.ToBoolean(json["AttackIsFristAttack"]);
			}
			if (json.ContainsKey("AttackIsGrow") && json["AttackIsGrow"] != null)
			{
				data.AttackIsGrow = Convert.ToBoolean(json["AttackIsGrow"]);
			}
			if (json.ContainsKey("AttackIsGuard") && json["AttackIsGuard"] != null)
			{
				data.AttackIsGuard = Convert.ToBoolean(json["AttackIsGuard"]);
			}
			if (json.ContainsKey("AttackIsPreferment") && json["AttackIsPreferment"] != null)
			{
				data.AttackIsPreferment = Convert.ToBoolean(json["AttackIsPreferment"]);
			}
			if (json.ContainsKey("AttackPiercingDamage") && json["AttackPiercingDamage"] != null)
			{
				data.AttackPiercingDamage = Convert.ToInt32(json["AttackPiercingDamage"]);
			}
			if (json.ContainsKey("DefendTeam") && json["DefendTeam"] != null)
			{
				data.DefendTeam = (ePlayTeamType)(int)json["DefendTeam"];
			}
			if (json.ContainsKey("DefendNumber") && json["DefendNumber"] != null)
			{
				data.DefendNumber = Convert.ToInt32(json["DefendNumber"]);
			}
			if (json.ContainsKey("DefendDamage") && json["DefendDamage"] != null)
			{
				data.DefendDamage = Convert.ToInt32(json["DefendDamage"]);
			}
			if (json.ContainsKey("DefendPower") && json["DefendPower"] != null)
			{
				data.DefendPower = Convert.ToInt32(json["DefendPower"]);
			}
			if (json.ContainsKey("DefendIsShield") && json["DefendIsShield"] != null)
			{
				data.DefendIsShield = Convert.ToBoolean(json["DefendIsShield"]);
			}
			if (json.ContainsKey("DefendIsFristAttack") && json["DefendIsFristAttack"] != null)
			{
				data.DefendIsFristAttack = Convert.ToBoolean(json["DefendIsFristAttack"]);
			}
			if (json.ContainsKey("DefendIsGrow") && json["DefendIsGrow"] != null)
			{
				data.DefendIsGrow = Convert.ToBoolean(json["DefendIsGrow"]);
			}
			if (json.ContainsKey("LeaderTeam") && json["LeaderTeam"] != null)
			{
				data.LeaderTeam = (ePlayTeamType)(int)json["LeaderTeam"];
			}
			if (json.ContainsKey("LeaderDamage") && json["LeaderDamage"] != null)
			{
				data.LeaderDamage = Convert.ToInt32(json["LeaderDamage"]);
			}
			if (json.ContainsKey("LeaderPower") && json["LeaderPower"] != null)
			{
				data.LeaderPower = Convert.ToInt32(json["LeaderPower"]);
			}
			// Events is the only nested member of a battle entry. It gets the same skip-null,
			// replace-the-list handling as the top-level message lists.
			if (json.ContainsKey("Events") && json["Events"] != null)
			{
				List<object> list = (List<object>)json["Events"];
				data.Events = new List<PlayEvent>();
				foreach (var item in list)
				{
					Dictionary<string, object> childJson = (Dictionary<string, object>)item;
					if(childJson == null)continue;
					PlayEvent entry = new PlayEvent();
					Deserialize_PlayEvent(ref entry,childJson);
					data.Events.Add(entry);
				}
			}
		}
		/// <summary>
		/// A battle message nests two levels. Each BattleEventInfo in Battles is written through
		/// Serialize_BattleEventInfo, which embeds that battle's own Events list. CostDrawEvents
		/// and Arranges are separate top-level PlayEvent lists under D and E.
		/// </summary>
		public static void Serialize_StartPlayBattleOneWayMessage(StartPlayBattleOneWayMessage data, ref Dictionary<string, object> json)
		{
			json["A"] = (int)data.Team;
			if (data.Battles != null)
			{
				List<object> list = new List<object>();
				foreach (var item in data.Battles)
				{
					if (item == null)continue;
					Dictionary<string, object> childJson = new Dictionary<string, object>();
					Serialize_BattleEventInfo(item,ref childJson);
					list.Add(childJson);
				}
				json["B"] = list;
			}
			if (data.TriggerGroups != null)
			{
				List<object> list = new List<object>();
				foreach (var item in data.TriggerGroups)
				{
					if (item == null)continue;
					Dictionary<string, object> childJson = new Dictionary<string, object>();
					Serialize_TriggerGroupData(item,ref childJson);
					list.Add(childJson);
				}
				json["C"] = list;
			}
			if (data.CostDrawEvents != null)
			{
				List<object> list = new List<object>();
				foreach (var item in data.CostDrawEvents)
				{
					if (item == null)continue;
					Dictionary<string, object> childJson = new Dictionary<string, object>();
					Serialize_PlayEvent(item,ref childJson);
					list.Add(childJson);
				}
				json["D"] = list;
			}
			if (data.Arranges != null)
			{
				List<object> list = new List<object>();
				foreach (var item in data.Arranges)
				{
					if (item == null)continue;
					Dictionary<string, object> childJson = new Dictionary<string, object>();
					Serialize_PlayEvent(item,ref childJson);
					list.Add(childJson);
				}
				json["E"] = list;
			}
		}
		/// <summary>
		/// The lists under B to E are rebuilt independently. If only D is present, Battles,
		/// TriggerGroups and Arranges keep their prior values.
		/// </summary>
		public static void Deserialize_StartPlayBattleOneWayMessage(ref StartPlayBattleOneWayMessage data, Dictionary<string, object> json)
		{
			if (json.ContainsKey("A") && json["A"] != null)
			{
				data.Team = (ePlayTeamType)(int)json["A"];
			}
			if (json.ContainsKey("B") && json["B"] != null)
			{
				List<object> list = (List<object>)json["B"];
				data.Battles = new List<BattleEventInfo>();
				foreach (var item in list)
				{
					Dictionary<string, object> childJson = (Dictionary<string, object>)item;
					if(childJson == null)continue;
					BattleEventInfo entry = new BattleEventInfo();
					// Each battle entry starts as a new BattleEventInfo, so any field whose key
					// that child lacks keeps its default value.
					Deserialize_BattleEventInfo(ref entry,childJson);
					data.Battles.Add(entry);
				}
			}
			if (json.ContainsKey("C") && json["C"] != null)
			{
				List<object> list = (List<object>)json["C"];
				data.TriggerGroups = new List<TriggerGroupData>();
				foreach (var item in list)
				{
					Dictionary<string, object> childJson = (Dictionary<string, object>)item;
					if(childJson == null)continue;
					TriggerGroupData entry = new TriggerGroupData();
					Deserialize_TriggerGroupData(ref entry,childJson);
					data.TriggerGroups.Add(entry);
				}
			}
			if (json.ContainsKey("D") && json["D"] != null)
			{
				List<object> list = (List<object>)json["D"];
				data.CostDrawEvents = new List<PlayEvent>();
				foreach (var item in list)
				{
					Dictionary<string, object> childJson = (Dictionary<string, object>)item;
					if(childJson == null)continue;
					PlayEvent entry = new PlayEvent();
					Deserialize_PlayEvent(ref entry,childJson);
					data.CostDrawEvents.Add(entry);
				}
			}
			if (json.ContainsKey("E") && json["E"] != null)
			{
				List<object> list = (List<object>)json["E"];
				data.Arranges = new List<PlayEvent>();
				foreach (var item in list)
				{
					Dictionary<string, object> childJson = (Dictionary<string, object>)item;
					if(childJson == null)continue;
					PlayEvent entry = new PlayEvent();
					Deserialize_PlayEvent(ref entry,childJson);
					data.Arranges.Add(entry);
				}
			}
		}
		public static void Serialize_EndPlayBattleOneWayMessage(EndPlayBattleOneWayMessage data, ref Dictionary<string, object> json)
		{
		}
		public static void Deserialize_EndPlayBattleOneWayMessage(ref EndPlayBattleOneWayMessage data, Dictionary<string, object> json)
		{
		}
		/// <summary>
		/// The two hand counts are plain ints written unconditionally. A count of 0 is still sent
		/// as C = 0 and read back as 0 instead of being left unchanged.
		/// </summary>
		public static void Serialize_StartPlayRecoveryOneWayMessage(StartPlayRecoveryOneWayMessage data, ref Dictionary<string, object> json)
		{
			json["A"] = (int)data.Team;
			if (data.Events != null)
			{
				List<object> list = new List<object>();
				foreach (var item in data.Events)
				{
					if (item == null)continue;
					Dictionary<string, object> childJson = new Dictionary<string, object>();
					Serialize_PlayEvent(item,ref childJson);
					list.Add(childJson);
				}
				json["B"] = list;
			}
			json["C"] = data.RedHandCardCount;
			json["D"] = data.BlueHandCardCount;
		}
		public static void Deserialize_StartPlayRecoveryOneWayMessage(ref StartPlayRecoveryOneWayMessage data, Dictionary<string, object> json)
		{
			if (json.ContainsKey("A") && json["A"] != null)
			{
				data.Team = (ePlayTeamType)(int)json["A"];
			}
			if (json.ContainsKey("B") && json["B"] != null)
			{
				List<object> list = (List<object>)json["B"];
				data.Events = new List<PlayEvent>();
				foreach (var item in list)
				{
					Dictionary<string, object> childJson = (Dictionary<string, object>)item;
					if(childJson == null)continue;
					PlayEvent entry = new PlayEvent();
					Deserialize_PlayEvent(ref entry,childJson);
					data.Events.Add(entry);
				}
			}
			if (json.ContainsKey("C") && json["C"] != null)
			{
				// Convert.ToInt32 lets a count decoded as long or double still be read, and a
				// count beyond the int range throws.
				data.RedHandCardCount = Convert.ToInt32(json["C"]);
			}
			if (json.ContainsKey("D") && json["D"] != null)
			{
				data.BlueHandCardCount = Convert.ToInt32(json["D"]);
			}
		}
		/// <summary>
		/// All three values are value-type fields and always written, so this message never omits a
		/// key.
		/// </summary>
		public static void Serialize_EndPlayRecoveryOneWayMessage(EndPlayRecoveryOneWayMessage data, ref Dictionary<string, object> json)
		{
			json["A"] = (int)data.Team;
			json["B"] = data.HandCount;
			json["C"] = data.GraveCount;
		}
		public static void Deserialize_EndPlayRecoveryOneWayMessage(ref EndPlayRecoveryOneWayMessage data, Dictionary<string, object> json)
		{
			if (json.ContainsKey("A") && json["A"] != null)
			{
				data.Team = (ePlayTeamType)(int)json["A"];
			}
			if (json.ContainsKey("B") && json["B"] != null)
			{
				data.HandCount = Convert.ToInt32(json["B"]);
			}
			if (json.ContainsKey("C") && json["C"] != null)
			{
				data.GraveCount = Convert.ToInt32(json["C"]);
			}
		}
		/// <summary>
		/// This message has no team field, so its letters start at A with Events. The same letter
		/// therefore means a different field here than in the defend messages.
		/// </summary>
		public static void Serialize_PlayMainCreatureOneWayMessage(PlayMainCreatureOneWayMessage data, ref Dictionary<string, object> json)
		{
			if (data.Events != null)
			{
				List<object> list = new List<object>();
				foreach (var item in data.Events)
				{
					if (item == null)continue;
					Dictionary<string, object> childJson = new Dictionary<string, object>();
					Serialize_PlayEvent(item,ref childJson);
					list.Add(childJson);
				}
				json["A"] = list;
			}
			if (data.TriggerGroups != null)
			{
				List<object> list = new List<object>();
				foreach (var item in data.TriggerGroups)
				{
					if (item == null)continue;
					Dictionary<string, object> childJson = new Dictionary<string, object>();
					Serialize_TriggerGroupData(item,ref childJson);
					list.Add(childJson);
				}
				json["B"] = list;
			}
		}
		public static void Deserialize_PlayMainCreatureOneWayMessage(ref PlayMainCreatureOneWayMessage data, Dictionary<string, object> json)
		{
			if (json.ContainsKey("A") && json["A"] != null)
			{
				List<object> list = (List<object>)json["A"];
				data.Events = new List<PlayEvent>();
				foreach (var item in list)
				{
					Dictionary<string, object> childJson = (Dictionary<string, object>)item;
					if(childJson == null)continue;
					PlayEvent entry = new PlayEvent();
					Deserialize_PlayEvent(ref entry,childJson);
					data.Events.Add(entry);
				}
			}
			if (json.ContainsKey("B") && json["B"] != null)
			{
				List<object> list = (List<object>)json["B"];
				data.TriggerGroups = new List<TriggerGroupData>();
				foreach (var item in list)
				{
					Dictionary<string, object> childJson = (Dictionary<string, object>)item;
					if(childJson == null)continue;
					TriggerGroupData entry = new TriggerGroupData();
					Deserialize_TriggerGroupData(ref entry,childJson);
					data.TriggerGroups.Add(entry);
				}
			}
		}
		/// <summary>
		/// Choice is a single nested object, not a list. A null Choice omits A entirely, and a
		/// non-null one becomes one child dictionary via Serialize_ChoiceData.
		/// </summary>
		public static void Serialize_PlayMainFocusOneWayMessage(PlayMainFocusOneWayMessage data, ref Dictionary<string, object> json)
		{
			if (data.Choice != null)
			{
				Dictionary<string, object> childJson = new Dictionary<string, object>();
				Serialize_ChoiceData(data.Choice, ref childJson);
				json["A"] = childJson;
			}
			if (data.Effects != null)
			{
				List<object> list = new List<object>();
				foreach (var item in data.Effects)
				{
					if (item == null)continue;
					Dictionary<string, object> childJson = new Dictionary<string, object>();
					Serialize_PlayCardEffect(item,ref childJson);
					list.Add(childJson);
				}
				json["B"] = list;
			}
			if (data.TriggerGroups != null)
			{
				List<object> list = new List<object>();
				foreach (var item in data.TriggerGroups)
				{
					if (item == null)continue;
					Dictionary<string, object> childJson = new Dictionary<string, object>();
					Serialize_TriggerGroupData(item,ref childJson);
					list.Add(childJson);
				}
				json["C"] = list;
			}
		}
		public static void Deserialize_PlayMainFocusOneWayMessage(ref PlayMainFocusOneWayMessage data, Dictionary<string, object> json)
		{
			// The child is cast directly from the A value without another null check, because the
			// guard above already ruled out null. A non-dictionary value throws
			// InvalidCastException.
			if (json.ContainsKey("A") && json["A"] != null)
			{
				Dictionary<string, object> childJson = (Dictionary<string, object>)json["A"];
				data.Choice = new ChoiceData();
				// Passing data.Choice by ref lets the helper fill or replace the ChoiceData just
				// stored in the field. This works only because Choice is a field, since a property
				// cannot be passed by ref.
				Deserialize_ChoiceData(ref data.Choice, childJson);
			}
			if (json.ContainsKey("B") && json["B"] != null)
			{
				List<object> list = (List<object>)json["B"];
				data.Effects = new List<PlayCardEffect>();
				foreach (var item in list)
				{
					Dictionary<string, object> childJson = (Dictionary<string, object>)item;
					if(childJson == null)continue;
					// Effects here are PlayCardEffect entries, each built fresh and filled by
					// Deserialize_PlayCardEffect, with null elements skipped as in the other
					// lists.
					PlayCardEffect entry = new PlayCardEffect();
					Deserialize_PlayCardEffect(ref entry,childJson);
					data.Effects.Add(entry);
				}
			}
			if (json.ContainsKey("C") && json["C"] != null)
			{
				List<object> list = (List<object>)json["C"];
				data.TriggerGroups = new List<TriggerGroupData>();
				foreach (var item in list)
				{
					Dictionary<string, object> childJson = (Dictionary<string, object>)item;
					if(childJson == null)continue;
					TriggerGroupData entry = new TriggerGroupData();
					Deserialize_TriggerGroupData(ref entry,childJson);
					data.TriggerGroups.Add(entry);
				}
			}
		}
		/// <summary>
		/// Compared with the focus message this one has no Choice, so Effects moves from B to A and
		/// TriggerGroups from C to B.
		/// </summary>
		public static void Serialize_PlayMainChoiceOneWayMessage(PlayMainChoiceOneWayMessage data, ref Dictionary<string, object> json)
		{
			if (data.Effects != null)
			{
				List<object> list = new List<object>();
				foreach (var item in data.Effects)
				{
					if (item == null)continue;
					Dictionary<string, object> childJson = new Dictionary<string, object>();
					Serialize_PlayCardEffect(item,ref childJson);
					list.Add(childJson);
				}
				json["A"] = list;
			}
			if (data.TriggerGroups != null)
			{
				List<object> list = new List<object>();
				foreach (var item in data.TriggerGroups)
				{
					if (item == null)continue;
					Dictionary<string, object> childJson = new Dictionary<string, object>();
					Serialize_TriggerGroupData(item,ref childJson);
					list.Add(childJson);
				}
				json["B"] = list;
			}
		}
		public static void Deserialize_PlayMainChoiceOneWayMessage(ref PlayMainChoiceOneWayMessage data, Dictionary<string, object> json)
		{
			if (json.ContainsKey("A") && json["A"] != null)
			{
				List<object> list = (List<object>)json["A"];
				data.Effects = new List<PlayCardEffect>();
				foreach (var item in list)
				{
					Dictionary<string, object> childJson = (Dictionary<string, object>)item;
					if(childJson == null)continue;
					PlayCardEffect entry = new PlayCardEffect();
					Deserialize_PlayCardEffect(ref entry,childJson);
					data.Effects.Add(entry);
				}
			}
			if (json.ContainsKey("B") && json["B"] != null)
			{
				List<object> list = (List<object>)json["B"];
				data.TriggerGroups = new List<TriggerGroupData>();
				foreach (var item in list)
				{
					Dictionary<string, object> childJson = (Dictionary<string, object>)item;
					if(childJson == null)continue;
					TriggerGroupData entry = new TriggerGroupData();
					Deserialize_TriggerGroupData(ref entry,childJson);
					data.TriggerGroups.Add(entry);
				}
			}
		}
		/// <summary>
		/// Equip and Target are both card records written through Serialize_PlayCardData into
		/// separate child dictionaries under A and B, and a null one is left out. Effects here are
		/// EffectData, not the PlayCardEffect entries used by the focus and choice messages.
		/// </summary>
		public static void Serialize_PlayMainEquipOneWayMessage(PlayMainEquipOneWayMessage data, ref Dictionary<string, object> json)
		{
			if (data.Equip != null)
			{
				Dictionary<string, object> childJson = new Dictionary<string, object>();
				Serialize_PlayCardData(data.Equip, ref childJson);
				json["A"] = childJson;
			}
			if (data.Target != null)
			{
				Dictionary<string, object> childJson = new Dictionary<string, object>();
				Serialize_PlayCardData(data.Target, ref childJson);
				json["B"] = childJson;
			}
			if (data.Effects != null)
			{
				List<object> list = new List<object>();
				foreach (var item in data.Effects)
				{
					if (item == null)continue;
					Dictionary<string, object> childJson = new Dictionary<string, object>();
					Serialize_EffectData(item,ref childJson);
					list.Add(childJson);
				}
				json["C"] = list;
			}
			// IsShield is always written, so key D is present whether or not the lists around it
			// are.
			json["D"] = data.IsShield;
			if (data.Events != null)
			{
				List<object> list = new List<object>();
				foreach (var item in data.Events)
				{
					if (item == null)continue;
					Dictionary<string, object> childJson = new Dictionary<string, object>();
					Serialize_PlayEvent(item,ref childJson);
					list.Add(childJson);
				}
				// The final key F holds trigger groups. As elsewhere here, null entries are
				// skipped and a null list writes no key.
				json["E"] = list;
			}
			if (data.TriggerGroups != null)
			{
				List<object> list = new List<object>();
				foreach (var item in data.TriggerGroups)
				{
					if (item == null)continue;
					Dictionary<string, object> childJson = new Dictionary<string, object>();
					Serialize_TriggerGroupData(item,ref childJson);
					list.Add(childJson);
				}
				json["F"] = list;
			}
		}
	}
}
