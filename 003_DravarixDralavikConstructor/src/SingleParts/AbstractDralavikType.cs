/*
 * Base for part categories. The constructor registers the category in SinglePartsProvider, selects
 * catalog keys by a regex built from the filter, groups the matches by cleaned order number and
 * lets the subclass turn the groups into parts. The picture is loaded from resources only when
 * GetPic is invoked.
 */
using Dravarix.Dralavik.Catalog;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Text.RegularExpressions;

namespace Dravarix.Dralavik.Constructor.SingleParts
{
    internal abstract class AbstractDralavikType : IDralavikType
    {
        public bool Selectable { get; set; } = true;
        public string Caption { get; }
        public ICollection<IParameter> Parameters { get; }
        private readonly ICollection<IDralavikPart> _parts;
        /// <summary>
        /// This is re-filtered on each enumeration, so later changes to a part's Selectable show up
        /// here.
        /// </summary>
        public IEnumerable<IDralavikPart> Parts => _parts.Where(p => p.Selectable);
        public Func<Image> GetPic { get; }
        private string PicName { get; }

        protected AbstractDralavikType(string caption, string picName, string filter, params IFillableParameter[] parameters)
        {
            // The category is added before any of its properties are set.
            SinglePartsProvider.Categories.Add(this);
            Caption = caption;
            PicName = picName;
            Parameters = parameters.ToArray();
            // Without a filter, the caption minus its first five characters is used, which throws
            // for captions shorter than five. ConvertToParts runs here, before a subclass
            // constructor body.
            _parts = GetParts(filter ?? caption.Substring(5)).ToArray();
            GetPic = MakeGetPicFunction(picName);
        }

        public Func<Image> MakeGetPicFunction(string pictureName)
        {
            if (string.IsNullOrEmpty(pictureName))
                throw new ArgumentNullException(nameof(pictureName));

            // A missing resource throws only when the function is called, not when it is created.
            return () => (Bitmap)Properties.Resources.ResourceManager.GetObject(pictureName) ?? throw new NotImplementedException("Missing Picture: " + pictureName);
        }

        protected IEnumerable<IDralavikPart> GetParts(string filter)
        {
            // The filter is inserted unescaped. For "ABC", the pattern becomes "^ABC.*(?<!IP)$",
            // which matches "ABC-1" but not "ABC-1-IP". A filter containing "-IP" drops the IP
            // exclusion.
            filter = "^" + filter + ".*";
            if (!filter.Contains("-IP"))
            {
                filter += "(?<!IP)$";
            }

            IDictionary<string, IList<CleanedItemData>> dict = new Dictionary<string, IList<CleanedItemData>>();

            foreach (string order in DralavikCatalog.Keys.Where(k => Regex.IsMatch(k, filter)))
            {
                var data = OrderNumberExtractor.GetFor(order);
                // Order numbers that share a cleaned number are gathered in one list, in catalog
                // key order.
                if (!dict.TryGetValue(data.CleanedNumber, out var list))
                {
                    dict[data.CleanedNumber] = list = new List<CleanedItemData>();
                }
                list.Add(data);
            }

            return ConvertToParts(dict);
        }

        protected abstract IList<IDralavikPart> ConvertToParts(IDictionary<string, IList<CleanedItemData>> dataDict);

        public override string ToString()
        {
            return $"{Caption} has {Parts.Count()} allowed items with the following parameters: {string.Join(", ", Parameters.Select(p => p.ToString()).ToArray())}";
        }
    }
}
