/*
 * The wizard's two states: before start and while offers are shown.
 */
namespace Monetization.Wizards.Mega
{
    public enum MegaPackEverywhereSellingState
    {
        Initial,
        ShowingOffers
    }
}
