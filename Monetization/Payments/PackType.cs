/*
 * Which pack an offer belongs to, including the annual and super-sale kinds.
 */
namespace Monetization.Payments
{
	public enum PackType
	{
		WebPack,
		GoldPack,
		MegaPack,
		Mp3Pack,
		SubtitlesPack,
		SuperSpeedPack,
		RemoveBrandingPack,
		SuperSalePack,
		Annual
	}
}
