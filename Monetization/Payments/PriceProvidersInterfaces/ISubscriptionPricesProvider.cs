/*
 * Supplies subscription prices: an initial and a regular price for each of the short and long
 * periods, one unlimited price and, inherited, the additional item price.
 */
namespace Monetization.Payments.PriceProvidersInterfaces
{
	public interface ISubscriptionPricesProvider: IAdditionalItemPriceProvider
	{
		decimal GetInitialShortPeriodPrice();

		decimal GetShortPeriodPrice();

		decimal GetInitialLongPeriodPrice();

		decimal GetLongPeriodPrice();

		decimal GetUnlimitedPeriodPrice();
	}
}
