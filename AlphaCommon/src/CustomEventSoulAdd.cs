using System;
using System.Collections.Generic;

/// <summary>
/// A 진영(ePlayTeamType)
/// B 소울 추가
/// C 현재 소울
/// </summary>
namespace AlphaCommon
{
	/// <summary>
	/// Carries both the amount added and the resulting total, so a reader does not need to sum them
	/// itself.
	/// </summary>
	public class CustomEventSoulAdd : IEvent
	{
		public ePlayTeamType EventTeam; // A
		public int AddSoul; // B
		public int Soul; // C
        public CustomEventSoulAdd()
		{
			Category = PlayEventType.SoulAdd;
		}

		/// <summary>
		/// Keys A, B and C must all exist or the indexer throws.
		/// </summary>
		public override void BaseToCustom(Dictionary<string, int> datas)
		{
			// A 진영(ePlayTeamType)
			EventTeam = ((ePlayTeamType)datas["A"]);

			// B 소울 추가
			AddSoul = datas["B"];

			// C 현재 소울
			Soul = datas["C"];
		}
		
		public override PlayEvent ToBaseCast()
		{
			PlayEvent playEvent = new PlayEvent();

			playEvent.Category = Category;

			// Clear keeps Add from failing on a duplicate key.
			playEvent.Datas.Clear();
			// A 진영(ePlayTeamType)
			playEvent.Datas.Add("A", Convert.ToInt32(EventTeam));

			// B 소울 추가
			playEvent.Datas.Add("B", AddSoul);

			// C 현재 소울
			playEvent.Datas.Add("C", Soul);

			return playEvent;
		}
  }
}
