namespace Monetization.Packs.Mega
{
    /// <summary>
    /// Where in the program the Mega Pack Everywhere purchase form was opened from.
    /// </summary>
    public enum MegaPackPurchaseFormSource
    {
        MainMenu,
        LockedFeature
    }
}
