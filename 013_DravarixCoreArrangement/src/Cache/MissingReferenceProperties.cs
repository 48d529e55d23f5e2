/*
 * Answers every reference property query as if the spec had no properties. No names are listed and
 * nothing exists, so reads return zero, an empty string or the caller's default, and both TryGet
 * overloads report failure.
 */
using Dravarix.Core.Elements.Helper;

namespace Dravarix.Core.Arrangement.Cache
{
    public class MissingReferenceProperties : IReferenceProperties
    {
        public string[] Names { get; } = new string[0];

        public double this[string name] => 0 ;

        public bool Exists(string name) => false;

        public double GetDoubleProperty(string name) => 0;

        public string GetStringProperty(string name) => "";

        public double GetOrDefault(double defaultValue, params string[] names) => defaultValue;

        public bool TryGet(out double value, params string[] names)
        {
            // A miss gives 0 here, not the NaN that the cached class reports.
            value = 0;
            return false;
        }
        
        public bool TryGet(out string value, params string[] names)
        {
            value = "";
            return false;
        }
    }
}
