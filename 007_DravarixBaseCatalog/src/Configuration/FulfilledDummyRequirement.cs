/*
 * Requirement that holds for every state set; Require returns the instance itself.
 */
namespace Dravarix.Base.Catalog.Configuration
{
    public class FulfilledDummyRequirement : IRequirement
    {
        public IRequirement Require => this;
        public string Caption => "Fulfilled Dummy";
        public bool IsFulfilledBy(StateSet states) { return true; }
    }
}
