/*
 * Declares no members; the selling wizard takes five parameters of this type.
 */
namespace Monetization.Payments
{
	public interface IPaymentSystem
	{
	}
}
