/*
 * Immutable holder for an extra item attached to an offer: the constructor sets product, offer
 * type and price, each exposed read-only.
 */
namespace Monetization.Payments
{
	public class AdditionalOfferItem: IAdditionalOfferItem
	{
		public AdditionalOfferItem(Products product, OfferType offerType, decimal price)
		{
			Product = product;
			OfferType = offerType;
			Price = price;
		}

		public Products Product { get; }

		public OfferType OfferType { get; }

		public decimal Price { get; }
	}
}
