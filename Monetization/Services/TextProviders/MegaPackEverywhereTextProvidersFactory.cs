/*
 * Creates the title provider and the feature-list provider for the Mega Pack Everywhere form, both
 * tied to the same purchase-form source given once at construction. Each Create method returns a
 * new provider. LockedFeature selects the locked-feature texts, and any other source value selects
 * the main-menu texts.
 */
using Monetization.Packs.Mega;
using Monetization.Services.TextProviders.PackFeatures;
using Monetization.Services.TextProviders.PackForms;

namespace Monetization.Services.TextProviders
{
    public class MegaPackEverywhereTextProvidersFactory
    {
        private readonly MegaPackPurchaseFormSource _purchaseFormSource;

        public MegaPackEverywhereTextProvidersFactory(MegaPackPurchaseFormSource purchaseFormSource)
        {
            _purchaseFormSource = purchaseFormSource;
        }

        public IPackFormsTextProvider CreatePackFormsTextProvider()
        {
            return new MegaPackEverywherePackFormsTextProvider(_purchaseFormSource);
        }

        public IPackFeaturesTextProvider CreatePackFeaturesTextProvider()
        {
            return new MegaPackEverywherePackFeaturesTextProvider(_purchaseFormSource);
        }
    }
}
