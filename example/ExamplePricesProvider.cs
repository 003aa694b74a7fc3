/*
 * Implements the subscription, crossed-out and discount price contracts in one class with fixed
 * decimal literals, so a single instance can be passed wherever any of them is needed.
 */
using Monetization.Payments.PriceProvidersInterfaces;

namespace Example
{
    /// <summary>
    /// The caller's prices, fixed for the example.
    /// </summary>
    public class ExamplePricesProvider : ISubscriptionPricesProvider, ICrossedOutSubscriptionPricesProvider, IDiscountPriceProvider
    {
        public decimal GetInitialShortPeriodPrice() => 1.99m;

        public decimal GetShortPeriodPrice() => 9.99m;

        public decimal GetInitialLongPeriodPrice() => 19.99m;

        public decimal GetLongPeriodPrice() => 24.99m;

        public decimal GetUnlimitedPeriodPrice() => 59.99m;

        public decimal GetAdditionalItemPrice() => 4.99m;

        public decimal GetCrossedOutShortPeriodPrice() => 4.99m;

        public decimal GetCrossedOutLongPeriodPrice() => 39.99m;

        public decimal GetCrossedOutUnlimitedPeriodPrice() => 99.99m;

        public decimal GetDiscountPrice() => 29.99m;

        /// <summary>
        /// A whole-percent value, read together with GetDiscountPrice when discount offers are
        /// built.
        /// </summary>
        public int GetDiscount() => 70;
    }
}
