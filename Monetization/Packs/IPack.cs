/*
 * An empty marker interface for a pack; it declares no members.
 */
namespace Monetization.Packs
{
    public interface IPack
    {
    }
}
