/*
 * One row of the pack form: the offer, its price as display text and whether the row is
 * highlighted, all fixed at construction.
 */
using Monetization.Payments;

namespace Monetization.Services
{
    public class OfferViewModel
    {
        public OfferViewModel(IOffer offer, string price, bool isHighlighted)
        {
            Offer = offer;
            Price = price;
            IsHighlighted = isHighlighted;
        }

        public IOffer Offer { get; }

        /// <summary>
        /// The price with its currency sign.
        /// </summary>
        public string Price { get; }

        public bool IsHighlighted { get; }
    }
}
