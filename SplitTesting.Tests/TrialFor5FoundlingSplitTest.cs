/*
 * Describes a two-group split test (Default and Enabled) and records this user's group when Init
 * is called. Its identifiers are fixed strings.
 */
using System.Collections.Generic;
using Toggling;

namespace SplitTesting.Tests
{
    public class TrialFor5FoundlingSplitTest : ISplitTest
    {
        public class Groups
        {
            public const string Default = "Default";
            public const string Enabled = "Enabled";
        }

        /// <summary>
        /// Null until Init runs; each instance holds one assignment.
        /// </summary>
        public SplitTestGroup CurrentGroup { get; private set; }

        public void Init(SplitTestGroup currentGroup)
        {
            CurrentGroup = currentGroup;
        }

        public string Identifier { get; } = "TrialFor5Foundling";

        public string StorageKey { get; } = "trialFor5Foundling";

        public string PaymentParametersIdentifier { get; } = "TrialFor5Foundling";

        /// <summary>
        /// A new array is created for each instance, so two instances' TestGroups are distinct
        /// objects.
        /// </summary>
        public IEnumerable<SplitTestGroup> TestGroups { get; } = new[]
            {
                new SplitTestGroup(Groups.Default),
                new SplitTestGroup(Groups.Enabled)
            };
    }
}
