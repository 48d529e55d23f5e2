/*
 * The DRALAVIK catalogue of single parts that the constructor builds from. Each catalogue item is
 * keyed by its order number (six digits for type and variant, then "-" and the size, e.g.
 * "672300-12") and named "/DRALAVIK3.0/" + key. Its parameters are the catalogue dimensions that
 * Converter reads by index, its dataset holds the design parameter defaults, and points 1 and 2
 * are its upper and lower connection points.
 */
using System.Collections.Generic;
using System.Linq;
using System.Windows.Media.Media3D;
using Dravarix.Habitus.Model.Catalogs;
using Dravarix.Habitus.Model.Evaluation;
using Dravarix.Habitus.Model.Util;
using static Dravarix.Habitus.Model.Expressions.ExpressionFactory;

namespace Dravarix.Dralavik.Catalog
{
    public static class DralavikCatalog
    {
        private const string SpecificationName = "/DRALAVIK3.0/";

        private static readonly IDictionary<string, CatalogItem> Items = new SortedDictionary<string, CatalogItem>();

        static DralavikCatalog()
        {
            // Order number, height from point 1 down to point 2, catalogue parameters 1, 2, ...
            // Type 60: beam bracket; 5 rod size, 7 height to the rod end, 10 nut offset.
            Add("601200-12", 60, 80, 60, 10, 14, 12, 0, 60, 0, 0, 15);
            Add("601200-16", 70, 90, 70, 12, 18, 16, 0, 70, 0, 0, 18);
            // Type 62: pipe clamp with a rod lug; 1 rod size, 2 pipe diameter, 3 lug height, 4 clamp height.
            Add("621200-114", 120, 12, 114.3, 90, 120);
            Add("621200-168", 150, 12, 168.3, 110, 150);
            // Type 63: hexagon nut; 1 size, 2 height.
            Add("630000-12", 10, 12, 10);
            Add("630000-16", 13, 16, 13);
            // Type 67: threaded rod; 1 diameter. Its length comes with the part.
            Add("672300-12", 0, 12);
            Add("672300-16", 0, 16);
            // Type 46: pipe shoe in two lengths; 1 pipe diameter, 2 height, 10 height to the pipe.
            Add("461200-300", 100, 114.3, 100, 0, 0, 0, 0, 0, 0, 0, 57);
            Add("461200-500", 100, 114.3, 100, 0, 0, 0, 0, 0, 0, 0, 57);
            // The shoe's width is design parameter 3, 300 unless the part gives one.
            foreach (var shoe in Items.Where(kvp => kvp.Key.StartsWith("4612")))
            {
                shoe.Value.Dataset["B"] = new DataField<double>(GetOrFallback(GetDespAt(Real(3)), Real(300)));
            }
        }

        private static void Add(string orderNumber, double height, params double[] parameters)
        {
            var item = new CatalogItem
            {
                Name = SpecificationName + orderNumber,
                Parameters = new SparseArray<double>(1, parameters),
            };
            item.Pointset[1] = new PointDefinition(Position(new Point3D(0, 0, 0)), Direction(new Vector3D(0, 0, 1)));
            item.Pointset[2] = new PointDefinition(Position(new Point3D(0, 0, -height)), Direction(new Vector3D(0, 0, -1)));
            Items.Add(orderNumber, item);
        }

        public static IEnumerable<string> Keys => Items.Keys;

        public static IEnumerable<KeyValuePair<string, CatalogItem>> KeyItemPairs => Items;

        public static bool TryGetItem(string orderNumber, out CatalogItem item) => Items.TryGetValue(orderNumber, out item);

        /// <summary>
        /// Throws KeyNotFoundException for an order number that is not in the catalogue.
        /// </summary>
        public static CatalogItem GetItem(string orderNumber) => Items[orderNumber];
    }
}
