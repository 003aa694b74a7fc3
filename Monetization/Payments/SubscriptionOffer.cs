namespace Monetization.Payments
{
	public class SubscriptionOffer: Offer
	{
		public SubscriptionOffer(decimal price, Products product, PackType packType, OfferType offerType, Currency currency, string description, decimal crossedOutPrice, decimal periodPrice)
			: base(price, product, packType, offerType, currency, description, crossedOutPrice)
		{
			PeriodPrice = periodPrice;
		}

		/// <summary>
		/// The price of each renewal after the first period.
		/// </summary>
		public decimal PeriodPrice { get; }
	}
}
