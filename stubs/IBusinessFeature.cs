// Stand-in for the host program's Common.Features.IBusinessFeature, which the host hands in: the interface as this library uses it.
namespace Common.Features
{
    public interface IBusinessFeature
    {
    }
}
