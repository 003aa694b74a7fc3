/*
 * Builds the purchasable offers for each pack. Most packs get a fixed trio: a short-period
 * subscription, a long-period subscription and an unlimited offer. Exit, super-sale and discount
 * flows each get a single unlimited offer. Prices come from the provider passed to each call,
 * while the currency is read once at construction and stamped on every offer. Most unlimited
 * offers carry the same three add-on items from GetAdditionalItems. For the mega pack everywhere
 * and exit flows, product identifiers are chosen at call time from split-test groups and a build
 * toggle, so results can differ between users.
 */
using System.Collections.Generic;
using Monetization.Payments.PriceProvidersInterfaces;
using SplitTesting;
using SplitTesting.Tests;
using Toggling;

namespace Monetization.Payments
{
	/// <summary>
	/// Keeps no state besides the currency, and every Get method builds new offer objects, so
	/// nothing is cached between calls.
	/// </summary>
	public class PackOffersFactory: IPackOffersFactory
	{
		/// <summary>
		/// Set once in the constructor and never reassigned, so a currency change after
		/// construction is not reflected in offers; only a new factory picks it up.
		/// </summary>
		private readonly Currency _currency;

		public PackOffersFactory(IOfferCurrencyProvider offerCurrencyProvider)
		{
			// The currency provider itself is not kept; only the value it returns at this moment
			// is used.
			this._currency = offerCurrencyProvider.GetCurrency();
		}

		public IEnumerable<IOffer> GetWebPackOffers(ISubscriptionPricesProvider subscriptionPricesProvider)
		{
			// The provider must also implement ICrossedOutSubscriptionPricesProvider, or this cast
			// throws InvalidCastException before any offer is built; every three-offer method
			// below has the same requirement.
			var cp = (ICrossedOutSubscriptionPricesProvider)subscriptionPricesProvider;
			// The initial price goes first and the recurring price from GetShortPeriodPrice last,
			// with the crossed-out price between them; the sixth argument is null in every offer
			// this class builds.
			var so1 = new SubscriptionOffer(subscriptionPricesProvider.GetInitialShortPeriodPrice(), Products.WebPack_1Month, PackType.WebPack, OfferType.ShortPeriod, _currency, null, cp.GetCrossedOutShortPeriodPrice(), subscriptionPricesProvider.GetShortPeriodPrice());
			var so3 = new SubscriptionOffer(subscriptionPricesProvider.GetInitialLongPeriodPrice(), Products.WebPack_3Month, PackType.WebPack, OfferType.LongPeriod, _currency, null, cp.GetCrossedOutLongPeriodPrice(), subscriptionPricesProvider.GetLongPeriodPrice());
			// The subscription provider is passed straight in as IAdditionalItemPriceProvider,
			// which compiles only because it converts implicitly; only the unlimited offer
			// receives these add-ons.
			var additionalItems = GetAdditionalItems(subscriptionPricesProvider);
			var o = new Offer(subscriptionPricesProvider.GetUnlimitedPeriodPrice(), Products.WebPack_Unlimited, PackType.WebPack, OfferType.Unlimited, _currency, null, cp.GetCrossedOutUnlimitedPeriodPrice(), additionalItems);
			// The order is short period, long period, then unlimited, and every three-offer method
			// here returns that same order, so keep it when adding a pack.
			return new IOffer[] { so1, so3, o };
		}

