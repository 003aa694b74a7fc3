/*
 * Describes a three-group split test (Default, Middle and Low) and records which group this user
 * is in once Init is called. Its identifier, storage key and payment parameters identifier are
 * fixed strings.
 */
using System.Collections.Generic;
using Toggling;

namespace SplitTesting.Tests
{
    public class DecreasedPriceTrialUnlimSplitTest : ISplitTest
    {
        public class Groups
        {
            public const string Default = "Default";
            public const string Middle = "Middle";
            public const string Low = "Low";
        }

        /// <summary>
        /// Null until Init runs; SplitTests.Add calls Init before registering the test.
        /// </summary>
        public SplitTestGroup CurrentGroup { get; private set; }

        public void Init(SplitTestGroup currentGroup)
        {
            CurrentGroup = currentGroup;
        }

        public string Identifier { get; } = "DecreasedPriceTrialUnlim";

        public string StorageKey { get; } = "decreasedPriceTrialUnlim";

        public string PaymentParametersIdentifier { get; } = "DecreasedPriceTrialUnlim";

        /// <summary>
        /// Each instance builds its own array, and the group names come from the Groups constants
        /// that callers also pass to SplitTestGroup.
        /// </summary>
        public IEnumerable<SplitTestGroup> TestGroups { get; } = new[]
            {
                new SplitTestGroup(Groups.Default),
                new SplitTestGroup(Groups.Middle),
                new SplitTestGroup(Groups.Low)
            };
    }
}
