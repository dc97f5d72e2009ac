namespace SYVIVO
{
	/// <summary>
	/// The plugin's regional endpoints; initWithTrackid sends the member's name.
	/// </summary>
	public enum LocalEnv { DEV, EU, US, BR, SG, PREPROD }

	public enum PurchaseType { app, charge, subscription, basket }

	public enum PaymentType { none, store, creditCard, visa, mastercard, paypal, buyster, other, check, swiftTransfert }

	public enum ShareType { facebook, viadeo, foursquare, googleplus, instagram, linkedin, pinterest, twitter, vine }
}
