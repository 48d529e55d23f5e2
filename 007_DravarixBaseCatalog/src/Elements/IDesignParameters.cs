/*
 * Holds design values as named doubles, with index-based access. Reads take a default value or a
 * minimum array size; writes extend or replace the set, either from a dictionary or by position.
 */
using System.Collections.Generic;

namespace Dravarix.Base.Catalog.Elements
{
    public interface IDesignParameters
    {
        IDictionary<string, double> Get();

        double GetByIndex(int index, double defaultValue = 0);

        double[] GetAsArray(int minSize = 0);

        bool TryGetValue(string key, out double value);

        void ExtendWith(IDictionary<string, double> values);

        void ExtendWith(int index, double value);

        void ReplaceWith(double[] values);

        void ReplaceWith(IDictionary<string, double> values);

        void Clear();
    }
}
