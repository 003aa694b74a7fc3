/*
 * Pairs a discount offer with its already formatted text for the form.
 */
using Monetization.Payments;

namespace Monetization.Services
{
    public class DiscountOfferViewModel
    {
        public DiscountOfferViewModel(IOffer offer, string text)
        {
            Offer = offer;
            Text = text;
        }

        public IOffer Offer { get; }

        public string Text { get; }
    }
}
