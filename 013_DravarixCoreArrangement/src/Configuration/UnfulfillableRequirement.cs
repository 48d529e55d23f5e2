/*
 * Singleton requirement that fails for every state set. The private constructor leaves Instance as
 * the only object, and Require returns that same instance.
 */
namespace Dravarix.Core.Arrangement.Configuration
{
    public class UnfulfillableRequirement : IRequirement
    {
        public static IRequirement Instance { get; } = new UnfulfillableRequirement();

        public IRequirement Require => this;

        public string Caption { get; } = "unfulfillable requirement";

        private UnfulfillableRequirement()
        {
        }

        public bool IsFulfilledBy(StateSet states)
        {
            return false;
        }
    }
}
