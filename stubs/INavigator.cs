// Stand-in for the host program's Common.Services.INavigator, which the host hands in: the interface as this library uses it.
namespace Common.Services
{
    public interface INavigator
    {
        void Navigate(object viewModel);
    }
}
