/*
 * Decides for each offer whether its row on the form is highlighted.
 */
using Monetization.Payments;

namespace Monetization.Services.DesignProviders
{
    public interface IOfferDesignProvider
    {
        bool IsHighlighted(IOffer offer);
    }
}
