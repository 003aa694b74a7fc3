using System;

namespace Toggling
{
    /// <summary>
    /// A build-config toggle is on when the build sets the runtime switch named after the toggle's
    /// full type name to true, and off when the switch is unset.
    /// </summary>
    public static class Configuration
    {
        public static bool IsEnabled<T>()
        {
            return AppContext.TryGetSwitch(typeof(T).FullName, out var isEnabled) && isEnabled;
        }
    }
}
