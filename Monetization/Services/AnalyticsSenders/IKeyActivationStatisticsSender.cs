/*
 * Declares no members; the selling wizard takes it as a constructor parameter.
 */
namespace Monetization.Services.AnalyticsSenders
{
    public interface IKeyActivationStatisticsSender
    {
    }
}
