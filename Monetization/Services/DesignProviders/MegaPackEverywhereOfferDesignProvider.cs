/*
 * Chooses highlighting by offer type alone and ignores price and product.
 */
using Monetization.Payments;

namespace Monetization.Services.DesignProviders
{
    /// <summary>
    /// Highlights the unlimited offer.
    /// </summary>
    public class MegaPackEverywhereOfferDesignProvider : IOfferDesignProvider
    {
        public bool IsHighlighted(IOffer offer)
        {
            // In a short, long and unlimited list, only the last offer comes out true.
            return offer.OfferType == OfferType.Unlimited;
        }
    }
}
