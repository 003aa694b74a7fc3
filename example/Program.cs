/*
 * A command-line demo that first parses the form source. Each later argument becomes the currency
 * if it parses as one; otherwise it becomes a DecreasedPriceTrialUnlim group. The demo then prints
 * the Mega Pack Everywhere offers, builds a wizard with the console navigator and the immediate
 * executor, and starts it, so the form is printed at once.
 */
using System;
using Monetization.Packs.Mega;
using Monetization.Payments;
using Monetization.Wizards.Mega;
using SplitTesting;
using SplitTesting.Tests;
using Toggling;

namespace Example
{
    /// <summary>
    /// Plays the caller: dotnet run --project example -- SOURCE [GROUP] [CURRENCY]
    /// </summary>
    public static class Program
    {
        public static void Main(string[] args)
        {
            // args[0] is required; a missing or unknown source throws before anything is printed.
            var source = Enum.Parse<MegaPackPurchaseFormSource>(args[0]);
            var currency = Currency.Usd;
            foreach (var arg in args[1..])
            {
                // TryParse here is case-sensitive and also accepts numeric strings, so "1" becomes
                // Eur instead of a group name, and "7" becomes an undefined currency that shows
                // the dollar sign.
                if (Enum.TryParse(arg, out Currency parsedCurrency))
                {
                    currency = parsedCurrency;
                }
                else
                {
                    // Each group argument replaces the previous registration of the same test
                    // type, so the last group given wins.
                    SplitTests.Add(new DecreasedPriceTrialUnlimSplitTest(), new SplitTestGroup(arg));
                }
            }

            var pricesProvider = new ExamplePricesProvider();
            var currencyProvider = new ExampleCurrencyProvider(currency);
            var packOffersFactory = new PackOffersFactory(currencyProvider);
            Console.WriteLine("Mega Pack Everywhere offers:");
            foreach (var offer in packOffersFactory.GetMegaPackEverywhereOffers(pricesProvider))
            {
                Console.WriteLine($"  {offer.Product} ({offer.OfferType}): {offer.Currency.ToCurrencySign()}{offer.Price}");
            }

            // Nothing in the library calls the services passed as null here.
            var wizardFactory = new MegaPackEverywhereSellingWizardFactory(null, new ConsoleNavigator(), pricesProvider, currencyProvider, null, null, null, new ImmediateExecutor(),
                null, null, null, null, null, null, null, null, null, null, packOffersFactory, null, null, null, null, null, null);
            wizardFactory.CreateInstance(source).Start();
        }
    }
}
