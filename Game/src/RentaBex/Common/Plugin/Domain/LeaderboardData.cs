namespace RentaBex.Common.Plugin.Domain
{
	using System;
	using UnityEngine;

	/// <summary>
	///   Represents the data related to the friends leaderboard.
	/// </summary>
	[Serializable]
	public class LeaderboardData
	{
		/******************************
		 * ATTRIBUTES - PUBLIC
		 ******************************/

		/// <summary>
		///   The players.
		/// </summary>
		public ApiResponseUser[] players;

		/// <summary>
		///   The total.
		/// </summary>
		public int total;
	}
}
