namespace Monetization.Payments
{
	public enum OfferType
	{
		ShortPeriod,
		LongPeriod,
		ExtraLongPeriod,
		Unlimited,
		Sale
	}
}
