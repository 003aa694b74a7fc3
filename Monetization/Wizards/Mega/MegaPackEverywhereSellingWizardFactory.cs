/*
 * Builds a fresh mega pack "everywhere" selling wizard for each purchase form source. The
 * constructor only stores services. Each CreateInstance call builds new per-call pieces: text
 * providers for the source, a design provider, the regular offers and one discounted sale offer.
 * These are wrapped in a view model factory and a PackSaleUiService, then handed, together with
 * the stored services, to a new wizard whose own state machine starts in Initial. The product sold
 * in the sale offer depends on the caller's group in a price split test.
 */
using Analytics;
using Common.Features;
using Common.DravotoDialogs;
using Common.Services;
using Common.Tools;
using Common.Tools.License;
using Monetization.Packs;
using Monetization.Packs.Mega;
using Monetization.Payments;
using Monetization.Payments.PriceProvidersInterfaces;
using Monetization.Resources;
using Monetization.Services;
using Monetization.Services.AnalyticsSenders;
using Monetization.Services.DesignProviders;
using Monetization.Services.InApp;
using Monetization.Services.KeyAutoActivation;
using Monetization.Services.ReactivateKey;
using Monetization.Services.TextProviders;
using Monetization.Services.TextProviders.PackFeatures;
using Monetization.Services.TextProviders.PackForms;
using SplitTesting;
using SplitTesting.Tests;

namespace Monetization.Wizards.Mega
{
    /// <summary>
    /// Holds only readonly injected services, so repeated CreateInstance calls share those services
    /// but no per-wizard state.
    /// </summary>
    public class MegaPackEverywhereSellingWizardFactory : IMegaPackSellingWizardFactory
    {
        private readonly IPack _megaPack;
        private readonly INavigator _navigator;
        private readonly ISubscriptionPricesProvider _subscriptionPricesProvider;
        private readonly IOfferCurrencyProvider _offerCurrencyProvider;
        private readonly IKeyValidationTextProvider _keyValidationTextProvider;
        private readonly ILicenseChecker _megaPackLicenseChecker;
        private readonly INotifyDialogShower _dialogShower;
        private readonly IExecutor _asyncExecutor;
        private readonly IKeyActivationStatisticsSender _keyActivationStatisticsSender;
        private readonly IAnalytics _analytics;
        /// <summary>
        /// These five fields share one interface and differ only by constructor position; they are
        /// forwarded to the wizard in this same order, so swapping arguments would silently swap
        /// payment systems.
        /// </summary>
        private readonly IPaymentSystem _payPalPaymentSystem;
        private readonly IPaymentSystem _fastSpringPaymentSystem;
        private readonly IPaymentSystem _inAppFastSpringPaymentSystem;
        private readonly IPaymentSystem _paddlePaymentSystem;
        private readonly IPaymentSystem _inAppPaddlePaymentSystem;
        private readonly ICompatibilityChecker _inAppCompatibilityChecker;
        private readonly IReactivateKeyService _reactivateKeyService;
        private readonly IBusinessFeature _giraffeDisplayCondition;
        private readonly IPackOffersFactory _packOffersFactory;
        private readonly IOfferDesignProvider _offerDesignProvider;
        private readonly IOfferAnalyticsSender _offerAnalyticsSender;
        private readonly IExtendablePaymentParametersBuilder _paymentsParametersBuilder;
        private readonly IDiscountOfferAnalyticsSender _discountOfferAnalyticsSender;
        private readonly IInAppSuccessfulPaymentDetector _inAppSuccessfulPaymentDetector;
        private readonly IAutoActivationService _autoActivationService;

