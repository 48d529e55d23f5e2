/*
 * Queues actions and runs them once, on the first licensed Perform. An unlicensed call leaves them
 * pending, and actions added after running are never invoked.
 */
using System;
using System.Collections.Generic;

namespace Dravarix.Core.App
{
    public static class FirstFormLoadActions
    {
        private static IList<Action> Actions { get; } = new List<Action>();
        private static bool AlreadyExecuted { get; set; }

        public static void Add(Action action)
        {
            Actions.Add(action);
        }
        
        public static void Perform()
        {
            if (!LicenseCheck.CheckSilently()) { return; }
            if (AlreadyExecuted) { return; }
            AlreadyExecuted = true;
            foreach (var action in Actions) { action.Invoke(); }
        }
    }
}
