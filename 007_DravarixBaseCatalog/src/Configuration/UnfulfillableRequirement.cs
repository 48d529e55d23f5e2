/*
 * Requirement that is never fulfilled, shared through one instance because the constructor is
 * private, so every use refers to the same object.
 */
namespace Dravarix.Base.Catalog.Configuration
{
    public class UnfulfillableRequirement : IRequirement
    {
        public static IRequirement Instance { get; } = new UnfulfillableRequirement();

        private UnfulfillableRequirement()
        {
        }

        public string Caption { get; } = "unfulfillable requirement";

        public IRequirement Require => this;

        public bool IsFulfilledBy(StateSet states)
        {
            return false;
        }
    }
}
