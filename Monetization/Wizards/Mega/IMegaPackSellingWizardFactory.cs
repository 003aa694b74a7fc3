/*
 * Creates a selling wizard for the place where the form was opened.
 */
using Monetization.Packs.Mega;

namespace Monetization.Wizards.Mega
{
    public interface IMegaPackSellingWizardFactory
    {
        IMegaPackSellingWizard CreateInstance(MegaPackPurchaseFormSource purchaseFormSource);
    }
}
