/*
 * Base for properties that stores a caption and returns it from ToString, which other captions
 * embed through interpolation.
 */
namespace Dravarix.Core.Arrangement.Configuration
{
    public abstract class Property : IProperty
    {
        public string Caption { get; }

        protected Property(string caption)
        {
            Caption = caption;
        }

        public override string ToString()
        {
            return Caption;
        }
    }
}
