/*
 * Builds, per catalogue dataset, the mapping between design parameter keys and their zero-based
 * positions in DESP. It keeps one instance per dataset name in a static table for the rest of the
 * process. Entries are created on first request and never removed or refreshed.
 */
using Dravarix.Base.Utils.App;
using System.Collections.Generic;
using System.Linq;
using Dravarix.Base.Utils;
using Dravarix.Core.Elements;
using Dravarix.Core.Elements.Catalogue;

namespace Dravarix.Core.Caching.DesignParameters
{
    internal class DesignParameterKeysCache
    {
        private static readonly IDictionary<string, DesignParameterKeysCache> CachedDatasets = new Dictionary<string, DesignParameterKeysCache>();

        private DesignParameterKeysCache(IDataset dataset)
        {
            // Iterate over all members of the template and cache their numbers and keys.
            foreach (var m in dataset.GetAllMembersOfType<IDataElement>().WithPurpose(DataElement.DesignParameterPurpose))
            {
                var key = m.Key;
                // Data element numbers are one-based, so number 1 becomes index 0.
                var index = (m.Number - 1);
                // Duplicates are only logged; the later member overwrites the earlier mapping in
                // that direction.
                if (KeyToIndex.ContainsKey(key))
                {
                    Base.Utils.App.DravarixLog.Warning($"Found key »{key}« twice in {dataset.Name}: First for index {KeyToIndex[key]} and afterwards for index {index}.");
                }
                if (IndexToKey.ContainsKey(index))
                {
                    Base.Utils.App.DravarixLog.Warning($"Found index {index} twice in {dataset.Name}: First for »{IndexToKey[index]}« and afterwards for »{key}«.");
                }
                KeyToIndex[key] = index;
                IndexToKey[index] = key;
                // ArraySize is the highest index plus one, so numbers 1 and 3 give size 3 with
                // index 1 left without a key.
                if (index >= ArraySize)
                {
                    ArraySize = (index + 1);
                }
            }

            // Correctly sort the keys into an array.
            OrderedKeys = (from pair in IndexToKey orderby pair.Key select pair.Value).ToArray();
        }

        public IDictionary<string, int> KeyToIndex { get; } = new Dictionary<string, int>();

        public IDictionary<int, string> IndexToKey { get; } = new Dictionary<int, string>();

        public string[] OrderedKeys { get; }

        public int ArraySize { get; }

        /// <summary>
        /// Lookup is by dataset name alone; two datasets with the same name share one entry.
        /// </summary>
        public static DesignParameterKeysCache GetFrom(IDataset dataset)
        {
            var datasetName = dataset.Name;
            if (CachedDatasets.TryGetValue(datasetName, out var cachedDataset))
            {
                return cachedDataset;
            }

            var newCache = (new DesignParameterKeysCache(dataset));
            CachedDatasets[datasetName] = newCache;
            return newCache;
        }
    }
}
