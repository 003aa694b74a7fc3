/*
 * Defines a split test with three groups (Default, Middle, High) and fixed identifier and storage
 * key strings, and holds whichever group Init assigns.
 */
using System.Collections.Generic;
using Toggling;

namespace SplitTesting.Tests
{
    public class OptimalPriceTrialUnlimSplitTest : ISplitTest
    {
        public class Groups
        {
            public static SplitTestGroup Default = new SplitTestGroup("Default");
            public static SplitTestGroup Middle = new SplitTestGroup("Middle");
            public static SplitTestGroup High = new SplitTestGroup("High");
        }

        /// <summary>
        /// Stays null until Init is called; Init accepts any group, not only those in TestGroups.
        /// </summary>
        public SplitTestGroup CurrentGroup { get; private set; }

        public void Init(SplitTestGroup currentGroup)
        {
            CurrentGroup = currentGroup;
        }

        public string Identifier { get; } = "OptimalPriceTrialUnlim";

        public string StorageKey { get; } = "optimalPriceTrialUnlim";

        public string PaymentParametersIdentifier { get; } = "OptimalPriceTrialUnlim";

        /// <summary>
        /// Holds the same instances as the Groups fields, so reference comparisons against them
        /// match.
        /// </summary>
        public IEnumerable<SplitTestGroup> TestGroups { get; } = new[]
            {
                Groups.Default,
                Groups.Middle,
                Groups.High
            };
    }
}
