/*
 * Maps design parameter keys to DESP positions using the key layout of the element's catalogue
 * dataset. The layout comes from DesignParameterKeysCache and is looked up once per instance. Each
 * dictionary update is turned into a full array of ArraySize entries and written through the base
 * class.
 */
using Dravarix.Core.Utils;
using System.Linq;
using Dravarix.Base.Utils;
using Dravarix.Core.Elements.Helper;

namespace Dravarix.Core.Caching.DesignParameters
{
    internal class CachedDesignParameters : AbstractDesignParameters
    {
        private DesignParameterKeysCache _keysCache;

        public CachedDesignParameters(ICatalogueDefinedElement element, Aveva.Core.Database.DbElement dbElement) : base(dbElement)
        {
            Element = element;
        }

        private ICatalogueDefinedElement Element { get; }

        /// <summary>
        /// Resolved on first use from the dataset of the element's catalogue specification and kept
        /// for this instance.
        /// </summary>
        private DesignParameterKeysCache KeysCache => (_keysCache ??= DesignParameterKeysCache.GetFrom(Element.CatSpec?.DatasetOrNull));

        public override System.Collections.Generic.IDictionary<string, double> Get()
        {
            var values = GetAsArray(KeysCache.ArraySize);
            return KeysCache.OrderedKeys.ToDictionary(k => k, k => values[KeysCache.KeyToIndex[k]]);
        }

        public override bool TryGetValue(string key, out double value)
        {
            // An unknown key maps to int.MaxValue, which is always past the stored array, so it
            // yields false and NaN.
            return TryGetValue(KeysCache.KeyToIndex.GetValueOrDefault(key, int.MaxValue), out value);
        }

        public override void ExtendWith(System.Collections.Generic.IDictionary<string, double> dict)
        {
            if (!dict.Any())
            {
                return;
            }

            // The result always has ArraySize entries, so stored values past the layout are
            // dropped; with layout {0: A, 2: C}, stored [1, 2] and dict {C: 5} the loop gives [1,
            // 2, 5].
            var newArray = new double[KeysCache.ArraySize];
            double [] oldArray = null;
            int oldArraySize = 0;
            for (var i = 0; i < KeysCache.ArraySize; i++)
            {
                if (KeysCache.IndexToKey.TryGetValue(i, out var key) && dict.TryGetValue(key, out var value))
                {
                    newArray[i] = value;
                }
                else
                {
                    // The stored array is read at most once, and only if some position is not
                    // supplied by dict.
                    oldArray ??= GetAsArray();
                    oldArraySize = oldArray.Length;
                    if (i < oldArraySize)
                    {
                        newArray[i] = oldArray[i];
                    }
                }
            }

            // Update the values.
            ReplaceWith(newArray);
        }

        public override void ReplaceWith(System.Collections.Generic.IDictionary<string, double> dict)
        {
            if (!dict.Any())
            {
                Clear();
                return;
            }

            // Positions whose key is missing from dict, and gaps in the layout, become 0 instead
            // of keeping their stored values.
            var newArray = new double[KeysCache.ArraySize];
            for (var i = 0; i < KeysCache.ArraySize; i++)
            {
                if (KeysCache.IndexToKey.TryGetValue(i, out var key) && dict.TryGetValue(key, out var value))
                {
                    newArray[i] = value;
                }
            }

            // Update the values.
            ReplaceWith(newArray);
        }
    }
}
