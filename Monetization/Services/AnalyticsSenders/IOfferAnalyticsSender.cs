/*
 * An empty interface, passed to the selling wizard's constructor.
 */
namespace Monetization.Services.AnalyticsSenders
{
    public interface IOfferAnalyticsSender
    {
    }
}
