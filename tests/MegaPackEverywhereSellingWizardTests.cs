/*
 * Checks three combinations of source and group. In each, starting the wizard shows nothing until
 * the executor runs, and then exactly one pack form appears. The form carries the source's title,
 * three offers in short, long and unlimited order with only the unlimited one highlighted, Gbp
 * prices, and a sale offer whose product depends on the split-test group. A queueing executor and
 * a recording navigator make the delay observable.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Common.Services;
using Common.Tools;
using Monetization.Packs.Mega;
using Monetization.Payments;
using Monetization.Services;
using Monetization.Wizards.Mega;
using SplitTesting;
using SplitTesting.Tests;
using Toggling;
using Xunit;

namespace UnitTests
{
    public class MegaPackEverywhereSellingWizardTests
    {
        [Theory]
        [InlineData(MegaPackPurchaseFormSource.MainMenu, "Get Mega Pack Everywhere", null, Products.MegaPackEverywhere)]
        [InlineData(MegaPackPurchaseFormSource.LockedFeature, "This feature comes with Mega Pack Everywhere", DecreasedPriceTrialUnlimSplitTest.Groups.Middle, Products.MegaPackEverywhereUtDecreasedPriceMiddle)]
        [InlineData(MegaPackPurchaseFormSource.MainMenu, "Get Mega Pack Everywhere", DecreasedPriceTrialUnlimSplitTest.Groups.Low, Products.MegaPackEverywhereUtDecreasedPriceLow)]
        public void StartShowsTheSourcesFormWithTheOffersAndTheSaleThroughTheExecutor(MegaPackPurchaseFormSource source, string title, string group, Products saleProduct)
        {
            // Clearing first stops a group registered by an earlier case or test from changing the
            // expected sale product.
            SplitTests.Clear();
            if (group != null)
            {
                SplitTests.Add(new DecreasedPriceTrialUnlimSplitTest(), new SplitTestGroup(group));
            }
            var navigator = new RecordingNavigator();
            var executor = new QueueingExecutor();
            var currencyProvider = new TestCurrencyProvider { Currency = Currency.Gbp };
            var factory = new MegaPackEverywhereSellingWizardFactory(null, navigator, new TestPricesProvider(), currencyProvider, null, null, null, executor,
                null, null, null, null, null, null, null, null, null, null, new PackOffersFactory(currencyProvider), null, null, null, null, null, null);

            var wizard = factory.CreateInstance(source);
            // Each CreateInstance call must return a new wizard.
            Assert.NotSame(wizard, factory.CreateInstance(source));
            wizard.Start();
            // Start only queues the move, so nothing is shown until RunQueued.
            Assert.Empty(navigator.Shown);
            executor.RunQueued();

            var form = Assert.IsType<PackViewModel>(Assert.Single(navigator.Shown));
            Assert.Equal(title, form.Title);
            Assert.NotEmpty(form.Features);
            Assert.False(form.IsBoldFeaturesStyle);
            Assert.Equal(new[] { OfferType.ShortPeriod, OfferType.LongPeriod, OfferType.Unlimited }, form.Offers.Select(o => o.Offer.OfferType));
            Assert.Equal(new[] { false, false, true }, form.Offers.Select(o => o.IsHighlighted));
            // The expected text is built by the same concatenation as the factory, so both follow
            // the current culture's decimal format.
            Assert.Equal("£" + 59.99m, form.Offers[2].Price);
            var sale = form.DiscountOffer;
            Assert.Equal((saleProduct, PackType.Annual, OfferType.Sale, 29.99m), (sale.Offer.Product, sale.Offer.PackType, sale.Offer.OfferType, sale.Offer.Price));
            Assert.Contains("70", sale.Text);
            Assert.Contains("£" + 29.99m, sale.Text);
            // Clears again so that later tests start without this case's group.
            SplitTests.Clear();
        }

        private class RecordingNavigator : INavigator
        {
            public List<object> Shown { get; } = new List<object>();

            public void Navigate(object viewModel)
            {
                Shown.Add(viewModel);
            }
        }

        /// <summary>
        /// Holds actions instead of running them, so the test can check what happens before and
        /// after the move runs.
        /// </summary>
        private class QueueingExecutor : IExecutor
        {
            private readonly Queue<Action> _actions = new Queue<Action>();

            public void Execute(Action action)
            {
                _actions.Enqueue(action);
            }

            public void RunQueued()
            {
                // Fails unless exactly one action is queued, which shows that Start makes a single
                // move.
                Assert.Single(_actions);
                _actions.Dequeue()();
            }
        }
    }
}
