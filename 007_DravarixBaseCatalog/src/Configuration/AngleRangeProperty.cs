/*
 * Range property whose values and tolerances appear in captions through the angle formatting of
 * the infrastructure library.
 */
using Dravarix.Base.Addin.Infrastructure;

namespace Dravarix.Base.Catalog.Configuration
{
    public class AngleRangeProperty : AbstractRangeProperty
    {
        public AngleRangeProperty(string caption) : base(caption)
        {
        }

        protected override string FormatValue(double value)
        {
            return value.FormatAsAngle();
        }
    }
}
