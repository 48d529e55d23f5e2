/*
 * Type definition whose parts may each bundle several shapes. ConvertToParts turns the grouped
 * cleaned items into one MultiShapePart per key, ordered by key, with the key as caption. It
 * passes this type along so that every part reads its parameters from here.
 */
using Dravarix.Habitus.Library;
using Dravarix.Habitus.Model;
using Dravarix.Habitus.Model.Catalogs;
using System.Collections.Generic;
using System.Linq;

namespace Dravarix.Dralavik.Constructor.SingleParts
{
    /// <summary>
    /// Constructor for a type whose parts may contain several shapes, chosen by the first parameter.
    /// </summary>
    internal class MultiShapeType : AbstractDralavikType
    {
        /// <summary>
        /// Forwards a null filter to the full constructor.
        /// </summary>
        internal MultiShapeType(string caption, string picName, params IFillableParameter[] parameters) : this(caption, picName, null, parameters) { }
        internal MultiShapeType(string caption, string picName, string filter, params IFillableParameter[] parameters) : base(caption, picName, filter, parameters) { }

        protected override IList<IDralavikPart> ConvertToParts(IDictionary<string, IList<CleanedItemData>> dataDict)
        {
            IList<IDralavikPart> parts = new List<IDralavikPart>();
            foreach (var kvp in dataDict.OrderBy(kvp => kvp.Key))
                parts.Add(new MultiShapePart(kvp.Key, kvp.Value, this));
            return parts;
        }
    }
}
