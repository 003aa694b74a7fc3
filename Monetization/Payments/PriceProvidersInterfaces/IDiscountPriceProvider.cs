namespace Monetization.Payments.PriceProvidersInterfaces
{
	public interface IDiscountPriceProvider
	{
		decimal GetDiscountPrice();

		/// <summary>
		/// The discount in whole percent.
		/// </summary>
		int GetDiscount();
	}
}
