/*
 * Requirement that returns false for every state set and, unlike UnfulfillableRequirement, can be
 * freely created. The constructor logs a debug notice unless printWarning is false, which
 * DummyPresentProperty passes.
 */
using Dravarix.Core.PmlNet;

namespace Dravarix.Core.Arrangement.Configuration
{
    public class UnfulfilledDummyRequirement : IRequirement
    {
        public IRequirement Require => this;

        public string Caption => "Unfulfilled Dummy";

        public UnfulfilledDummyRequirement(bool printWarning = true)
        {
            if (printWarning)
            {
                PmlLog.Debug("Unfulfilled Dummy Requirement still in use");
            }
        }
        public bool IsFulfilledBy(StateSet states)
        {
            return false;
        }
    }
}
