namespace RentaBex.Common.Plugin.Domain
{
	using System;
	using UnityEngine;

	/// <summary>
	/// Online save data.
	/// </summary>
	[Serializable]
	public class OnlineSaveData
	{
		// Gaming stats
		public int gamesTotal;
		public int gamesWon;

		// Stat resets
		public int statResets;

		/// <summary>
		/// Compare with another OnlineSaveData by priority and return the right one.
		/// </summary>
		/// <param name="other"></param>
		/// <returns></returns>
		public OnlineSaveData CompareAndGetNewer(OnlineSaveData other)
		{
			// Higher statResets wins; on equal resets, more games played wins, and a full tie
			// keeps this instance. E.g. 1 reset/5 games beats 0 resets/40 games. other must not be
			// null.
			if (this.statResets > other.statResets 
				|| (this.statResets == other.statResets && this.gamesTotal >= other.gamesTotal))
			{
				return this;
			}
			
			return other;
		}

		#region Operator
		/// <summary>
		/// Equality overload operator.
		/// </summary>
		/// <returns><c>true</c>, if == was operatored, <c>false</c> otherwise.</returns>
		/// <param name="s1">S1.</param>
		/// <param name="s2">S2.</param>
		public static bool operator ==(OnlineSaveData s1, OnlineSaveData s2)
		{
			// If both are null, or both are same instance, return true.
			if (System.Object.ReferenceEquals(s1, null) && System.Object.ReferenceEquals(s2, null)) {
				return true;
			}
			
			// If one is null, but not both, return false.
			if (System.Object.ReferenceEquals(s1, null) || System.Object.ReferenceEquals(s2, null)) {
				return false;
			}

			// Value equality over all three counters, so distinct instances with equal counts
			// compare equal.
			return s1.gamesTotal == s2.gamesTotal 
				&& s1.gamesWon == s2.gamesWon
				&& s1.statResets == s2.statResets;
		}

		/// <summary>
		/// Inequality overload operator.
		/// </summary>
		/// <returns><c>true</c>, if != was operatored, <c>false</c> otherwise.</returns> 
		/// <param name="s1">S1.</param>
		/// <param name="s2">S2.</param>
		public static bool operator !=(OnlineSaveData s1, OnlineSaveData s2)
		{
			return (!(s1 == s2));
		}
		#endregion Operator
	}
}
