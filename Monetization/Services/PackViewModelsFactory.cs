/*
 * Assembles the pack form's view model from injected text providers, a design provider, a discount
 * factory and an offer sequence. Create turns each offer into a row with a currency-prefixed price
 * and a highlight flag. It then combines those rows with the title, the feature lines, the style
 * flag and a newly created discount entry.
 */
using System.Collections.Generic;
using System.Linq;
using Monetization.Payments;
using Monetization.Services.DesignProviders;
using Monetization.Services.TextProviders;
using Monetization.Services.TextProviders.PackFeatures;
using Monetization.Services.TextProviders.PackForms;

namespace Monetization.Services
{
    public class PackViewModelsFactory
    {
        private readonly IPackFormsTextProvider _packFormsTextProvider;
        private readonly IPackFeaturesTextProvider _packFeaturesTextProvider;
        private readonly IOfferDesignProvider _offerDesignProvider;
        private readonly DiscountOfferViewModelFactory _discountOfferViewModelFactory;
        /// <summary>
        /// Kept as a sequence and enumerated on every Create, so a lazy sequence is evaluated again
        /// each time.
        /// </summary>
        private readonly IEnumerable<IOffer> _offers;
        private readonly bool _isBoldFeaturesStyle;

        public PackViewModelsFactory(IKeyValidationTextProvider keyValidationTextProvider,
            IPackFormsTextProvider packFormsTextProvider,
            IPackFeaturesTextProvider packFeaturesTextProvider,
            IOfferDesignProvider offerDesignProvider,
            DiscountOfferViewModelFactory discountOfferViewModelFactory,
            IEnumerable<IOffer> offers,
            bool isBoldFeaturesStyle)
        {
            _packFormsTextProvider = packFormsTextProvider;
            _packFeaturesTextProvider = packFeaturesTextProvider;
            _offerDesignProvider = offerDesignProvider;
            _discountOfferViewModelFactory = discountOfferViewModelFactory;
            _offers = offers;
            _isBoldFeaturesStyle = isBoldFeaturesStyle;
        }

        public PackViewModel Create()
        {
            // Sign and decimal are joined with no space, and the decimal uses the current
            // culture's format; for example, Gbp and 59.99m give "£59.99" where that culture uses
            // a dot. Rows keep the sequence's order.
            var offers = _offers
                .Select(offer => new OfferViewModel(offer, offer.Currency.ToCurrencySign() + offer.Price, _offerDesignProvider.IsHighlighted(offer)))
                .ToList();
            return new PackViewModel(_packFormsTextProvider.Title, _packFeaturesTextProvider.Features, _isBoldFeaturesStyle, offers, _discountOfferViewModelFactory.Create());
        }
    }
}
