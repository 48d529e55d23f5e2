/*
 * Turns order-number data grouped by key into selectable parts, one MultiShapePart per key, added
 * in ascending key order and all sharing this type's parameter list.
 */
using Dravarix.Habitus.Model.Catalogs;
using System.Collections.Generic;
using System.Linq;

namespace Dravarix.Dralavik.Constructor.SingleParts
{
    internal class MultiShapeType : AbstractDralavikType
    {
        internal MultiShapeType(string caption, string picName, params IFillableParameter[] parameters)
            : this(caption, picName, null, parameters)
        {
        }

        internal MultiShapeType(string caption, string picName, string? filter, params IFillableParameter[] parameters)
            : base(caption, picName, filter, parameters)
        {
        }

        protected override IList<IDralavikPart> ConvertToParts(IDictionary<string, IList<CleanedItemData>> dataDict)
        {
            IList<IDralavikPart> retList = new List<IDralavikPart>();
            foreach (var pair in dataDict.OrderBy(kvp => kvp.Key))
            {
                retList.Add(new MultiShapePart(pair.Key, pair.Value, this));
            }
            return retList;
        }
    }
}
