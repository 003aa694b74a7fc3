/*
 * Declares no members; the selling wizard takes one in its constructor.
 */
namespace Monetization.Services.ReactivateKey
{
    public interface IReactivateKeyService
    {
    }
}
