/*
 * A member-less interface that the selling wizard's constructor accepts.
 */
namespace Monetization.Services.KeyAutoActivation
{
    public interface IAutoActivationService
    {
    }
}
