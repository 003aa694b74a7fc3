/*
 * Price stub with fixed values that implements all four price-provider interfaces, so one instance
 * can feed every PackOffersFactory method the tests call.
 */
using Monetization.Payments.PriceProvidersInterfaces;

namespace UnitTests
{
    /// <summary>
    /// Fixed prices; each extra is one more than the one before, so each call is seen.
    /// </summary>
    internal class TestPricesProvider : ISubscriptionPricesProvider, ICrossedOutSubscriptionPricesProvider, IUnlimitedPriceProvider, IDiscountPriceProvider
    {
        /// <summary>
        /// Starts at zero and is never reset, so a new instance prices its extras at 1, 2, 3 in
        /// call order, while a reused one continues from where it stopped.
        /// </summary>
        private decimal _additionalItemPrice;

        public decimal GetInitialShortPeriodPrice() => 1.99m;

        public decimal GetShortPeriodPrice() => 9.99m;

        public decimal GetInitialLongPeriodPrice() => 19.99m;

        public decimal GetLongPeriodPrice() => 24.99m;

        public decimal GetUnlimitedPeriodPrice() => 59.99m;

        /// <summary>
        /// Pre-increment, so the first call already returns 1.
        /// </summary>
        public decimal GetAdditionalItemPrice() => ++_additionalItemPrice;

        public decimal GetCrossedOutShortPeriodPrice() => 4.99m;

        public decimal GetCrossedOutLongPeriodPrice() => 39.99m;

        public decimal GetCrossedOutUnlimitedPeriodPrice() => 99.99m;

        public decimal GetUnlimitedPrice() => 34.99m;

        public decimal GetDiscountPrice() => 29.99m;

        public int GetDiscount() => 70;
    }
}