		/// <summary>
		/// Same shape as GetWebPackOffers, filled with the gold pack products.
		/// </summary>
		public IEnumerable<IOffer> GetGoldPackOffers(ISubscriptionPricesProvider subscriptionPricesProvider)
		{
			var cp = (ICrossedOutSubscriptionPricesProvider)subscriptionPricesProvider;
			var so1 = new SubscriptionOffer(subscriptionPricesProvider.GetInitialShortPeriodPrice(), Products.GoldPack_1Month, PackType.GoldPack, OfferType.ShortPeriod, _currency, null, cp.GetCrossedOutShortPeriodPrice(), subscriptionPricesProvider.GetShortPeriodPrice());
			var so3 = new SubscriptionOffer(subscriptionPricesProvider.GetInitialLongPeriodPrice(), Products.GoldPack_3Month, PackType.GoldPack, OfferType.LongPeriod, _currency, null, cp.GetCrossedOutLongPeriodPrice(), subscriptionPricesProvider.GetLongPeriodPrice());
			var additionalItems = GetAdditionalItems(subscriptionPricesProvider);
			var o = new Offer(subscriptionPricesProvider.GetUnlimitedPeriodPrice(), Products.GoldPack_Unlimited, PackType.GoldPack, OfferType.Unlimited, _currency, null, cp.GetCrossedOutUnlimitedPeriodPrice(), additionalItems);
			return new IOffer[] { so1, so3, o };
		}

		/// <summary>
		/// Same shape as the web pack, but the one-month and unlimited slots use the _old mega pack
		/// products rather than those picked by the split-test helpers in
		/// GetMegaPackEverywhereOffers.
		/// </summary>
		public IEnumerable<IOffer> GetMegaPackOffers(ISubscriptionPricesProvider subscriptionPricesProvider)
		{
			var cp = (ICrossedOutSubscriptionPricesProvider)subscriptionPricesProvider;
			var so1 = new SubscriptionOffer(subscriptionPricesProvider.GetInitialShortPeriodPrice(), Products.MegaPack_1Month_old, PackType.MegaPack, OfferType.ShortPeriod, _currency, null, cp.GetCrossedOutShortPeriodPrice(), subscriptionPricesProvider.GetShortPeriodPrice());
			var so3 = new SubscriptionOffer(subscriptionPricesProvider.GetInitialLongPeriodPrice(), Products.MegaPack_3Month, PackType.MegaPack, OfferType.LongPeriod, _currency, null, cp.GetCrossedOutLongPeriodPrice(), subscriptionPricesProvider.GetLongPeriodPrice());
			var additionalItems = GetAdditionalItems(subscriptionPricesProvider);
			var o = new Offer(subscriptionPricesProvider.GetUnlimitedPeriodPrice(), Products.MegaPack_Unlimited_old, PackType.MegaPack, OfferType.Unlimited, _currency, null, cp.GetCrossedOutUnlimitedPeriodPrice(), additionalItems);
			return new IOffer[] { so1, so3, o };
		}

		/// <summary>
		/// The three products are chosen by the helpers below, so the same provider can yield
		/// different product ids per split-test group and toggle state. Example: with
		/// DecreasedPriceTrialUnlimSplitTest added and group Low, the result holds
		/// MegaPack_1Month_trial, MegaPack_1Month_greytest and MegaPackUnlimited1.
		/// </summary>
		public IEnumerable<IOffer> GetMegaPackEverywhereOffers(ISubscriptionPricesProvider subscriptionPricesProvider)
		{
			var cp = (ICrossedOutSubscriptionPricesProvider)subscriptionPricesProvider;
			var unlimited = GetMegaPackUnlimited();
			var trial = GetMegaPackTrial();
			var month = GetMegaPackOneMonth();

			// Unlike the ordinary pack methods, this unlimited offer gets no additional items; it
			// is built first but still placed last in the returned array.
			var o = new Offer(subscriptionPricesProvider.GetUnlimitedPeriodPrice(), unlimited, PackType.MegaPack, OfferType.Unlimited, _currency, null, cp.GetCrossedOutUnlimitedPeriodPrice());

			// The trial product fills the short-period slot, with the provider's short-period
			// price as its recurring price.
			var so1 = new SubscriptionOffer(subscriptionPricesProvider.GetInitialShortPeriodPrice(), trial, PackType.MegaPack, OfferType.ShortPeriod, _currency, null, cp.GetCrossedOutShortPeriodPrice(), subscriptionPricesProvider.GetShortPeriodPrice());
			// The one-month product fills the long-period slot and gets 0 as its last argument
			// instead of the provider's long-period price.
			var so3 = new SubscriptionOffer(subscriptionPricesProvider.GetInitialLongPeriodPrice(), month, PackType.MegaPack, OfferType.LongPeriod, _currency, null, cp.GetCrossedOutLongPeriodPrice(), 0);

			return new IOffer[] { so1, so3, o };
		}

