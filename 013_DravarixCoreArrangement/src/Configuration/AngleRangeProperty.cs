/*
 * Range property whose values appear in captions formatted as angles. All requirement and state
 * behaviour comes from the base.
 */
using Dravarix.Core.PmlNet;

namespace Dravarix.Core.Arrangement.Configuration
{
    public class AngleRangeProperty : AbstractRangeProperty
    {
        public AngleRangeProperty(string caption) : base(caption)
        {
        }

        protected override string FormatValue(double value)
        {
            return PmlConverter.FormatAsAngle(value);
        }
    }
}
