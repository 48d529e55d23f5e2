/*
 * Wraps a geometry set element whose interface member list keeps only IPositiveGeometryElement
 * members, skipping every other member and any null.
 */
using System.Collections.Generic;
using System.Linq;
using Aveva.Core.Database;

namespace Dravarix.Core.Elements.Catalogue;

    internal class GeometrySet : CatalogueComponentSet,IGeometrySet
    {
        public GeometrySet(DbElement dbElement) : base(dbElement, DbElementTypeInstance.GMSET)
        {

        }

        IEnumerable<IPositiveGeometryElement> IGeometrySet.Members => Members.OfType<IPositiveGeometryElement>();
    }
