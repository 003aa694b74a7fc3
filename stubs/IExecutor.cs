// Stand-in for the host program's Common.Tools.IExecutor, which the host hands in: the interface as this library uses it.
using System;

namespace Common.Tools
{
    public interface IExecutor
    {
        void Execute(Action action);
    }
}
