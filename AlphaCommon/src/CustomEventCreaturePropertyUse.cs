using System;
using System.Collections.Generic;

/// <summary>
/// 특성 쓰기
/// A 카드의 진영
/// B 카드의 넘버
/// C 특성 타입
/// D 임시여부
/// </summary>
namespace AlphaCommon
{
	/// <summary>
	/// Same A to D layout as the remove event; only Category tells the two apart.
	/// </summary>
	public class CustomEventCreaturePropertyUse : IEvent
	{
		public ePlayTeamType CreatureTeam; // A
		public int CreatureNumber; // B
		public ePropertyType PropertyType; // C
		public bool IsTemp; // D
    public CustomEventCreaturePropertyUse()
		{
			Category = PlayEventType.CreaturePropertyUse;
		}

		/// <summary>
		/// All four keys are required; a missing one throws KeyNotFoundException and leaves earlier
		/// fields already set.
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

			// Clear keeps Add from throwing on a duplicate key.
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
