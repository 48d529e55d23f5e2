/*
 * Requirement that holds for every state set, since it returns true without looking at the
 * argument. The constructor logs a debug notice unless printWarning is false, which
 * DummyPresentProperty passes.
 */
using Dravarix.Core.PmlNet;

namespace Dravarix.Core.Arrangement.Configuration
{
    public class FulfilledDummyRequirement : IRequirement
    {
        public IRequirement Require => this;

        public string Caption => "Fulfilled Dummy";

        public FulfilledDummyRequirement(bool printWarning = true)
        {
            if (printWarning)
            {
                PmlLog.Debug("Fulfilled Dummy Requirement still in use");
            }
        }
        public bool IsFulfilledBy(StateSet states)
        {
            return true;
        }
    }
}
