/*
 * Runs the Mega Pack Everywhere sale. Start asks the state machine to enter ShowingOffers and
 * passes the UI service's ShowPackForm as the action to run on entry. The state machine hands that
 * move to its executor, so the form appears only when the executor runs the move. With an
 * immediate executor this happens at once; with a queueing executor, as in the test, it happens
 * later. Of its constructor's parameters, the wizard keeps only the state machine and the UI
 * service.
 */
using Analytics;
using Common.Features;
using Common.Tools.License;
using Monetization.Packs;
using Monetization.Packs.Mega;
using Monetization.Payments;
using Monetization.Services;
using Monetization.Services.AnalyticsSenders;
using Monetization.Services.InApp;
using Monetization.Services.KeyAutoActivation;
using Monetization.Services.ReactivateKey;

namespace Monetization.Wizards.Mega
{
    public class MegaPackEverywhereSellingWizard : IMegaPackSellingWizard
    {
        private readonly MegaPackEverywhereStateMachine _stateMachine;
        private readonly PackSaleUiService _packSaleUiService;

        public MegaPackEverywhereSellingWizard(IPack megaPack,
            ILicenseChecker megaPackLicenseChecker,
            MegaPackEverywhereStateMachine stateMachine,
            PackSaleUiService packSaleUiService,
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
            IOfferAnalyticsSender offerAnalyticsSender,
            IExtendablePaymentParametersBuilder paymentsParametersBuilder,
            MegaPackPurchaseFormSource purchaseFormSource,
            IDiscountOfferAnalyticsSender discountOfferAnalyticsSender,
            IInAppSuccessfulPaymentDetector inAppSuccessfulPaymentDetector,
            IAutoActivationService autoActivationService)
        {
            _stateMachine = stateMachine;
            _packSaleUiService = packSaleUiService;
        }

        /// <summary>
        /// Moves from Initial to showing the offers; entering that state shows the pack form.
        /// </summary>
        public void Start()
        {
            // Passing the method group delays ShowPackForm until the executor runs the move, and
            // State changes before the form is shown. Calling Start again hands over another move,
            // which shows the form again.
            _stateMachine.MoveTo(MegaPackEverywhereSellingState.ShowingOffers, _packSaleUiService.ShowPackForm);
        }
    }
}
