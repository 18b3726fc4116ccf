using System;
using System.Collections.Generic;

/// <summary>
/// 턴 시작 이벤트
/// A 진영(ePlayTeamType)
/// B 서브 스테이트(ePlaySubStateType)
/// </summary>
namespace AlphaCommon
{
	/// <summary>
	/// Two enums sent as ints under A and B; neither cast checks that the value is defined.
	/// </summary>
	public class CustomEventTurnStart : IEvent
	{
		public ePlayTeamType ActiveTeam; // A
		public ePlaySubStateType SubState; // B
    public CustomEventTurnStart()
		{
			Category = PlayEventType.TurnStart;
		}

		/// <summary>
		/// Both keys must be present or the indexer throws.
		/// </summary>
		public override void BaseToCustom(Dictionary<string, int> datas)
		{
			// A 진영(ePlayTeamType)
			ActiveTeam = ((ePlayTeamType)datas["A"]);

			// B 서브 스테이트(ePlaySubStateType)
			SubState = ((ePlaySubStateType)datas["B"]);
		}
		
		public override PlayEvent ToBaseCast()
		{
			PlayEvent playEvent = new PlayEvent();

			playEvent.Category = Category;

			// Clear keeps Add from throwing on a repeated key.
			playEvent.Datas.Clear();
			// A 진영(ePlayTeamType)
			playEvent.Datas.Add("A", Convert.ToInt32(ActiveTeam));

			// B 서브 스테이트(ePlaySubStateType)
			playEvent.Datas.Add("B", Convert.ToInt32(SubState));

			return playEvent;
		}
  }
}
