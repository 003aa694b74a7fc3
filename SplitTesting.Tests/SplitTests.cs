/*
 * Keeps split tests in one static dictionary shared by the whole process, so tests call Clear to
 * keep one case's registrations out of the next.
 */
using System;
using System.Collections.Generic;
using Toggling;

namespace SplitTesting
{
    /// <summary>
    /// The split tests added for this user, one per type.
    /// </summary>
    public static class SplitTests
    {
        private static readonly Dictionary<Type, ISplitTest> _splitTests = new Dictionary<Type, ISplitTest>();

        public static void Add(ISplitTest splitTest, SplitTestGroup group)
        {
            splitTest.Init(group);
            // Init runs before registration, and the key is the runtime type, so adding a second
            // test of the same type replaces the first.
            _splitTests[splitTest.GetType()] = splitTest;
        }

        public static bool WasAdded<T>() where T : ISplitTest
        {
            return _splitTests.ContainsKey(typeof(T));
        }

        public static string GetSplitTestGroupFor<T>() where T : ISplitTest
        {
            // Throws KeyNotFoundException when no test of exactly type T was added; call WasAdded
            // first when that is possible.
            return _splitTests[typeof(T)].CurrentGroup.Name;
        }

        public static void Clear()
        {
            _splitTests.Clear();
        }
    }
}
