/*
 * Looks up a key in the dataset structure's key-to-formation map, and returns NaN when no
 * formation holds that key.
 */
using System.Collections.Generic;

namespace Dravarix.Core.Caching.Properties
{
    class DataView
    {
        private DatasetStructure DatasetStructure { get; }

        public double Get(string key)
        {
            // NaN means the key is not known to any formation.
            var def = double.NaN;
            if (!DatasetStructure.KeyToFormation.TryGetValue(key, out var ds))
            {
                return def;
            }

            if (!Values.TryGetValue(ds, out var values))
            {
                Values[ds] = values;
            }

            return values[key];
        }

        private IDictionary<IDataFormation, IDictionary<string, double>> Values { get; } = new Dictionary<IDataFormation, IDictionary<string, double>>();
    }
}
