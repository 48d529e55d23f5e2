/*
 * Collects the PARA entries of a dataset as a map from key to zero-based index. It then reads the
 * PARA array of a catalogue component and builds a map from key to value. The result is stored in
 * a static cache that all instances share and that is keyed only by component, so each component's
 * values are built once and then reused. Indexes beyond the stored array yield NaN.
 */
using Dravarix.Core.Elements;
using Dravarix.Core.Elements.Catalogue;
using Aveva.Core.Database;
using System.Collections.Generic;
using System.Linq;
using Dravarix.Base.Utils.App;
using Dravarix.Core.Elements.Helper;

namespace Dravarix.Core.Caching.Properties
{
    class ConstantParametersFormation : IDataFormation
    {
        public IDictionary<string, int> KeyToIndex { get; } = new Dictionary<string, int>();

        public string AddAndReturnKey(IDataElement data)
        {
            var key = data.Key;
            // Data numbers count from 1, so number 1 maps to array index 0.
            var index = data.Number - 1;
            if (KeyToIndex.ContainsKey(key))
            {
                // For a repeated key, the warning is logged and the later index then replaces the
                // earlier one.
                DravarixLog.Warning($"Found PARA key »{key}« twice in {data.Owner.Name}: First for index {KeyToIndex[key]} and afterwards for index {index}.");
            }

            if (KeyToIndex.Values.Contains(index))
            {
                // For a repeated index, both keys stay in the map and point at the same array
                // slot.
                DravarixLog.Warning($"Found PARA index {index} twice in {data.Owner.Name}: First for »{KeyToIndex.Where(k => k.Value == index).FirstOrDefault().Key}« and afterwards for »{key}«.");
            }

            KeyToIndex[key] = index;
            return key;
        }

        private static IDictionary<ICatalogueComponent, IDictionary<string, double>> Cache { get; } = new Dictionary<ICatalogueComponent, IDictionary<string, double>>();

        public void FinishInitialization() { }

        public IDictionary<string, double> GetValuesFor(ICatalogueDefinedElement a, ICatalogueComponent scom)
        {
            if (!Cache.TryGetValue(scom, out var paras))
            {
                // The cast requires the component to be an Element.
                var values = ((Element)scom).DbElement.GetDoubleArray(DbAttributeInstance.PARA);
                var length = values.Length;
                // An index past the end gives NaN; for example, index 5 with a 4-value array.
                paras = KeyToIndex.ToDictionary(p => p.Key, p => p.Value < length ? values[p.Value] : double.NaN);
                Cache[scom] = paras;
            }
            return paras;
        }
    }
}
