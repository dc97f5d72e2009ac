namespace RentaBex.Common.Plugin.Domain
{
	using System;

	/// <summary>
	/// Represents the data related to the Play Real Achievement.
	/// </summary>
	[Serializable]
	public class PlayRealAchievements
	{
		/******************************
	     * ATTRIBUTES - PUBLIC
	     ******************************/	
		
		/// <summary>
		/// The achievements.
		/// </summary>
	    public PlayRealAchievement[] achievements;
	}

	/// <summary>
	/// One entry of PlayRealAchievements.achievements; public fields on a Serializable class let
	/// Unity serialization populate tag and id.
	/// </summary>
	[Serializable]
	public class PlayRealAchievement
	{
		/******************************
	     * ATTRIBUTES - PUBLIC
	     ******************************/	

		/// <summary>
		/// The tag.
		/// </summary>
	    public string tag; 
		
		/// <summary>
		/// The identifier.
		/// </summary>
	    public long id;
	}
}