		/// <summary>
		/// Middle and Low of DecreasedPriceTrialUnlimSplitTest both map to the greytest one-month
		/// product; any other group, or the test not added, gives MegaPack_1Month.
		/// </summary>
		private static Products GetMegaPackOneMonth()
		{
			// In each helper the group is read only after WasAdded returns true, so the group
			// query never runs for a test that was not added.
			if (SplitTests.WasAdded<DecreasedPriceTrialUnlimSplitTest>())
				switch (SplitTests.GetSplitTestGroupFor<DecreasedPriceTrialUnlimSplitTest>())
				{
					case DecreasedPriceTrialUnlimSplitTest.Groups.Middle:
					case DecreasedPriceTrialUnlimSplitTest.Groups.Low:
						return Products.MegaPack_1Month_greytest;
					default:
						return Products.MegaPack_1Month;
				}

			return Products.MegaPack_1Month;
		}

		/// <summary>
		/// The decreased-price split test takes precedence: the build toggle and
		/// TrialFor5FoundlingSplitTest are consulted only when that test was not added.
		/// </summary>
		private static Products GetMegaPackTrial()
		{
			if (SplitTests.WasAdded<DecreasedPriceTrialUnlimSplitTest>())
				switch (SplitTests.GetSplitTestGroupFor<DecreasedPriceTrialUnlimSplitTest>())
				{
					case DecreasedPriceTrialUnlimSplitTest.Groups.Middle:
					case DecreasedPriceTrialUnlimSplitTest.Groups.Low:
						// Middle and Low share the new trial product, and any other group falls
						// back to the old trial, not the foundling one.
						return Products.MegaPack_1Month_trial;
					default:
						return Products.MegaPack_1Month_trial_old;
				}

			// With the toggle off, the foundling split test is never checked and the old trial is
			// returned.
			if (!Configuration.IsEnabled<FoundlingBuildConfigToggle>())
			{
				return Products.MegaPack_1Month_trial_old;
			}
			else
			{
				// The foundling trial needs both the test added and its group equal to Enabled.
				// Example: toggle on, test added, group Enabled gives
				// MegaPack_1Month_trial_foundling; any other group gives
				// MegaPack_1Month_trial_old.
				if (SplitTests.WasAdded<TrialFor5FoundlingSplitTest>() 
					&& SplitTests.GetSplitTestGroupFor<TrialFor5FoundlingSplitTest>() == TrialFor5FoundlingSplitTest.Groups.Enabled)
				{
					return Products.MegaPack_1Month_trial_foundling;
				}
				else
				{
					return Products.MegaPack_1Month_trial_old;
				}
			}
		}

		/// <summary>
		/// Unlike the trial and one-month helpers, Middle and Low map to different products here:
		/// Middle to MegaPackUnlimited2, Low to MegaPackUnlimited1, and anything else to
		/// MegaPack_Unlimited.
		/// </summary>
		private static Products GetMegaPackUnlimited()
		{
			if (SplitTests.WasAdded<DecreasedPriceTrialUnlimSplitTest>())
				switch (SplitTests.GetSplitTestGroupFor<DecreasedPriceTrialUnlimSplitTest>())
				{
					case DecreasedPriceTrialUnlimSplitTest.Groups.Middle:
						return Products.MegaPackUnlimited2;
					case DecreasedPriceTrialUnlimSplitTest.Groups.Low:
						return Products.MegaPackUnlimited1;
					default:
						return Products.MegaPack_Unlimited;
				}

			return Products.MegaPack_Unlimited;
		}

