/*
 * Returns whichever currency it was built with, so the example's command line can choose the
 * display currency.
 */
using Monetization.Payments;

namespace Example
{
    public class ExampleCurrencyProvider : IOfferCurrencyProvider
    {
        private readonly Currency _currency;

        public ExampleCurrencyProvider(Currency currency)
        {
            _currency = currency;
        }

        public Currency GetCurrency()
        {
            return _currency;
        }
    }
}
