using System;
using System.Collections.Generic;

/// <summary>
/// A 진영(ePlayTeamType)
/// B 소울 차감
/// C 현재 소울
/// </summary>
namespace AlphaCommon
{
	/// <summary>
	/// Carries the amount taken and the resulting total, with the same keys as the add event.
	/// </summary>
	public class CustomEventSoulSub : IEvent
	{
		public ePlayTeamType EventTeam; // A
		public int SubSoul; // B
		public int Soul; // C
    public CustomEventSoulSub()
		{
			Category = PlayEventType.SoulSub;
		}

		/// <summary>
		/// Keys A, B and C are required; a missing one throws KeyNotFoundException.
		/// </summary>
		public override void BaseToCustom(Dictionary<string, int> datas)
		{
			// A 진영(ePlayTeamType)
			EventTeam = ((ePlayTeamType)datas["A"]);

			// B 소울 차감
			SubSoul = datas["B"];

			// C 현재 소울
			Soul = datas["C"];
		}
		
		public override PlayEvent ToBaseCast()
		{
			PlayEvent playEvent = new PlayEvent();

			playEvent.Category = Category;

			// Clear first so Add never meets an existing key.
			playEvent.Datas.Clear();
			// A 진영(ePlayTeamType)
			playEvent.Datas.Add("A", Convert.ToInt32(EventTeam));

			// B 소울 차감
			playEvent.Datas.Add("B", SubSoul);

			// C 현재 소울
			playEvent.Datas.Add("C", Soul);

			return playEvent;
		}
  }
}
