// Stand-in for the host program's Common.DravotoDialogs.INotifyDialogShower, which the host hands in: the interface as this library uses it.
namespace Common.DravotoDialogs
{
    public interface INotifyDialogShower
    {
    }
}
