// Stand-in for the host program's Analytics.IAnalytics, which the host hands in: the interface as this library uses it.
namespace Analytics
{
    public interface IAnalytics
    {
    }
}
