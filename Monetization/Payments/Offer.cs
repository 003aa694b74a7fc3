/*
 * Immutable IOffer that stores each constructor argument in a read-only property.
 */
namespace Monetization.Payments
{
	public class Offer: IOffer
	{
		/// <summary>
		/// crossedOutPrice defaults to 0 and additionalItems to null, so a caller that omits them
		/// gets a zero crossed-out price and a null AdditionalItems array, not an empty one.
		/// </summary>
		public Offer(decimal price, Products product, PackType packType, OfferType offerType, Currency currency, string description, decimal crossedOutPrice = 0, IAdditionalOfferItem[] additionalItems = null)
		{
			Price = price;
			Product = product;
			PackType = packType;
			OfferType = offerType;
			Currency = currency;
			Description = description;
			CrossedOutPrice = crossedOutPrice;
			AdditionalItems = additionalItems;
		}

		public decimal Price { get; }

		public Products Product { get; }

		public PackType PackType { get; }

		public OfferType OfferType { get; }

		public Currency Currency { get; }

		public string Description { get; }

		public decimal CrossedOutPrice { get; }

		public IAdditionalOfferItem[] AdditionalItems { get; }
	}
}
