/*
 * An interface with no members, taken by the selling wizard.
 */
namespace Monetization.Services.InApp
{
    public interface ICompatibilityChecker
    {
    }
}
