/*
 * An interface that declares no members, so any class can implement it.
 */
namespace Monetization.Payments
{
	public interface IExtendablePaymentParametersBuilder
	{
	}
}
