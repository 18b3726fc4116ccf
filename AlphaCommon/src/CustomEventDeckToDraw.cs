using System;
using System.Collections.Generic;

/// <summary>
/// A 진영
/// B DrawCardKey
/// C DrawCardNumber
/// D DeckCount
/// </summary>
namespace AlphaCommon
{
	/// <summary>
	/// DrawCardKey and DrawCardNumber are separate ints; DeckCount is carried as given, not
	/// computed here.
	/// </summary>
	public class CustomEventDeckToDraw : IEvent
	{
		public ePlayTeamType EventTeam; // A
		public int DrawCardKey; // B
		public int DrawCardNumber; // C
		public int DeckCount; // D

		public CustomEventDeckToDraw()
		{
			Category = PlayEventType.DeckToDraw;
		}

		/// <summary>
		/// Keys A to D must all exist; enum cast of A is unchecked.
		/// </summary>
		public override void BaseToCustom(Dictionary<string, int> datas)
		{
			// A 진영
			EventTeam = (ePlayTeamType)datas["A"];

			// B DrawCardKey
			DrawCardKey = datas["B"];

			// C DrawCardNumber
			DrawCardNumber = datas["C"];

			// D DeckCount
			DeckCount = datas["D"];
		}
		
		public override PlayEvent ToBaseCast()
		{
			PlayEvent playEvent = new PlayEvent();

			playEvent.Category = Category;

			// Clearing before Add avoids an ArgumentException on a repeated key.
			playEvent.Datas.Clear();
			// A 진영
			playEvent.Datas.Add("A", Convert.ToInt32(EventTeam));

			// B DrawCardKey
			playEvent.Datas.Add("B", DrawCardKey);

			// C DrawCardNumber
			playEvent.Datas.Add("C", DrawCardNumber);

			// D DeckCount
			playEvent.Datas.Add("D", DeckCount);

			return playEvent;
		}
  }
}
