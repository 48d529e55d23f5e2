/*
 * Returns the full-block geometries for a family id and a double-clamp start value, as an ordered
 * list.
 */
using Dravarix.Base.Catalog.Configuration;
using System.Collections.Generic;
using Dravarix.Base.Utils;

namespace Dravarix.Base.Catalog.Pipework.Fullblock
{
    public interface IFullblockGeometryProvider
    {
        IList<IFullblockGeometry> GetGeometries(
            string familyDravarixId,
            double doubleClampStart);
    }
}
