/*
 * Serializable holder for a single `dlc` string, empty by default.
 */
using System;

namespace Common
{
		[Serializable]
		public class EncodedLeaderboardContext
		{
			public string dlc = string.Empty;
		}
}
