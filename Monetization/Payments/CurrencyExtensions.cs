/*
 * Maps a currency to its display sign; Usd and any unlisted value get the dollar sign.
 */
namespace Monetization.Payments
{
	public static class CurrencyExtensions
	{
		public static string ToCurrencySign(this Currency currency)
		{
			switch (currency)
			{
				case Currency.Eur:
					return "€";
				case Currency.Gbp:
					return "£";
				default:
					return "$";
			}
		}
	}
}
