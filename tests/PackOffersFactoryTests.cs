/*
 * Checks which offers PackOffersFactory builds from a currency provider and a prices provider: the
 * products, offer types, prices, crossed-out prices and extras of each pack kind, and how the
 * DecreasedPriceTrialUnlim and TrialFor5Foundling split tests and the foundling build toggle pick
 * products. Split-test groups are set through the process-wide SplitTests registry, which each
 * test clears first so no group leaks in from another test. Each factory call gets a fresh
 * TestPricesProvider because that stub's extra prices count up per instance, so the expected 1, 2,
 * 3 only hold for a new one.
 */
using System;
using System.Linq;
using Monetization.Payments;
using Monetization.Payments.PriceProvidersInterfaces;
using SplitTesting;
using SplitTesting.Tests;
using Toggling;
using Xunit;

namespace UnitTests
{
    public class PackOffersFactoryTests
    {
        /// <summary>
        /// Clears the registry, then registers the decreased-price test only for a non-null group;
        /// null thus means no split test at all, which the mega-pack theory expects to give the
        /// same products as the Default group.
        /// </summary>
        private static void AddDecreasedPriceGroup(string group)
        {
            SplitTests.Clear();
            if (group != null)
            {
                SplitTests.Add(new DecreasedPriceTrialUnlimSplitTest(), new SplitTestGroup(group));
            }
        }

        [Fact]
        public void RegularPackOffersAreShortLongAndUnlimitedInTheCurrencyReadAtConstruction()
        {
            var currencyProvider = new TestCurrencyProvider();
            var factory = new PackOffersFactory(currencyProvider);
            // Changed after the factory is built: the offers must still be in Eur and GetCurrency
            // must have been called exactly once, so the currency is read at construction and not
            // on each call.
            currencyProvider.Currency = Currency.Gbp;

            var offers = factory.GetWebPackOffers(new TestPricesProvider()).ToArray();

            Assert.Equal(1, currencyProvider.Calls);
            Assert.All(offers, offer => Assert.Equal(Currency.Eur, offer.Currency));
            Assert.All(offers, offer => Assert.Equal(PackType.WebPack, offer.PackType));
            Assert.Equal(new[] { Products.WebPack_1Month, Products.WebPack_3Month, Products.WebPack_Unlimited }, offers.Select(o => o.Product));
            Assert.Equal(new[] { OfferType.ShortPeriod, OfferType.LongPeriod, OfferType.Unlimited }, offers.Select(o => o.OfferType));
            // Price carries the initial period prices and the unlimited price; the renewal prices
            // 9.99 and 24.99 appear as PeriodPrice on the two subscription offers instead.
            Assert.Equal(new[] { 1.99m, 19.99m, 59.99m }, offers.Select(o => o.Price));
            Assert.Equal(new[] { 4.99m, 39.99m, 99.99m }, offers.Select(o => o.CrossedOutPrice));
            // The cast throws if either of the first two offers is not a SubscriptionOffer, so
            // this also checks their type.
            Assert.Equal(new[] { 9.99m, 24.99m }, offers.Take(2).Cast<SubscriptionOffer>().Select(o => o.PeriodPrice));
            var extras = offers[2].AdditionalItems;
            Assert.Equal(new[] { Products.DvdBurning, Products.BlurayBurning, Products.Intro }, extras.Select(i => i.Product));
            // The values 1, 2, 3 come from the stub's counter, so they show three price calls made
            // in product order.
            Assert.Equal(new[] { 1m, 2m, 3m }, extras.Select(i => i.Price));
            Assert.All(extras, item => Assert.Equal(OfferType.Unlimited, item.OfferType));
            // A new stub again, since the first one's counter already stands at 3.
            var megaPackOffers = factory.GetMegaPackOffers(new TestPricesProvider());
            Assert.Equal(new[] { OfferType.ShortPeriod, OfferType.LongPeriod, OfferType.Unlimited }, megaPackOffers.Select(o => o.OfferType));
        }

        [Theory]
        [InlineData(null, Products.MegaPack_1Month_trial_old, Products.MegaPack_1Month, Products.MegaPack_Unlimited)]
        [InlineData(DecreasedPriceTrialUnlimSplitTest.Groups.Default, Products.MegaPack_1Month_trial_old, Products.MegaPack_1Month, Products.MegaPack_Unlimited)]
        [InlineData(DecreasedPriceTrialUnlimSplitTest.Groups.Middle, Products.MegaPack_1Month_trial, Products.MegaPack_1Month_greytest, Products.MegaPackUnlimited2)]
        [InlineData(DecreasedPriceTrialUnlimSplitTest.Groups.Low, Products.MegaPack_1Month_trial, Products.MegaPack_1Month_greytest, Products.MegaPackUnlimited1)]
        public void MegaPackEverywhereOffersFollowTheDecreasedPriceGroup(string group, Products trial, Products month, Products unlimited)
        {
            AddDecreasedPriceGroup(group);

            var offers = new PackOffersFactory(new TestCurrencyProvider()).GetMegaPackEverywhereOffers(new TestPricesProvider()).ToArray();

            Assert.Equal(new[] { trial, month, unlimited }, offers.Select(o => o.Product));
            Assert.Equal(new[] { OfferType.ShortPeriod, OfferType.LongPeriod, OfferType.Unlimited }, offers.Select(o => o.OfferType));
            // Unlike the web-pack unlimited offer, this unlimited offer carries no extras, and the
            // property is null.
            Assert.Null(offers[2].AdditionalItems);
        }

