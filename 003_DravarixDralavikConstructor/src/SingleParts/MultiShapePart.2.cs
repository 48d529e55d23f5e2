/*
 * Wraps a group of cleaned catalog items that share one caption and differ in their parameter
 * number. It exposes one parameter set for the group and chooses a concrete catalog item from the
 * entered values. The constructor sorts the items ascending by that number, and both the parameter
 * range and the item selection rely on this order.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Dravarix.Habitus.Model.Catalogs;
using Dravarix.Habitus.Library;
using Dravarix.Habitus.Model;

namespace Dravarix.Dralavik.Constructor.SingleParts
{
    internal class MultiShapePart : IDralavikPart
    {
        public string Caption { get; }
        public IEnumerable<IParameter> Parameters
        {
            get
            {
                if (Items.Count == 1)
                    return DralavikType.Parameters.Cast<IFillableParameter>().Select(p => p.GetFor(p, Items.First()));
                else
                    return DralavikType.Parameters.Cast<IFillableParameter>().Select(p => p.GetForMany?.Invoke(p, Items) ?? p.GetFor(p, Items.First()));
            }
        }
        public bool Selectable { get; set; } = true;
        private IList<CleanedItemData> Items { get; }
        private IDralavikType DralavikType { get; }

        internal MultiShapePart(string caption, IList<CleanedItemData> datas, IDralavikType dralavikType)
        {
            Caption = caption;
            Items = datas.OrderBy(d => d.ParameterData).ToList();
            DralavikType = dralavikType;
        }


        public CatalogItem GetItemFor(IEnumerable<IParameter> parameters)
        {
            if (Items.Count == 1)
                return Items.First().CatalogItem;
            var parms = parameters.ToArray();
            if (parms.Length < 1)
                throw new InvalidOperationException("At least one parameter expected.");

            double gewünscht = parms.First().Value;
            // Picks the smallest item whose number covers the first parameter's value: with
            // numbers 100, 200 and 300, a value of 150 yields the 200 item and 350 throws.
            CatalogItem ci = Items.FirstOrDefault(i => i.ParameterData >= gewünscht)?.CatalogItem;
            if (ci == null)
                throw new InvalidOperationException($"Parameter {parms.First().Caption} must not exceed {Items.Last().ParameterData}, but has value of {gewünscht}");
            return ci;        
        }
        public override string ToString()
        {
            return $"{Caption} has the following parameters: {string.Join(", ", Parameters.Select(p => p.ToString()).ToArray())} and contains {Items.Count} different geometries.";
        }
    }
}
