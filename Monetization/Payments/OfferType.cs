/*
 * The kind of an offer: short period, long period, unlimited or a sale.
 */
namespace Monetization.Payments
{
	public enum OfferType
	{
		ShortPeriod,
		LongPeriod,
		Unlimited,
		Sale
	}
}
