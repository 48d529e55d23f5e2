/*
 * Builds a table of IMaterialText values keyed by int: a fresh dictionary and two empty
 * string-to-int maps go to Unc.Load, then to Eur.Load, on the same dictionary.
 */
using System.Collections.Generic;

using Dravarix.Core.Elements.Catalogue;
using Dravarix.Dralavik.Common;

namespace Dravarix.Dralavik.Aveva
{
    internal static partial class MaterialData
    {
        public static IDictionary<string, int> EurData {
            get {
                return new Dictionary<string, int>();
            }
        }

        public static IDictionary<string, int> UncData {
            get {
                return new Dictionary<string, int>();
            }
        }
        
        /// <summary>
        /// Each read rebuilds the dictionary, so callers never share one instance.
        /// </summary>
        public static IDictionary<int, IMaterialText> Materials {
            get {
                Dictionary<int, IMaterialText> mt = new Dictionary<int, IMaterialText>();

                Unc.Load(mt, UncData);
                Eur.Load(mt, EurData);

                return mt;
            }
        }
    }
}
