namespace Monetization.Services.TextProviders
{
    /// <summary>
    /// The sale offer's text, filled with the discount in percent, the price and the currency sign.
    /// </summary>
    public class GiraffeOfferTextProvider
    {
        public GiraffeOfferTextProvider(string text, int discount, decimal discountPrice, string currencySign)
        {
            Text = string.Format(text, discount, discountPrice, currencySign);
        }

        public string Text { get; }
    }
}
