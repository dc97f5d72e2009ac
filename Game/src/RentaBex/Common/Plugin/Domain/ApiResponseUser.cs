namespace RentaBex.Common.Plugin.Domain
{
	using System;

	/// <summary>
	///   A player as the API returns it: the account (login_name, email, avatar) or a leaderboard
	///   row (name, avatar, rank, score, context).
	/// </summary>
	[Serializable]
	public class ApiResponseUser
	{
		/// <summary>
		///   The account id.
		/// </summary>
		public long user_id;

		public string login_name;

		public string email;

		/// <summary>
		///   The avatar URL.
		/// </summary>
		public string avatar;

		/// <summary>
		///   The name shown on a leaderboard row.
		/// </summary>
		public string name;

		public long rank;

		public long score;

		/// <summary>
		///   The context sent with the score.
		/// </summary>
		public string context;
	}
}
