/*
 * Placeholder IPresentProperty whose Require and Forbid give the same fixed answer chosen by
 * fulfilled, so they are not opposites. AddStateTo and RemoveStateFrom do nothing, so a StateSet
 * never changes through this object. Its dummy requirements are built with printWarning false, so
 * only this constructor logs the debug notice.
 */
using Dravarix.Core.Arrangement.Configuration;
using Dravarix.Core.PmlNet;

namespace Dravarix.Core.Arrangement.Configuration
{
    public class DummyPresentProperty : IPresentProperty
    {
        private string Result { get; }

        public string Caption { get; }

        public IPresentState Present { get; }

        public IRequirement Require { get; }
        public IRequirement Forbid { get; }

        public DummyPresentProperty(bool fulfilled, bool printWarning = true)
        {
            Result = (fulfilled ? "Fulfilled" : "Unfulfilled");
            Caption = Result + " Dummy Present Property";
            Present = new PresentState("Dummy State", this);
            // When fulfilled is true both Require and Forbid pass for any state set, and when it
            // is false both fail.
            Require = (fulfilled ? (IRequirement)new FulfilledDummyRequirement(false) : new UnfulfilledDummyRequirement(false));
            Forbid = (fulfilled ? (IRequirement)new FulfilledDummyRequirement(false) : new UnfulfilledDummyRequirement(false));
            if (printWarning)
            {
                PmlLog.Debug(Result + " Dummy Present Property still in use");
            }
        }

        public void AddStateTo(StateSet state)
        {
        }
        public void RemoveStateFrom(StateSet state)
        {
        }
    }
}
