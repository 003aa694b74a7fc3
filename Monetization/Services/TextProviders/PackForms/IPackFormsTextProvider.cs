/*
 * Supplies the title text a pack form shows.
 */
namespace Monetization.Services.TextProviders.PackForms
{
    public interface IPackFormsTextProvider
    {
        string Title { get; }
    }
}