        /// <summary>
        /// Stores each dependency as given; nothing is validated or called here, so a bad
        /// dependency shows up only when CreateInstance or the wizard uses it.
        /// </summary>
        public MegaPackEverywhereSellingWizardFactory(IPack megaPack,
            INavigator navigator,
            ISubscriptionPricesProvider subscriptionPricesProvider,
            IOfferCurrencyProvider offerCurrencyProvider,
            IKeyValidationTextProvider keyValidationTextProvider,
            ILicenseChecker megaPackLicenseChecker,
            INotifyDialogShower dialogShower,
            IExecutor asyncExecutor,
            IKeyActivationStatisticsSender keyActivationStatisticsSender,
            IAnalytics analytics,
            IPaymentSystem payPalPaymentSystem,
            IPaymentSystem fastSpringPaymentSystem,
            IPaymentSystem inAppFastSpringPaymentSystem,
            IPaymentSystem paddlePaymentSystem,
            IPaymentSystem inAppPaddlePaymentSystem,
            ICompatibilityChecker inAppCompatibilityChecker,
            IReactivateKeyService reactivateKeyService,
            IBusinessFeature giraffeDisplayCondition,
            IPackOffersFactory packOffersFactory,
            IOfferDesignProvider offerDesignProvider,
            IOfferAnalyticsSender offerAnalyticsSender,
            IExtendablePaymentParametersBuilder paymentsParametersBuilder,
            IDiscountOfferAnalyticsSender discountOfferAnalyticsSender,
            IInAppSuccessfulPaymentDetector inAppSuccessfulPaymentDetector,
            IAutoActivationService autoActivationService)
        {
            _megaPack = megaPack;
            _navigator = navigator;
            _subscriptionPricesProvider = subscriptionPricesProvider;
            _offerCurrencyProvider = offerCurrencyProvider;
            _keyValidationTextProvider = keyValidationTextProvider;
            _megaPackLicenseChecker = megaPackLicenseChecker;
            _dialogShower = dialogShower;
            _asyncExecutor = asyncExecutor;
            _keyActivationStatisticsSender = keyActivationStatisticsSender;
            _analytics = analytics;
            _payPalPaymentSystem = payPalPaymentSystem;
            _fastSpringPaymentSystem = fastSpringPaymentSystem;
            _inAppFastSpringPaymentSystem = inAppFastSpringPaymentSystem;
            _paddlePaymentSystem = paddlePaymentSystem;
            _inAppPaddlePaymentSystem = inAppPaddlePaymentSystem;
            _inAppCompatibilityChecker = inAppCompatibilityChecker;
            _reactivateKeyService = reactivateKeyService;
            _giraffeDisplayCondition = giraffeDisplayCondition;
            _packOffersFactory = packOffersFactory;
            _offerDesignProvider = offerDesignProvider;
            _offerAnalyticsSender = offerAnalyticsSender;
            _paymentsParametersBuilder = paymentsParametersBuilder;
            _discountOfferAnalyticsSender = discountOfferAnalyticsSender;
            _inAppSuccessfulPaymentDetector = inAppSuccessfulPaymentDetector;
            _autoActivationService = autoActivationService;
        }

