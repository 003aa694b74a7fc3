/*
 * A member-less interface that the selling wizard accepts as a dependency.
 */
namespace Monetization.Services.AnalyticsSenders
{
    public interface IDiscountOfferAnalyticsSender
    {
    }
}
