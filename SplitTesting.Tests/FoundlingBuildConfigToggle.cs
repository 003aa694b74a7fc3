/*
 * A member-less type whose full name can serve as the switch name read by Configuration.IsEnabled.
 */
namespace Toggling
{
    public class FoundlingBuildConfigToggle
    {
    }
}
