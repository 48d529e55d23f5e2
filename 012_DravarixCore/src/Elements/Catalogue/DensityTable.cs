/*
 * Wraps a density table element, adding nothing beyond the base element behaviour and its expected
 * type.
 */
using Aveva.Core.Database;
using Dravarix.Core.Utils;

namespace Dravarix.Core.Elements.Catalogue;

    internal class DensityTable : Element, IDensityTable
    {
        public DensityTable(DbElement element) : base(element, DbElementTypeInstance.TDENSITY)
        {
            
        }
    }
