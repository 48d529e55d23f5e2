using System;

namespace Dravarix.Core.Attributes.Udas
{
    /// <summary>
    /// Writing one value of the array: the array grows to hold the index; NaN marks an unset value
    /// (as <see cref="DoubleArrayUda.GetOrNull(int)"/> reads it).
    /// </summary>
    internal partial class DoubleOfArrayUda
    {
        public void Set(double value)
        {
            var values = ArrayUda.GetOrZeros(Index + 1);
            if (values.Length <= Index)
            {
                var grown = new double[Index + 1];
                Array.Copy(values, grown, values.Length);
                values = grown;
            }

            values[Index] = value;
            ArrayUda.ReplaceWith(values);
        }

        public bool IsSet() => ArrayUda.GetOrNull(Index) != null;

        public void Reset() => Set(double.NaN);
    }
}