		/// <summary>
		/// Only the Low group changes the product, to MegaPack_ExitOffer_Low; Middle, other groups
		/// and a test that was not added all give MegaPack_ExitOffer.
		/// </summary>
		private static Products GetMegaPackExitOffer()
		{
			if (SplitTests.WasAdded<DecreasedPriceTrialUnlimSplitTest>())
				switch (SplitTests.GetSplitTestGroupFor<DecreasedPriceTrialUnlimSplitTest>())
				{
					case DecreasedPriceTrialUnlimSplitTest.Groups.Middle:
						return Products.MegaPack_ExitOffer;
					case DecreasedPriceTrialUnlimSplitTest.Groups.Low:
						return Products.MegaPack_ExitOffer_Low;
					default:
						return Products.MegaPack_ExitOffer;
				}

			return Products.MegaPack_ExitOffer;
		}

		/// <summary>
		/// Same shape as GetWebPackOffers, filled with the mp3 pack products.
		/// </summary>
		public IEnumerable<IOffer> GetMp3PackOffers(ISubscriptionPricesProvider subscriptionPricesProvider)
		{
			var cp = (ICrossedOutSubscriptionPricesProvider)subscriptionPricesProvider;
			var so1 = new SubscriptionOffer(subscriptionPricesProvider.GetInitialShortPeriodPrice(), Products.Mp3Pack_1Month, PackType.Mp3Pack, OfferType.ShortPeriod, _currency, null, cp.GetCrossedOutShortPeriodPrice(), subscriptionPricesProvider.GetShortPeriodPrice());
			var so3 = new SubscriptionOffer(subscriptionPricesProvider.GetInitialLongPeriodPrice(), Products.Mp3Pack_3Month, PackType.Mp3Pack, OfferType.LongPeriod, _currency, null, cp.GetCrossedOutLongPeriodPrice(), subscriptionPricesProvider.GetLongPeriodPrice());
			var additionalItems = GetAdditionalItems(subscriptionPricesProvider);
			var o = new Offer(subscriptionPricesProvider.GetUnlimitedPeriodPrice(), Products.Mp3Pack_Unlimited, PackType.Mp3Pack, OfferType.Unlimited, _currency, null, cp.GetCrossedOutUnlimitedPeriodPrice(), additionalItems);
			return new IOffer[] { so1, so3, o };
		}

		/// <summary>
		/// Same shape as GetWebPackOffers, filled with the subtitles pack products.
		/// </summary>
		public IEnumerable<IOffer> GetSubtitlesPackOffers(ISubscriptionPricesProvider subscriptionPricesProvider)
		{
			var cp = (ICrossedOutSubscriptionPricesProvider)subscriptionPricesProvider;
			var so1 = new SubscriptionOffer(subscriptionPricesProvider.GetInitialShortPeriodPrice(), Products.SubtitlesPack_1Month, PackType.SubtitlesPack, OfferType.ShortPeriod, _currency, null, cp.GetCrossedOutShortPeriodPrice(), subscriptionPricesProvider.GetShortPeriodPrice());
			var so3 = new SubscriptionOffer(subscriptionPricesProvider.GetInitialLongPeriodPrice(), Products.SubtitlesPack_3Month, PackType.SubtitlesPack, OfferType.LongPeriod, _currency, null, cp.GetCrossedOutLongPeriodPrice(), subscriptionPricesProvider.GetLongPeriodPrice());
			var additionalItems = GetAdditionalItems(subscriptionPricesProvider);
			var o = new Offer(subscriptionPricesProvider.GetUnlimitedPeriodPrice(), Products.SubtitlesPack_Unlimited, PackType.SubtitlesPack, OfferType.Unlimited, _currency, null, cp.GetCrossedOutUnlimitedPeriodPrice(), additionalItems);
			return new IOffer[] { so1, so3, o };
		}