        public IMegaPackSellingWizard CreateInstance(MegaPackPurchaseFormSource purchaseFormSource)
        {
            // Texts are chosen per purchase form source, so wizards created for different sources
            // show different wording while sharing the same services.
            var packViewModelsTextProvidersFactory = new MegaPackEverywhereTextProvidersFactory(purchaseFormSource);

            var packFormsTextProvider = packViewModelsTextProvidersFactory.CreatePackFormsTextProvider();
            var packFeaturesTextProvider = packViewModelsTextProvidersFactory.CreatePackFeaturesTextProvider();

            // Called with the source so the design can later depend on it, though the helper
            // currently ignores it.
            var designProvider = GetDesignProviderBySource(purchaseFormSource);

            var offerCurrency = _offerCurrencyProvider.GetCurrency();
            // The regular offers are priced from the same subscription prices provider that the
            // sale offer reads below.
            var megaPackOffers = _packOffersFactory.GetMegaPackEverywhereOffers(_subscriptionPricesProvider);
            // Requires the subscription prices provider to also implement IDiscountPriceProvider;
            // otherwise this cast throws InvalidCastException on every CreateInstance call rather
            // than at construction.
            var lifetimeSaleProvider = (IDiscountPriceProvider)_subscriptionPricesProvider;

            var megaPackEverywhereSale = GetMegaPackSale();

            // The sale offer uses the discount price, the split-test product, the Annual pack type
            // and the Sale offer type; the trailing null and decimal.Zero arguments are passed as
            // they stand.
            var megaPackSaleOffer = new Offer(lifetimeSaleProvider.GetDiscountPrice(), megaPackEverywhereSale, PackType.Annual, OfferType.Sale, offerCurrency, null, decimal.Zero, null);

            // Reads GetDiscountPrice again instead of reusing the offer's value, so the displayed
            // price and the offer price match only if the provider returns the same value on both
            // calls.
            var megaPackGiraffeOfferTextProvider = new GiraffeOfferTextProvider(Monetization.Resources.Monetization.CarambaForMegaPackEverywhere, lifetimeSaleProvider.GetDiscount(), lifetimeSaleProvider.GetDiscountPrice(), offerCurrency.ToCurrencySign());
            // The discount view model combines the sale offer, its own text provider and the
            // shared pack forms texts built above.
            var discountOfferViewModelFactory = new DiscountOfferViewModelFactory(megaPackSaleOffer, megaPackGiraffeOfferTextProvider, packFormsTextProvider);
            // Features are rendered without bold styling; the service gets the navigator and
            // dialog shower so it can navigate and show dialogs for the wizard.
            var packService = new PackSaleUiService(new PackViewModelsFactory(_keyValidationTextProvider,
                packFormsTextProvider, packFeaturesTextProvider, designProvider, discountOfferViewModelFactory, megaPackOffers, isBoldFeaturesStyle: false), _navigator, _dialogShower);
            // A new state machine is built for every wizard, starting in Initial and driven by the
            // shared async executor, so wizards never share selling state.
            return new MegaPackEverywhereSellingWizard(_megaPack,
                _megaPackLicenseChecker,
                new MegaPackEverywhereStateMachine(_asyncExecutor, MegaPackEverywhereSellingState.Initial),
                packService,
                _keyActivationStatisticsSender,
                _analytics,
                _payPalPaymentSystem,
                _fastSpringPaymentSystem,
                _inAppFastSpringPaymentSystem,
                _paddlePaymentSystem,
                _inAppPaddlePaymentSystem,
                _inAppCompatibilityChecker,
                _reactivateKeyService,
                _giraffeDisplayCondition,
                _offerAnalyticsSender,
                _paymentsParametersBuilder,
                purchaseFormSource,
                _discountOfferAnalyticsSender,
                _inAppSuccessfulPaymentDetector,
                _autoActivationService);
        }

        /// <summary>
        /// Picks the sale product from the DecreasedPriceTrialUnlimSplitTest group. Example: test
        /// added with group Low gives MegaPackEverywhereUtDecreasedPriceLow; test not added, or
        /// added with any group other than Middle or Low, falls through to MegaPackEverywhere.
        /// </summary>
        private static Products GetMegaPackSale()
        {
            // Checked first so the group is only queried when the test is registered.
            if (SplitTests.WasAdded<DecreasedPriceTrialUnlimSplitTest>())
            {
                // The group is fetched again for each comparison rather than once, so both checks
                // rely on it returning the same group within one call.
                if (SplitTests.GetSplitTestGroupFor<DecreasedPriceTrialUnlimSplitTest>() == DecreasedPriceTrialUnlimSplitTest.Groups.Middle)
                {
                    return Products.MegaPackEverywhereUtDecreasedPriceMiddle;
                }

                if (SplitTests.GetSplitTestGroupFor<DecreasedPriceTrialUnlimSplitTest>() == DecreasedPriceTrialUnlimSplitTest.Groups.Low)
                {
                    return Products.MegaPackEverywhereUtDecreasedPriceLow;
                }
            }
            return Products.MegaPackEverywhere;
        }

        /// <summary>
        /// Returns a new MegaPackEverywhereOfferDesignProvider whatever the source, so every
        /// purchase form source currently gets the same design.
        /// </summary>
        private IOfferDesignProvider GetDesignProviderBySource(MegaPackPurchaseFormSource purchaseFormSource)
        {
            return new MegaPackEverywhereOfferDesignProvider();
        }
    }
}
