/*
 * A split-test group, identified only by its name string.
 */
namespace Toggling
{
    public class SplitTestGroup
    {
        public SplitTestGroup(string name)
        {
            Name = name;
        }

        public string Name { get; }
    }
}
