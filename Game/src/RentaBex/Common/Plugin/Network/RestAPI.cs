namespace RentaBex.Common.Plugin.Network
{
	using System;
	using CrossPromoBackend;
	using LitJson;

	/// <summary>
	/// Client of the publisher's cross-promotion service at the address its NetworkParameters
	/// give. Answers come back through the callbacks: the JSON body read as the asked type, or the
	/// reason of the failure.
	/// </summary>
	public class RestAPI
	{
		/// <summary>
		/// Route of the catalogue of promoted games (a JSON array of products).
		/// </summary>
		public const string PRODUCTS_ROUTE = "/products";

		private const int STATUS_OK = 200;

		private readonly NetworkParameters _parameters;

		public RestAPI(NetworkParameters parameters)
		{
			// Unity gives an unset serialized field an empty instance; the same is done here.
			_parameters = parameters ?? new NetworkParameters();
		}

		/// <summary>
		/// Gets route (relative to the service address) and reads its JSON body as T.
		/// </summary>
		public void Get<T>(string route, Action<T> onSuccess, Action<string> onError)
		{
			CrossPromoResponse response = CrossPromoServer.Get(_parameters.url + route);
			if (response.StatusCode != STATUS_OK)
			{
				onError(string.Format("{0} answered {1}", route, response.StatusCode));
				return;
			}

			T value;
			try
			{
				value = JsonMapper.ToObject<T>(response.Text);
			}
			catch (Exception e)
			{
				onError(string.Format("{0}: {1}", route, e.Message));
				return;
			}
			onSuccess(value);
		}

		/// <summary>
		/// Downloads the file at an absolute address (such as a banner image).
		/// </summary>
		public void GetData(string url, Action<byte[]> onSuccess, Action<string> onError)
		{
			CrossPromoResponse response = CrossPromoServer.Get(url);
			if (response.StatusCode != STATUS_OK)
			{
				onError(string.Format("{0} answered {1}", url, response.StatusCode));
				return;
			}
			onSuccess(response.Data);
		}
	}
}
