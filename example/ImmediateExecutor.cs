/*
 * Runs each action synchronously on the calling thread, before Execute returns.
 */
using System;
using Common.Tools;

namespace Example
{
    public class ImmediateExecutor : IExecutor
    {
        public void Execute(Action action)
        {
            action();
        }
    }
}
