/*
 * Chooses the form title from resources once, at construction: LockedFeature gets its own title,
 * and every other source, MainMenu included, gets the main-menu title.
 */
using Monetization.Packs.Mega;

namespace Monetization.Services.TextProviders.PackForms
{
    public class MegaPackEverywherePackFormsTextProvider : IPackFormsTextProvider
    {
        public MegaPackEverywherePackFormsTextProvider(MegaPackPurchaseFormSource purchaseFormSource)
        {
            Title = purchaseFormSource == MegaPackPurchaseFormSource.LockedFeature
                ? Monetization.Resources.Monetization.MegaPackEverywhereLockedFeatureTitle
                : Monetization.Resources.Monetization.MegaPackEverywhereMainMenuTitle;
        }

        public string Title { get; }
    }
}
