/*
 * A part that covers several catalog geometries of the same shape, ordered by their size value,
 * and chooses one from the first parameter's value.
 */
using Dravarix.Habitus.Model.Catalogs;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Dravarix.Dralavik.Constructor.SingleParts
{
    internal class MultiShapePart : IDralavikPart
    {
        public string Caption { get; }

        public bool Selectable { get; set; } = true;

        public IEnumerable<IParameter> Parameters
        {
            get
            {
                // A single geometry fills the parameters from that one item; several geometries
                // fill them from the whole list.
                if(Items.Count == 1) 
                {
                    return DralavikType.Parameters.Cast<IFillableParameter>().Select(
                        p => p.GetFor.Invoke(p, Items.First()));
                }
                return DralavikType.Parameters.Cast<IFillableParameter>().Select(
                    p => (IParameter?)p.GetForMany?.Invoke(p, Items) ?? p.GetFor.Invoke(p, Items.First()));
            }
        }


        private IList<CleanedItemData> Items { get; }

        private IDralavikType DralavikType { get; }

        internal MultiShapePart(string caption, IList<CleanedItemData> datas, IDralavikType dralavikType)
        {
            Caption = caption;
            // Sorted ascending by ParameterData, so the lookup in GetItemFor finds the smallest
            // match.
            Items = datas.OrderBy(d => d.ParameterData).ToList();
            DralavikType = dralavikType;
        }

        public CatalogItem? GetItemFor(IEnumerable<IParameter> parameters)
        {
            // With one geometry the parameters are ignored and that item is always returned.
            if (Items.Count == 1)
            {
                return Items.First().CatalogItem;
            }

            var arr = parameters.ToArray();
            if (arr.Length < 1)
            {
                throw new InvalidOperationException("At least one parameter expected.");
            }

            double val = arr.First().Value;

            // Takes the first geometry whose size is at least the value: sizes 10, 20 and 40 with
            // value 25 give the 40 item; a value above 40 throws below.
            var cat = Items.FirstOrDefault(i => i.ParameterData >= val)?.CatalogItem;
            if (cat is null)
            {
                throw new InvalidOperationException($"Parameter {arr.First().Caption} must not exceed {Items.Last().ParameterData}, but has value of {val}");
            }

            return cat;
        }

        public override string ToString()
        {
            return $"{Caption} has the following parameters: {string.Join(", ", Parameters.Select(p => p.ToString()).ToArray())} and contains {Items.Count} different geometries.";
        }
    }
}
