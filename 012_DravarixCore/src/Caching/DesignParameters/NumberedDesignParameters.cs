/*
 * Treats design parameter keys as decimal array indices into DESP. Get labels each stored value by
 * its position, and the dictionary operations parse keys back to integers and write through the
 * base array helpers.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Dravarix.Base.Catalog.Elements;
using Dravarix.Base.Utils;
using Dravarix.Core.Elements;

namespace Dravarix.Core.Caching.DesignParameters
{
    internal class NumberedDesignParameters : AbstractDesignParameters
    {
        public NumberedDesignParameters(Aveva.Core.Database.DbElement dbElement)
            : base(dbElement)
        { }

        public override IDictionary<string, double> Get()
        {
            // Stored [2.5, 4] gives {"0": 2.5, "1": 4}.
            return GetAsArray().Select((v, i) => new { Value = v, Index = i }).ToDictionary(o => o.Index.ToString(), o => o.Value);
        }

        public override bool TryGetValue(string key, out double value)
        {
            if (int.TryParse(key, out var index))
            {
                return TryGetValue(index, out value);
            }

            // A non-numeric key reports 0.0 here, while an index past the array reports NaN from
            // the base helper.
            value = 0.0;
            return false;
        }

        private IDictionary<int, double> GetIntDict(IDictionary<string, double> dict)
        {
            IDictionary<int, double> intDict = new Dictionary<int, double>();
            foreach (var pair in dict)
            {
                // Keys that do not parse as integers are skipped; keys that parse to the same
                // index keep the last value seen.
                if (int.TryParse(pair.Key, out var index))
                {
                    intDict[index] = pair.Value;
                }
            }
            return intDict;
        }

        public override void ExtendWith(IDictionary<string, double> dict)
        {
            if (dict == null || (!dict.Any()))
            {
                return;
            }

            var intDict = GetIntDict(dict);
            if (!intDict.Any())
            {
                return;
            }

            // The array grows to the highest given index plus one and keeps other stored values:
            // stored [1, 2] with {"3": 9} gives [1, 2, 0, 9].
            var newArraySize = (intDict.Keys.Max() + 1);
            var newArray = GetAsArray(newArraySize);
            foreach (var kvp in intDict)
            {
                newArray[kvp.Key] = kvp.Value;
            }

            ReplaceWith(newArray);
        }

        public override void ReplaceWith(IDictionary<string, double> dict)
        {
            if (dict == null || (!dict.Any()))
            {
                Clear();
                return;
            }

            var intDict = GetIntDict(dict);
            if (!intDict.Any())
            {
                Clear();
                return;
            }

            // Sized by the highest given index alone, so positions not in dict become 0 and longer
            // stored data is cut off.
            var newArray = new double[(intDict.Keys.Max() + 1)];
            foreach (var kvp in intDict)
            {
                newArray[kvp.Key] = kvp.Value;
            }

            ReplaceWith(newArray);
        }
    }
}
