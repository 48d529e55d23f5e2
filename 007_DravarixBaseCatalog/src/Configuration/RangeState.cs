/*
 * State carrying a numeric value for a property, which range requirements and value lookups read.
 */
using Dravarix.Base.Catalog.Steelwork;

namespace Dravarix.Base.Catalog.Configuration
{
    public class RangeState : State, IRangeState
    {
        public RangeState(string caption, IProperty property, double value) : base(caption, property)
        {
            Property = property;
            Value = value;
        }

        public IProperty Property { get; }
        public double Value { get; }
    }
}