		/// <summary>
		/// Same shape as GetWebPackOffers, filled with the super speed pack products.
		/// </summary>
		public IEnumerable<IOffer> GetSuperSpeedPackOffers(ISubscriptionPricesProvider subscriptionPricesProvider)
		{
			var cp = (ICrossedOutSubscriptionPricesProvider)subscriptionPricesProvider;
			var so1 = new SubscriptionOffer(subscriptionPricesProvider.GetInitialShortPeriodPrice(), Products.SuperSpeedPack_1Month, PackType.SuperSpeedPack, OfferType.ShortPeriod, _currency, null, cp.GetCrossedOutShortPeriodPrice(), subscriptionPricesProvider.GetShortPeriodPrice());
			var so3 = new SubscriptionOffer(subscriptionPricesProvider.GetInitialLongPeriodPrice(), Products.SuperSpeedPack_3Month, PackType.SuperSpeedPack, OfferType.LongPeriod, _currency, null, cp.GetCrossedOutLongPeriodPrice(), subscriptionPricesProvider.GetLongPeriodPrice());
			var additionalItems = GetAdditionalItems(subscriptionPricesProvider);
			var o = new Offer(subscriptionPricesProvider.GetUnlimitedPeriodPrice(), Products.SuperSpeedPack_Unlimited, PackType.SuperSpeedPack, OfferType.Unlimited, _currency, null, cp.GetCrossedOutUnlimitedPeriodPrice(), additionalItems);
			return new IOffer[] { so1, so3, o };
		}

		/// <summary>
		/// Same shape as GetWebPackOffers, filled with the remove branding pack products.
		/// </summary>
		public IEnumerable<IOffer> GetRemoveBrandingPackOffers(ISubscriptionPricesProvider subscriptionPricesProvider)
		{
			var cp = (ICrossedOutSubscriptionPricesProvider)subscriptionPricesProvider;
			var so1 = new SubscriptionOffer(subscriptionPricesProvider.GetInitialShortPeriodPrice(), Products.RemoveBrandingPack_1Month, PackType.RemoveBrandingPack, OfferType.ShortPeriod, _currency, null, cp.GetCrossedOutShortPeriodPrice(), subscriptionPricesProvider.GetShortPeriodPrice());
			var so3 = new SubscriptionOffer(subscriptionPricesProvider.GetInitialLongPeriodPrice(), Products.RemoveBrandingPack_3Month, PackType.RemoveBrandingPack, OfferType.LongPeriod, _currency, null, cp.GetCrossedOutLongPeriodPrice(), subscriptionPricesProvider.GetLongPeriodPrice());
			var additionalItems = GetAdditionalItems(subscriptionPricesProvider);
			var o = new Offer(subscriptionPricesProvider.GetUnlimitedPeriodPrice(), Products.RemoveBrandingPack_Unlimited, PackType.RemoveBrandingPack, OfferType.Unlimited, _currency, null, cp.GetCrossedOutUnlimitedPeriodPrice(), additionalItems);
			return new IOffer[] { so1, so3, o };
		}

		public IOffer GetPackThroughExitOffer(IUnlimitedPriceProvider exitOfferPriceProvider)
		{
			// Uses the shorter Offer constructor, so no crossed-out price and no additional items
			// are passed. The product comes from GetMegaPackExitOffer and so follows the
			// decreased-price split test.
			return new Offer(exitOfferPriceProvider.GetUnlimitedPrice(), GetMegaPackExitOffer(), PackType.MegaPack, OfferType.Unlimited, _currency, null);
		}

		public IOffer GetSuperSalePackOffer(IUnlimitedPriceProvider superSalePriceProvider)
		{
			// The provider must also implement IAdditionalItemPriceProvider, or this cast throws
			// InvalidCastException before the offer is built.
			var additionalItems = GetAdditionalItems((IAdditionalItemPriceProvider)superSalePriceProvider);
			// The slot that the pack methods fill with a crossed-out price gets 0 here.
			return new Offer(superSalePriceProvider.GetUnlimitedPrice(), Products.SuperSalePack, PackType.SuperSalePack, OfferType.Unlimited, _currency, null, 0, additionalItems);
		}

		#region Discount

		/// <summary>
		/// Each discount method returns one unlimited offer at GetDiscountPrice, with 0 in the
		/// crossed-out slot and the standard add-ons. The provider must also implement
		/// IAdditionalItemPriceProvider, or the cast throws InvalidCastException.
		/// </summary>
		public IOffer GetDiscountWebPackOffer(IDiscountPriceProvider discountPriceProvider)
		{
			return new Offer(discountPriceProvider.GetDiscountPrice(), Products.Discount_WebPack, PackType.WebPack, OfferType.Unlimited, _currency, null, 0, GetAdditionalItems((IAdditionalItemPriceProvider)discountPriceProvider));
		}

