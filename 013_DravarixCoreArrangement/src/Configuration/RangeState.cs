/*
 * State carrying a numeric Value for a range property. It keeps the typed property, which is the
 * same object the base stores.
 */
namespace Dravarix.Core.Arrangement.Configuration
{
    internal class RangeState : State, IRangeState
    {
        public IRangeProperty Property { get; }
        public double Value { get; }

        public RangeState(string caption, IRangeProperty property, double value) : base(caption, property)
        {
            Property = property;
            Value = value;
        }
    }
}
