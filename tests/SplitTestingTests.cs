/*
 * Checks the two process-wide mechanisms the offer tests rely on. SplitTests keeps one group per
 * split-test type, replaces it when the same type is added again and forgets every entry on Clear.
 * Configuration.IsEnabled reports a build-config toggle as on only while the AppContext switch
 * named after the toggle's full type name is true.
 */
using System;
using SplitTesting;
using SplitTesting.Tests;
using Toggling;
using Xunit;

// The split-test registry and the toggle switches are process-wide.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace UnitTests
{
    public class SplitTestingTests
    {
        [Fact]
        public void AddedSplitTestReportsItsGroupAndAddingAgainReplacesIt()
        {
            SplitTests.Clear();
            SplitTests.Add(new DecreasedPriceTrialUnlimSplitTest(), new SplitTestGroup(DecreasedPriceTrialUnlimSplitTest.Groups.Middle));

            Assert.True(SplitTests.WasAdded<DecreasedPriceTrialUnlimSplitTest>());
            // The group is returned as its name string.
            Assert.Equal("Middle", SplitTests.GetSplitTestGroupFor<DecreasedPriceTrialUnlimSplitTest>());
            Assert.False(SplitTests.WasAdded<TrialFor5FoundlingSplitTest>());

            SplitTests.Add(new DecreasedPriceTrialUnlimSplitTest(), new SplitTestGroup(DecreasedPriceTrialUnlimSplitTest.Groups.Low));
            Assert.Equal("Low", SplitTests.GetSplitTestGroupFor<DecreasedPriceTrialUnlimSplitTest>());

            SplitTests.Clear();
            Assert.False(SplitTests.WasAdded<DecreasedPriceTrialUnlimSplitTest>());
        }

        [Fact]
        public void BuildConfigToggleFollowsItsRuntimeSwitch()
        {
            var switchName = typeof(FoundlingBuildConfigToggle).FullName;
            // An unset switch, or one left false by another test, reads as off.
            Assert.False(Configuration.IsEnabled<FoundlingBuildConfigToggle>());

            AppContext.SetSwitch(switchName, false);
            Assert.False(Configuration.IsEnabled<FoundlingBuildConfigToggle>());

            AppContext.SetSwitch(switchName, true);
            Assert.True(Configuration.IsEnabled<FoundlingBuildConfigToggle>());
            // Reset so later tests, which share the process, start with the toggle off.
            AppContext.SetSwitch(switchName, false);
        }
    }
}
