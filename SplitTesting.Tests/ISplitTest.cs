/*
 * A split test's fixed identity and groups, plus the current group, which Init sets before use.
 */
using System.Collections.Generic;

namespace Toggling
{
    public interface ISplitTest
    {
        SplitTestGroup CurrentGroup { get; }

        void Init(SplitTestGroup currentGroup);

        string Identifier { get; }

        string StorageKey { get; }

        string PaymentParametersIdentifier { get; }

        IEnumerable<SplitTestGroup> TestGroups { get; }
    }
}
