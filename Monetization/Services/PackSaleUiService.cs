/*
 * Builds a fresh pack view model on every call and hands it to the navigator, which decides how to
 * present it.
 */
using Common.DravotoDialogs;
using Common.Services;

namespace Monetization.Services
{
    /// <summary>
    /// Shows the pack form.
    /// </summary>
    public class PackSaleUiService
    {
        private readonly PackViewModelsFactory _packViewModelsFactory;
        private readonly INavigator _navigator;

        public PackSaleUiService(PackViewModelsFactory packViewModelsFactory, INavigator navigator, INotifyDialogShower dialogShower)
        {
            _packViewModelsFactory = packViewModelsFactory;
            _navigator = navigator;
        }

        public void ShowPackForm()
        {
            // The view model is created here, not in the constructor, so each call enumerates the
            // offers again and yields a new object.
            _navigator.Navigate(_packViewModelsFactory.Create());
        }
    }
}
