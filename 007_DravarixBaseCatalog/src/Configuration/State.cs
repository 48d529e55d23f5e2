/*
 * Basic state: a caption and the property it belongs to, which may be null, as PresentState
 * allows.
 */
namespace Dravarix.Base.Catalog.Configuration
{
    public class State : IState
    {
        public State(string caption, IProperty property)
        {
            Caption = caption;
            Property = property;
        }

        public string Caption { get; }
        public IProperty Property { get; }

        public override string ToString()
        {
            return Caption;
        }
    }
}
