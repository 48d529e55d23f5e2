/*
 * Collects the DESP entries of a dataset as two-way maps between key and zero-based index. It also
 * tracks the highest index to size the value array. GetValuesFor reads an element's DESP array
 * fresh on each call, with no caching. If the array is shorter than ArraySize, it is padded with
 * zeros, so missing trailing values read as 0, whereas PARA values past the end read as NaN.
 */
using Dravarix.Base.Addin.Elements;
using Dravarix.Core.Elements;
using Dravarix.Core.Elements.Catalogue;
using System.Collections.Generic;
using System.Linq;
using Aveva.Core.Database;
using Dravarix.Base.Utils.App;
using Dravarix.Core.Elements.Helper;

namespace Dravarix.Core.Caching.Properties
{
    class DesignParameterFormation : IDataFormation
    {
        public List<string> OrderedKeys { get; set; } = new List<string>();

        public int ArraySize { get; set; }
        public IDictionary<string, int> KeyToIndex { get; } = new Dictionary<string, int>();

        public IDictionary<int, string> IndexToKey { get; } = new Dictionary<int, string>();

        public string AddAndReturnKey(IDataElement data)
        {
            var key = data.Key;
            // Data numbers count from 1, so number 1 maps to index 0.
            var index = data.Number - 1;
            if (KeyToIndex.ContainsKey(key))
            {
                DravarixLog.Warning($"Found DESP key »{key}« twice in {data.Owner.Name}: First for index {KeyToIndex[key]} and afterwards for index {index}.");
            }

            if (IndexToKey.ContainsKey(index))
            {
                DravarixLog.Warning($"Found DESP index {index} twice in {data.Owner.Name}: First for »{IndexToKey[index]}« and afterwards for »{key}«.");
            }
            KeyToIndex[key] = index;
            IndexToKey[index] = key;

            // ArraySize ends up one more than the largest index; for example, numbers 1, 2 and 5
            // give indices 0, 1 and 4, so ArraySize is 5.
            if (index >= ArraySize)
            {
                ArraySize = index + 1;
            }

            return key;
        }

        public void FinishInitialization()
        {
            // Keys are sorted by index, and gaps are simply skipped; for indices 0, 1 and 4
            // holding A, B and E, the list is A, B, E.
            OrderedKeys = IndexToKey.OrderBy(pair => pair.Key).Select(pair => pair.Value).ToList();
        }

        public IDictionary<string, double> GetValuesFor(ICatalogueDefinedElement designElement, ICatalogueComponent a)
        {
            var values = ((Element)designElement).DbElement.GetDoubleArray(DbAttributeInstance.DESP);
            if (values.Length < ArraySize)
            {
                // A new double array starts as all zeros; for example, with 3 stored values and
                // ArraySize 5, the keys at indices 3 and 4 read 0.
                var array = new double[ArraySize];
                values.CopyTo(array, 0);
                values = array;
            }

            return KeyToIndex.ToDictionary(p => p.Key, p => values[p.Value]);
        }
    }
}
