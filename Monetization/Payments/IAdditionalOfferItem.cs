/*
 * Read-only view of an extra item that an offer carries.
 */
namespace Monetization.Payments
{
	public interface IAdditionalOfferItem
	{
		Products Product { get; }

		OfferType OfferType { get; }

		decimal Price { get; }
	}
}
