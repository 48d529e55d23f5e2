/*
 * Wraps a real-array UDA with accessors that differ in how a missing array or index is reported:
 * by exception, zero, NaN or null.
 */
using Dravarix.Base.Addin.Elements;

namespace Dravarix.Core.Attributes.Udas
{
    internal class DoubleArrayUda : AbstractUda, IDoubleArrayUda
    {
        public DoubleArrayUda(IAddinElement element, string name) : base(element, name)
        {
        }

        public double[] GetOrNull()
        {
            return Attribute.DoubleArrayValue;
        }

        public double[] GetOrZeros(int lengthIfNull)
        {
            return GetOrNull() ?? new double[lengthIfNull];
        }

        public double Get(int index)
        {
            // Throws when the attribute holds no array or the index is past its end; the GetOr
            // variants return a fallback instead.
            return GetOrNull()[index];
        }

        private double GetOrDefault(int index, double def)
        {
            var value = GetOrNull();
            // An index equal to or beyond the length counts as missing, e.g. index 3 of a
            // three-element array returns def.
            if (value == null || value.Length <= index) return def;
            return value[index];
        }

        public double GetOrZero(int index)
        {
            return GetOrDefault(index, 0);
        }
        
        public double GetOrNaN(int index)
        {
            return GetOrDefault(index, double.NaN);
        }

        public double? GetOrNull(int index)
        {
            var result = GetOrNaN(index);
            // A stored NaN is also reported as null, because a missing entry and a NaN both arrive
            // here as NaN.
            return double.IsNaN(result) ? (double?) null : result;
        }

        public IDoubleUda GetDoubleOfArrayUda(int index)
        {
            return new DoubleOfArrayUda(this, index);
        }

        public void ReplaceWith(double[] values)
        {
            // A null or empty array resets the attribute to its default instead of writing an
            // empty array.
            if (values == null || values.Length == 0)
            {
                Reset();
                return;
            }
            Attribute.DoubleArrayValue = values;
        }
    }
}
