namespace RentaBex.Common.Plugin.Network
{
	using System;

	/// <summary>
	/// Where one platform's cross-promotion service answers; set in the inspector.
	/// </summary>
	[Serializable]
	public class NetworkParameters
	{
		/// <summary>
		/// Base address of the service, without a trailing slash; routes are appended to it.
		/// </summary>
		public string url;
	}
}
