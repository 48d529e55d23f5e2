/*
 * Base for requirements that stores a caption and returns it from ToString. Require returns the
 * instance itself, so demanding it adds this very requirement.
 */
namespace Dravarix.Core.Arrangement.Configuration
{
    public abstract class AbstractRequirement : IRequirement
    {
        public string Caption { get; }

        public IRequirement Require => this;

        protected AbstractRequirement(string caption)
        {
            Caption = caption;
        }

        public abstract bool IsFulfilledBy(StateSet states);

        public override string ToString()
        {
            return Caption;
        }
    }
}
