/*
 * Requirement that no state set fulfils; Require returns the instance itself.
 */
namespace Dravarix.Base.Catalog.Configuration
{
    public class UnfulfilledDummyRequirement : IRequirement
    {
        public IRequirement Require => this;
        public string Caption => "Unfulfilled Dummy";
        public bool IsFulfilledBy(StateSet states) { return false; }
    }
}
