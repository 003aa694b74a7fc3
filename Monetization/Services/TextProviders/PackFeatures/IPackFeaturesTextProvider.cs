/*
 * Supplies the feature lines that a pack form lists.
 */
namespace Monetization.Services.TextProviders.PackFeatures
{
    public interface IPackFeaturesTextProvider
    {
        string[] Features { get; }
    }
}
