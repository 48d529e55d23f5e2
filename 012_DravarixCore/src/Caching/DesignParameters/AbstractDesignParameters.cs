/*
 * Base for design parameter sets stored as a double array in the element's DESP attribute. The
 * index-based helpers here read, grow, replace and reset that array, and derived classes map their
 * string keys onto indices and build on these helpers.
 */
using System.Collections.Generic;
using Dravarix.Base.Catalog.Elements;

namespace Dravarix.Core.Caching.DesignParameters
{
    internal abstract class AbstractDesignParameters : IDesignParameters
    {
        public abstract IDictionary<string, double> Get();

        public abstract bool TryGetValue(string key, out double value);

        public abstract void ExtendWith(IDictionary<string, double> values);

        public abstract void ReplaceWith(IDictionary<string, double> values);

        protected AbstractDesignParameters(Aveva.Core.Database.DbElement dbElement)
        {
            DbElement = dbElement;
        }

        private Aveva.Core.Database.DbElement DbElement { get; }

        /// <summary>
        /// Returns the stored array itself when it already has minSize entries, otherwise a
        /// zero-padded copy; for example stored [4, 7] with minSize 4 gives [4, 7, 0, 0].
        /// </summary>
        public double[] GetAsArray(int minSize = 0)
        {
            var values = DbElement.GetDoubleArray(Aveva.Core.Database.DbAttributeInstance.DESP);
            if (values != null && (values.Length >= minSize))
            {
                return values;
            }

            var newArray = (new double[minSize]);
            values?.CopyTo(newArray, 0);
            return newArray;
        }

        public double GetByIndex(int index, double defaultValue)
        {
            var values = GetAsArray();
            return ((values != null) && (values.Length > index))
                ? values[index]
                : defaultValue;
        }

        protected bool TryGetValue(int index, out double value)
        {
            var values = GetAsArray();
            if ((values == null) || (values.Length <= index))
            {
                // NaN with false marks an index past the end of the stored array.
                value = double.NaN;
                return false;
            }

            value = values[index];
            return true;
        }

        public void ExtendWith(int index, double value)
        {
            // Grows the array to index + 1 first, so ExtendWith(3, 9) on stored [1] writes [1, 0,
            // 0, 9]; other entries keep their values.
            var values = GetAsArray(index + 1);
            values[index] = value;
            DbElement.SetAttribute(Aveva.Core.Database.DbAttributeInstance.DESP, values);
        }

        public void ReplaceWith(double[] values)
        {
            // An empty or null array resets DESP to its default rather than storing an empty
            // array.
            if (values == null || (values.Length == 0))
            {
                DbElement.SetAttributeDefault(Aveva.Core.Database.DbAttributeInstance.DESP);
                return;
            }

            DbElement.SetAttribute(Aveva.Core.Database.DbAttributeInstance.DESP, values);
        }

        public void Clear()
        {
            DbElement.SetAttributeDefault(Aveva.Core.Database.DbAttributeInstance.DESP);
        }
    }
}