        [Fact]
        public void FoundlingTrialNeedsTheToggleAndTheEnabledGroupAndYieldsToTheDecreasedPriceTest()
        {
            var factory = new PackOffersFactory(new TestCurrencyProvider());
            var prices = new TestPricesProvider();
            // Re-reads the first offer after each change to the toggle or the registry, so each
            // assertion sees the current state.
            Products Trial() => factory.GetMegaPackEverywhereOffers(prices).First().Product;
            var toggle = typeof(FoundlingBuildConfigToggle).FullName;
            SplitTests.Clear();
            SplitTests.Add(new TrialFor5FoundlingSplitTest(), new SplitTestGroup(TrialFor5FoundlingSplitTest.Groups.Enabled));
            try
            {
                // With the switch off, the Enabled group alone still gives the old trial.
                AppContext.SetSwitch(toggle, false);
                Assert.Equal(Products.MegaPack_1Month_trial_old, Trial());

                AppContext.SetSwitch(toggle, true);
                // Switch on plus the Enabled group gives the foundling trial.
                Assert.Equal(Products.MegaPack_1Month_trial_foundling, Trial());

                // Adding the same split test again replaces its group; Default turns the foundling
                // trial off even with the switch on.
                SplitTests.Add(new TrialFor5FoundlingSplitTest(), new SplitTestGroup(TrialFor5FoundlingSplitTest.Groups.Default));
                Assert.Equal(Products.MegaPack_1Month_trial_old, Trial());

                SplitTests.Add(new TrialFor5FoundlingSplitTest(), new SplitTestGroup(TrialFor5FoundlingSplitTest.Groups.Enabled));
                // Once the decreased-price test is registered, even in its Default group, the old
                // trial wins over the foundling one.
                SplitTests.Add(new DecreasedPriceTrialUnlimSplitTest(), new SplitTestGroup(DecreasedPriceTrialUnlimSplitTest.Groups.Default));
                Assert.Equal(Products.MegaPack_1Month_trial_old, Trial());
            }
            finally
            {
                // Both the switch and the registry live for the whole process, so they are reset
                // here even when an assertion fails.
                AppContext.SetSwitch(toggle, false);
                SplitTests.Clear();
            }
        }

        [Theory]
        [InlineData(null, Products.MegaPack_ExitOffer)]
        [InlineData(DecreasedPriceTrialUnlimSplitTest.Groups.Middle, Products.MegaPack_ExitOffer)]
        [InlineData(DecreasedPriceTrialUnlimSplitTest.Groups.Low, Products.MegaPack_ExitOffer_Low)]
        public void ExitOfferFollowsTheDecreasedPriceGroup(string group, Products product)
        {
            AddDecreasedPriceGroup(group);

            var offer = new PackOffersFactory(new TestCurrencyProvider()).GetPackThroughExitOffer(new TestPricesProvider());

            Assert.Equal(product, offer.Product);
            // 34.99 matches the stub's GetUnlimitedPrice; the price is the same in every group,
            // and only the Low group changes the product.
            Assert.Equal(34.99m, offer.Price);
            Assert.Null(offer.AdditionalItems);
        }

        [Fact]
        public void SuperSaleAndDiscountOffersAreUnlimitedWithExtras()
        {
            var factory = new PackOffersFactory(new TestCurrencyProvider());

            var superSale = factory.GetSuperSalePackOffer(new TestPricesProvider());
            var discount = factory.GetDiscountGoldPackOffers(new TestPricesProvider());

            // The prices match the stub's GetUnlimitedPrice (34.99) and GetDiscountPrice (29.99)
            // values.
            Assert.Equal((Products.SuperSalePack, PackType.SuperSalePack, 34.99m), (superSale.Product, superSale.PackType, superSale.Price));
            Assert.Equal((Products.Discount_GoldPack, PackType.GoldPack, 29.99m), (discount.Product, discount.PackType, discount.Price));
            Assert.All(new[] { superSale, discount }, offer =>
            {
                Assert.Equal(OfferType.Unlimited, offer.OfferType);
                // Neither offer has a crossed-out price, so it stays 0.
                Assert.Equal(0m, offer.CrossedOutPrice);
                Assert.Equal(3, offer.AdditionalItems.Length);
            });
        }

        [Fact]
        public void PricesProviderWithoutCrossedOutPricesIsRejected()
        {
            var factory = new PackOffersFactory(new TestCurrencyProvider());

            // The test expects GetGoldPackOffers to fail with InvalidCastException for a provider
            // that implements only ISubscriptionPricesProvider.
            Assert.Throws<InvalidCastException>(() => factory.GetGoldPackOffers(new SubscriptionPricesOnly()));
        }

        /// <summary>
        /// Implements only the base subscription interface and none of the crossed-out, unlimited
        /// or discount ones; every price is 1 because no value is checked.
        /// </summary>
        private class SubscriptionPricesOnly : ISubscriptionPricesProvider
        {
            public decimal GetInitialShortPeriodPrice() => 1;

            public decimal GetShortPeriodPrice() => 1;

            public decimal GetInitialLongPeriodPrice() => 1;

            public decimal GetLongPeriodPrice() => 1;

            public decimal GetUnlimitedPeriodPrice() => 1;

            public decimal GetAdditionalItemPrice() => 1;
        }
    }
}
