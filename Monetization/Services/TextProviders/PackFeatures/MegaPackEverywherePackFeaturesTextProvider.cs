/*
 * Picks the feature resource by form source: LockedFeature gets its own list and every other value
 * gets the main-menu list. The chosen text is split once, at construction, into the Features
 * array.
 */
using Monetization.Packs.Mega;

namespace Monetization.Services.TextProviders.PackFeatures
{
    public class MegaPackEverywherePackFeaturesTextProvider : IPackFeaturesTextProvider
    {
        public MegaPackEverywherePackFeaturesTextProvider(MegaPackPurchaseFormSource purchaseFormSource)
        {
            // The resource holds one feature a line.
            var features = purchaseFormSource == MegaPackPurchaseFormSource.LockedFeature
                ? Monetization.Resources.Monetization.MegaPackEverywhereLockedFeatureFeatures
                : Monetization.Resources.Monetization.MegaPackEverywhereMainMenuFeatures;
            // Only '\n' splits, so "\r\n" line ends leave a '\r' on every item but the last, and a
            // trailing newline adds an empty last item.
            Features = features.Split('\n');
        }

        public string[] Features { get; }
    }
}
