/*
 * Builds the form's discount entry from one offer and one text, both fixed at construction,
 * because the text provider formats its text in its own constructor. Each Create call returns a
 * new view model over the same offer and the same text.
 */
using Monetization.Payments;
using Monetization.Services.TextProviders;
using Monetization.Services.TextProviders.PackForms;

namespace Monetization.Services
{
    public class DiscountOfferViewModelFactory
    {
        private readonly IOffer _offer;
        private readonly GiraffeOfferTextProvider _textProvider;

        public DiscountOfferViewModelFactory(IOffer offer, GiraffeOfferTextProvider textProvider, IPackFormsTextProvider packFormsTextProvider)
        {
            _offer = offer;
            _textProvider = textProvider;
        }

        public DiscountOfferViewModel Create()
        {
            return new DiscountOfferViewModel(_offer, _textProvider.Text);
        }
    }
}
