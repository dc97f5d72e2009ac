/*
 * Keeps a subscription label and extra JSON text as two strings that start empty; setters store
 * any value, null included, and getters return it unchanged.
 */
namespace SYVIVO
{
	/// <summary>
	/// Payload of trackSubscription and trackUnsubscription.
	/// </summary>
	public class SYVIVOSubscriptionDataObject
	{
		private string subscriptionLabel;
		private string jsonData;

		public SYVIVOSubscriptionDataObject()
		{
			this.subscriptionLabel = string.Empty;
			this.jsonData = string.Empty;
		}

		public string getSubscriptionLabel()
		{
			return this.subscriptionLabel;
		}

		public void setSubscriptionLabel(string subscriptionLabel)
		{
			this.subscriptionLabel = subscriptionLabel;
		}

		public string getJsonData()
		{
			return this.jsonData;
		}

		public void setJsonData(string jsonData)
		{
			this.jsonData = jsonData;
		}
	}
}
