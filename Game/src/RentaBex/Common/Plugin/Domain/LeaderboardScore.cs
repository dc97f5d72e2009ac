namespace RentaBex.Common.Plugin.Domain
{
	using System;
	using UnityEngine;
	/// <summary>
	///   Represents the data in the leaderboard as returned by the API.
	/// </summary>
	[Serializable]
	public class LeaderboardScore
	{
		/// <summary>
		///   The ranking of the leaderboard.
		/// </summary>
		public long rank;
		/// <summary>
		///   The score of the leaderboard.
		/// </summary>
		public long score;
		/// <summary>
		///   The context of the leaderboard.
		/// </summary>
		public string context;
	}
}
