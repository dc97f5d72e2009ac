/*
 * Holds one purchase as ten mutable fields: two enum choices, four float amounts and four strings.
 * The constructor gives each field a neutral value, and callers overwrite the ones they need
 * through the setters. The getters return what was stored without any check or conversion.
 */
namespace SYVIVO
{
	/// <summary>
	/// Payload of trackPurchase; the bridge passes its values to the plugin by position.
	/// </summary>
	public class SYVIVOPurchaseDataObject
	{
		private PurchaseType purchaseType;
		private PaymentType paymentType;
		private float purchasePrice;
		private string purchaseCurrency;
		private string purchaseDescription;
		private string jsonData;
		private float purchaseCredits;
		private float priceVoucher;
		private float creditVoucher;
		private string promoCode;

		/// <summary>
		/// Both enum defaults are their type's first member (value 0), and every amount starts at
		/// 0. An untouched object therefore describes a zero-price app purchase with
		/// PaymentType.none and empty text fields.
		/// </summary>
		public SYVIVOPurchaseDataObject()
		{
			this.purchaseType = PurchaseType.app;
			this.paymentType = PaymentType.none;
			this.purchasePrice = 0f;
			this.purchaseCurrency = string.Empty;
			this.purchaseDescription = string.Empty;
			this.jsonData = string.Empty;
			this.purchaseCredits = 0f;
			this.priceVoucher = 0f;
			this.creditVoucher = 0f;
			this.promoCode = string.Empty;
		}

		public PurchaseType getPurchaseType()
		{
			return this.purchaseType;
		}

		public void setPurchaseType(PurchaseType purchaseType)
		{
			this.purchaseType = purchaseType;
		}

		public PaymentType getPaymentType()
		{
			return this.paymentType;
		}

		public void setPaymentType(PaymentType paymentType)
		{
			this.paymentType = paymentType;
		}

		public float getPurchasePrice()
		{
			return this.purchasePrice;
		}

		/// <summary>
		/// Stored as a float, so 2.99f is kept as the nearest float value rather than exactly 2.99;
		/// no rounding to currency units happens here.
		/// </summary>
		public void setPurchasePrice(float purchasePrice)
		{
			this.purchasePrice = purchasePrice;
		}

		public string getPurchaseCurrency()
		{
			return this.purchaseCurrency;
		}

		/// <summary>
		/// Any string is kept; nothing checks that it is a currency code.
		/// </summary>
		public void setPurchaseCurrency(string purchaseCurrency)
		{
			this.purchaseCurrency = purchaseCurrency;
		}

		public string getPurchaseDescription()
		{
			return this.purchaseDescription;
		}

		public void setPurchaseDescription(string purchaseDescription)
		{
			this.purchaseDescription = purchaseDescription;
		}

		public string getJsonData()
		{
			return this.jsonData;
		}

		public void setJsonData(string jsonData)
		{
			this.jsonData = jsonData;
		}

		public float getPurchaseCredits()
		{
			return this.purchaseCredits;
		}

		public void setPurchaseCredits(float purchaseCredits)
		{
			this.purchaseCredits = purchaseCredits;
		}

		public float getPriceVoucher()
		{
			return this.priceVoucher;
		}

		public void setPriceVoucher(float priceVoucher)
		{
			this.priceVoucher = priceVoucher;
		}

		public float getCreditVoucher()
		{
			return this.creditVoucher;
		}

		public void setCreditVoucher(float creditVoucher)
		{
			this.creditVoucher = creditVoucher;
		}

		public string getPromoCode()
		{
			return this.promoCode;
		}

		public void setPromoCode(string promoCode)
		{
			this.promoCode = promoCode;
		}
	}
}
