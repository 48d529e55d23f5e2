/*
 * Base for requirements that holds the caption, returns itself as its Require form and prints the
 * caption as its text.
 */
namespace Dravarix.Base.Catalog.Configuration
{
    public abstract class AbstractRequirement : IRequirement
    {
        protected AbstractRequirement(string caption)
        {
            Caption = caption;
        }

        public string Caption { get; }

        public IRequirement Require => this;

        public abstract bool IsFulfilledBy(StateSet states);

        public override string ToString()
        {
            return Caption;
        }
    }
}
