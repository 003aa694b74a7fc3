/*
 * A selling flow that runs when Start is called.
 */
namespace Monetization.Wizards.Mega
{
    public interface IMegaPackSellingWizard
    {
        void Start();
    }
}
