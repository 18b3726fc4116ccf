using System;
using System.Collections.Generic;

/// <summary>
/// 크리쳐 특성 제거
/// A 카드의 진영
/// B 카드의 넘버
/// C 특성 타입
/// D 임시여부
/// </summary>
namespace AlphaCommon
{
	/// <summary>
	/// Each field travels as an int under a one-letter key, so the keys used here must match those
	/// in BaseToCustom on the other side.
	/// </summary>
	public class CustomEventCreaturePropertyRemove : IEvent
	{
		public ePlayTeamType CreatureTeam; // A
		public int CreatureNumber; // B
		public ePropertyType PropertyType; // C
		public bool IsTemp; // D
    public CustomEventCreaturePropertyRemove()
		{
			Category = PlayEventType.CreaturePropertyRemove;
		}

		/// <summary>
		/// Every key A to D must be present, or the dictionary indexer throws KeyNotFoundException;
		/// enum casts accept any int without checking.
		/// </summary>
		public override void BaseToCustom(Dictionary<string, int> datas)
		{
			// A 카드의 진영
			CreatureTeam = ((ePlayTeamType)datas["A"]);

			// B 카드의 넘버
			CreatureNumber = datas["B"];

			// C 특성 타입
			PropertyType = ((ePropertyType)datas["C"]);

			// D 임시여부
			IsTemp = Convert.ToBoolean(datas["D"]);
		}
		
		public override PlayEvent ToBaseCast()
		{
			PlayEvent playEvent = new PlayEvent();

			playEvent.Category = Category;

			// Clearing first means Add never meets a key already present, which would throw
			// ArgumentException.
			playEvent.Datas.Clear();
			// A 카드의 진영
			playEvent.Datas.Add("A", Convert.ToInt32(CreatureTeam));

			// B 카드의 넘버
			playEvent.Datas.Add("B", CreatureNumber);

			// C 특성 타입
			playEvent.Datas.Add("C", Convert.ToInt32(PropertyType));

			// D 임시여부
			playEvent.Datas.Add("D", Convert.ToInt32(IsTemp));

			return playEvent;
		}
  }
}
