using System;
using Common.Tools;

namespace Monetization.Wizards.Mega
{
    /// <summary>
    /// Keeps the wizard's current state and runs each move on its executor.
    /// </summary>
    public class MegaPackEverywhereStateMachine
    {
        private readonly IExecutor _executor;

        public MegaPackEverywhereStateMachine(IExecutor executor, MegaPackEverywhereSellingState initialState)
        {
            _executor = executor;
            State = initialState;
        }

        public MegaPackEverywhereSellingState State { get; private set; }

        /// <summary>
        /// Enters the state, then runs what entering it does.
        /// </summary>
        public void MoveTo(MegaPackEverywhereSellingState state, Action onEntered)
        {
            _executor.Execute(() =>
            {
                State = state;
                onEntered();
            });
        }
    }
}
