/*
 * Currency stub that counts GetCurrency calls, so tests can see how often the factory reads it.
 */
using Monetization.Payments;

namespace UnitTests
{
    internal class TestCurrencyProvider : IOfferCurrencyProvider
    {
        /// <summary>
        /// Eur by default; a test may change it between reads.
        /// </summary>
        public Currency Currency { get; set; } = Currency.Eur;

        public int Calls { get; private set; }

        public Currency GetCurrency()
        {
            Calls++;
            return Currency;
        }
    }
}
