/*
 * Chooses how an element's design parameters are read and adds lookup helpers on top of them.
 * Elements whose specification has no dataset get NumberedDesignParameters, and the others get
 * CachedDesignParameters. The helpers turn a failed TryGetValue into a chosen default, zero, NaN
 * or null.
 */
using Dravarix.Base.Addin.Elements;
using Dravarix.Base.Catalog.Elements;
using Dravarix.Core.Caching.Properties;
using Dravarix.Core.Elements;
using Dravarix.Core.Elements.Helper;
using Aveva.Core.Database;

namespace Dravarix.Core.Caching.DesignParameters
{
    public static class DesignParametersFactory
    {
        public static IDesignParameters GetDirectlyOrNull(this ICatalogueDefinedElement element)
        {
            // This returns null for an invalid element or one that is not an Element, because
            // GetFrom needs its DbElement.
            if (!element.IsValid || !(element is Element cde))
            {
                return null;
            }

            return GetFrom(element, cde.DbElement);
        }

        internal static IDesignParameters GetFrom(ICatalogueDefinedElement element, DbElement dbElement)
        {
            // A null CatSpec also leads here, through the null-conditional access.
            if (element.CatSpec?.DatasetOrNull == null)
            {
                return new NumberedDesignParameters(dbElement);
            }
            else
            {
                return new CachedDesignParameters(element, dbElement);
            }
        }

        public static double GetOrDefault(this IDesignParameters desParas, string key, double def)
        {
            return desParas.TryGetValue(key, out var value) ? value : def;
        }

        public static double GetOrZero(this IDesignParameters desParas, string key)
        {
            return desParas.GetOrDefault(key, 0.0);
        }

        public static double GetOrNaN(this IDesignParameters desParas, string key)
        {
            return desParas.GetOrDefault(key, double.NaN);
        }

        public static double? GetOrNull(this IDesignParameters desParas, string key)
        {
            // The result is null only when the key is missing; a stored value, even NaN, is
            // returned as it is.
            return desParas.TryGetValue(key, out var value) ? value : (double?)null;
        }

        public static bool TryGetByIndex(this IDesignParameters desParas, int index, out double value)
        {
            // NaN is used as the "missing" marker, so an index whose stored value is NaN also
            // reports false.
            value = desParas.GetByIndex(index, double.NaN);
            return !double.IsNaN(value);
        }
    }
}
