// Stand-in for the host program's Common.Tools.License.ILicenseChecker, which the host hands in: the interface as this library uses it.
namespace Common.Tools.License
{
    public interface ILicenseChecker
    {
    }
}
