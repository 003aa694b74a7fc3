/*
 * Declares no members; the selling wizard receives one as a parameter.
 */
namespace Monetization.Services.InApp
{
    public interface IInAppSuccessfulPaymentDetector
    {
    }
}
