/*
 * Plain state holding its caption and the property it belongs to. Subclasses add a value or an
 * object, and ToString returns the caption.
 */
namespace Dravarix.Core.Arrangement.Configuration
{
    public class State : IState
    {
        public string Caption { get; }
        public IProperty Property { get; }

        public State(string caption, IProperty property)
        {
            Caption = caption;
            Property = property;
        }

        public override string ToString()
        {
            return Caption;
        }
    }
}
