/*
 * The three currencies in which an offer's price can be given.
 */
namespace Monetization.Payments
{
	public enum Currency
	{
		Usd,
		Eur,
		Gbp
	}
}
