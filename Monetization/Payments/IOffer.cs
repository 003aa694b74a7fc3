/*
 * An offer as the forms read it: price and currency, product, pack and offer type, text,
 * crossed-out price and extra items.
 */
namespace Monetization.Payments
{
	public interface IOffer
	{
		decimal Price { get; }

		Products Product { get; }

		PackType PackType { get; }

		OfferType OfferType { get; }

		Currency Currency { get; }

		string Description { get; }

		decimal CrossedOutPrice { get; }

		IAdditionalOfferItem[] AdditionalItems { get; }
	}
}
