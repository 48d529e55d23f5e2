/*
 * Caches the reference property lookups of a catalogue spec. Numeric and string values are read
 * from the spec the first time a name is asked for and are served from separate dictionaries
 * afterwards. The names are fetched once in the constructor. Exists, GetOrDefault and both TryGet
 * overloads ignore case when matching names.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using Dravarix.Core.Elements;
using Dravarix.Core.Elements.Helper;

namespace Dravarix.Core.Arrangement.Cache
{
    public class CachedReferenceProperties : IReferenceProperties
    {
        private ICatSpec CatSpec { get; }
        private IDictionary<string, double> ReferenceProperties { get; }
        private IDictionary<string, string> StringProperties { get; }
        public string[] Names { get; }

        public CachedReferenceProperties(ICatSpec catSpec)
        {
            // Specs that fail IsUsable are rejected here, so every later member can read CatSpec
            // without checks.
            if (!catSpec.IsUsable())
                throw new ArgumentNullException(nameof(catSpec));

            CatSpec = catSpec;

            ReferenceProperties = new Dictionary<string, double>();
            StringProperties = new Dictionary<string, string>();
            Names = CatSpec.ReferenceProperties.Names;
        }

        public bool Exists(string name)
        {
            return Names.Contains(name, StringComparer.OrdinalIgnoreCase);
        }

        public double this[string name]
        {
            get
            {
                // The caches use the default string comparer, so names that differ only in case
                // are stored as separate entries.
                if (ReferenceProperties.TryGetValue(name, out double retDouble))
                {
                    return retDouble;
                }

                retDouble = CatSpec.ReferenceProperties[name];
                ReferenceProperties[name] = retDouble;
                return retDouble;
            }
        }

        public double GetDoubleProperty(string name)
        {
            // Parses the cached string form rather than using the numeric cache, with the invariant
            // culture because the catalogue stores values with a decimal point.
            return double.Parse(GetStringProperty(name), CultureInfo.InvariantCulture);
        }

        public string GetStringProperty(string name)
        {
            if (StringProperties.TryGetValue(name, out string retString))
            {
                return retString;
            }

            retString = CatSpec.ReferenceProperties.GetStringProperty(name);
            StringProperties[name] = retString;
            return retString;
        }

        public double GetOrDefault(double defaultValue, params string[] names)
        {
            // Candidates are tried in order and matched without regard to case, but the value is
            // read under the caller's spelling. For example ("W", "WIDTH") against a spec listing
            // only "width" reads this["WIDTH"]; if nothing matches, defaultValue is returned.
            var name = names.FirstOrDefault(n => Names.Contains(n, StringComparer.OrdinalIgnoreCase));

            if (name == null)
                return defaultValue;

            return this[name];
        }
        
        public bool TryGet(out double value, params string[] names)
        {
            var name = names.FirstOrDefault(n => Names.Contains(n, StringComparer.OrdinalIgnoreCase));

            if (name == null)
            {
                // A miss reports NaN, so callers can tell it apart from a real zero.
                value = double.NaN;
                return false;
            }

            if (!ReferenceProperties.TryGetValue(name, out value))
                value = this[name];

            return true;
        }

        public bool TryGet(out string value, params string[] names)
        {
            var name = names.FirstOrDefault(n => Names.Contains(n, StringComparer.OrdinalIgnoreCase));

            if (name == null)
            {
                value = null;
                return false;
            }

            value = GetStringProperty(name);

            return true;
        }
    }
}
