/*
 * Wraps a pointset element whose interface member list keeps only PPoint elements, skipping every
 * other member and any null entry.
 */
using System.Collections.Generic;
using System.Linq;
using Aveva.Core.Database;

namespace Dravarix.Core.Elements.Catalogue;

    internal class Pointset : CatalogueComponentSet, IPointset
    {
        public Pointset(DbElement dbElement) : base(dbElement, DbElementTypeInstance.PTSET)
        {

        }

        IEnumerable<IPPointElement> IPointset.Members => Members.OfType<IPPointElement>();
    }
