/*
 * An interface with no members, accepted by the view model factory's constructor.
 */
namespace Monetization.Services.TextProviders
{
    public interface IKeyValidationTextProvider
    {
    }
}
