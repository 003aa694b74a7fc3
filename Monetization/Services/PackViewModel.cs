/*
 * Immutable snapshot of everything the pack form shows: title, feature lines, style flag, offer
 * rows and one discount entry.
 */
using System.Collections.Generic;

namespace Monetization.Services
{
    /// <summary>
    /// What the pack form shows.
    /// </summary>
    public class PackViewModel
    {
        /// <summary>
        /// The array and list are kept by reference, so a caller who changes the Features array
        /// after construction changes what the form shows.
        /// </summary>
        public PackViewModel(string title, string[] features, bool isBoldFeaturesStyle, IReadOnlyList<OfferViewModel> offers, DiscountOfferViewModel discountOffer)
        {
            Title = title;
            Features = features;
            IsBoldFeaturesStyle = isBoldFeaturesStyle;
            Offers = offers;
            DiscountOffer = discountOffer;
        }

        public string Title { get; }

        public string[] Features { get; }

        public bool IsBoldFeaturesStyle { get; }

        public IReadOnlyList<OfferViewModel> Offers { get; }

        public DiscountOfferViewModel DiscountOffer { get; }
    }
}