		/// <summary>
		/// Same construction as GetDiscountWebPackOffer, using the gold pack product and pack type;
		/// it returns a single offer.
		/// </summary>
		public IOffer GetDiscountGoldPackOffers(IDiscountPriceProvider discountPriceProvider)
		{
			return new Offer(discountPriceProvider.GetDiscountPrice(), Products.Discount_GoldPack, PackType.GoldPack, OfferType.Unlimited, _currency, null, 0, GetAdditionalItems((IAdditionalItemPriceProvider)discountPriceProvider));
		}

		/// <summary>
		/// Same construction as GetDiscountWebPackOffer, using the mp3 pack product and pack type.
		/// </summary>
		public IOffer GetDiscountMp3PackOffers(IDiscountPriceProvider discountPriceProvider)
		{
			return new Offer(discountPriceProvider.GetDiscountPrice(), Products.Discount_Mp3Pack, PackType.Mp3Pack, OfferType.Unlimited, _currency, null, 0, GetAdditionalItems((IAdditionalItemPriceProvider)discountPriceProvider));
		}

		/// <summary>
		/// Same construction as GetDiscountWebPackOffer, using Discount_SubtitlesPackPack with the
		/// subtitles pack type.
		/// </summary>
		public IOffer GetDiscountSubtitlesPackOffers(IDiscountPriceProvider discountPriceProvider)
		{
			return new Offer(discountPriceProvider.GetDiscountPrice(), Products.Discount_SubtitlesPackPack, PackType.SubtitlesPack, OfferType.Unlimited, _currency, null, 0, GetAdditionalItems((IAdditionalItemPriceProvider)discountPriceProvider));
		}

		/// <summary>
		/// Same construction as GetDiscountWebPackOffer, using the super speed pack product and
		/// pack type.
		/// </summary>
		public IOffer GetDiscountSuperSpeedPackOffers(IDiscountPriceProvider discountPriceProvider)
		{
			return new Offer(discountPriceProvider.GetDiscountPrice(), Products.Discount_SuperSpeedPack, PackType.SuperSpeedPack, OfferType.Unlimited, _currency, null, 0, GetAdditionalItems((IAdditionalItemPriceProvider)discountPriceProvider));
		}

		/// <summary>
		/// Same construction as GetDiscountWebPackOffer, using the remove branding pack product and
		/// pack type.
		/// </summary>
		public IOffer GetDiscountRemoveBrandingPackOffers(IDiscountPriceProvider discountPriceProvider)
		{
			return new Offer(discountPriceProvider.GetDiscountPrice(), Products.Discount_RemoveBrandingPack, PackType.RemoveBrandingPack, OfferType.Unlimited, _currency, null, 0, GetAdditionalItems((IAdditionalItemPriceProvider)discountPriceProvider));
		}

		#endregion

		/// <summary>
		/// Returns a new array on each call, so offers never share one add-on list.
		/// </summary>
		private IAdditionalOfferItem[] GetAdditionalItems(IAdditionalItemPriceProvider priceProvider)
		{
			// The array holds DVD burning, Blu-ray burning and intro items, all
			// OfferType.Unlimited. GetAdditionalItemPrice is called once per item, three times in
			// all, and each item takes whatever its own call returns.
			return new IAdditionalOfferItem[]
						{
							new AdditionalOfferItem(Products.DvdBurning, OfferType.Unlimited, priceProvider.GetAdditionalItemPrice()),
							new AdditionalOfferItem(Products.BlurayBurning, OfferType.Unlimited, priceProvider.GetAdditionalItemPrice()),
							new AdditionalOfferItem(Products.Intro, OfferType.Unlimited, priceProvider.GetAdditionalItemPrice())
						};
		}
	}
}
