/*
 * Writes a pack view model to the console: the title, one indented line per feature, one line per
 * offer with a star marking highlighted rows, and a final sale line.
 */
using System;
using Common.Services;
using Monetization.Services;

namespace Example
{
    /// <summary>
    /// Prints the pack form it is given.
    /// </summary>
    public class ConsoleNavigator : INavigator
    {
        public void Navigate(object viewModel)
        {
            // The cast throws InvalidCastException for anything other than a PackViewModel.
            var form = (PackViewModel)viewModel;
            Console.WriteLine($"Form: {form.Title}");
            foreach (var feature in form.Features)
            {
                Console.WriteLine($"  - {feature}");
            }
            foreach (var offer in form.Offers)
            {
                Console.WriteLine($"  {(offer.IsHighlighted ? "*" : " ")} {offer.Offer.Product} ({offer.Offer.OfferType}): {offer.Price}");
            }
            Console.WriteLine($"  Sale, {form.DiscountOffer.Offer.Product}: {form.DiscountOffer.Text}");
        }
    }
}
