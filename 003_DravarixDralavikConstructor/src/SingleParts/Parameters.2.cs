/*
 * Defines the parameter set for the part types. Each IFillableParameter pairs a caption and
 * ParameterType with a delegate that fills a clone of the parameter from one cleaned item, and
 * optionally a second delegate that fills it from a whole group of items. Many delegates evaluate
 * bound entries of the item's catalog dataset, some derive a range from a character of the cleaned
 * number, and others use fixed ranges. Static initializers run in textual order, so the delegate
 * properties must stay declared above the parameters that capture them, or those parameters would
 * receive null delegates.
 */
using Dravarix.Habitus.Model.Catalogs;
using Dravarix.Habitus.Model.Evaluation;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Dravarix.Dralavik.Constructor.SingleParts
{
    internal static class Parameters
    {
        #region General

        /// <summary>
        /// Reads the EMIN and EMAX dataset entries, each evaluated in a fresh context of the item,
        /// and starts the value at the lower bound.
        /// </summary>
        private static Func<IParameter, CleanedItemData, IParameter> GetE { get; } = (IParameter baseParameter, CleanedItemData itemData) =>
        {
            CatalogItem ci = itemData.CatalogItem;
            ci.Dataset["EMIN"].Evaluate(ci.CreateContext(), out double min);
            ci.Dataset["EMAX"].Evaluate(ci.CreateContext(), out double max);

            return baseParameter.CloneWith(min, min, max);
        };
        /// <summary>
        /// Like GetE, but reads MIN, MID and MAX and starts at the middle value.
        /// </summary>
        private static Func<IParameter, CleanedItemData, IParameter> GetE2 { get; } = (IParameter baseParameter, CleanedItemData itemData) =>
        {
            CatalogItem ci = itemData.CatalogItem;
            ci.Dataset["MIN"].Evaluate(ci.CreateContext(), out double min);
            ci.Dataset["MID"].Evaluate(ci.CreateContext(), out double mid);
            ci.Dataset["MAX"].Evaluate(ci.CreateContext(), out double max);

            return baseParameter.CloneWith(mid, min, max);
        };
        private static Func<IParameter, CleanedItemData, IParameter> GetB { get; } = (IParameter baseParameter, CleanedItemData itemData) =>
        {
            CatalogItem ci = itemData.CatalogItem;
            ci.Dataset["BMIN"].Evaluate(ci.CreateContext(), out double min);
            ci.Dataset["BMAX"].Evaluate(ci.CreateContext(), out double max);
            return baseParameter.CloneWith(min, min, max);
        };
        private static Func<IParameter, CleanedItemData, IParameter> GetL { get; } = (IParameter baseParameter, CleanedItemData itemData) =>
        {
            CatalogItem ci = itemData.CatalogItem;
            ci.Dataset["LMIN"].Evaluate(ci.CreateContext(), out double min);
            ci.Dataset["LMAX"].Evaluate(ci.CreateContext(), out double max);
            return baseParameter.CloneWith(min, min, max);
        };
        /// <summary>
        /// Keeps LMIN as the lower bound but takes the upper bound from the order number itself.
        /// That is the segment after the first dash, cut at the next dash if there is one, so
        /// ABC-1200-HD gives 1200. The segment must be numeric, or double.Parse throws.
        /// </summary>
        private static Func<IParameter, CleanedItemData, IParameter> GetLWithMaxFromPart { get; } = (IParameter baseParameter, CleanedItemData itemData) =>
        {
            CatalogItem ci = itemData.CatalogItem;
            ci.Dataset["LMIN"].Evaluate(ci.CreateContext(), out double min);
            int index = itemData.OriginalNumber.IndexOf("-");
            string tmp = itemData.OriginalNumber.Substring(index + 1);
            int index2 = tmp.IndexOf("-");
            if (index2 > 0)
                tmp = tmp.Substring(0, index2);
            double max = double.Parse(tmp);
            return baseParameter.CloneWith(min, min, max);
        };
        #endregion



        #region Individual Parameter types

        /// <summary>
        /// Fixed start of 100 within 10 to 300, independent of the item.
        /// </summary>
        private static Func<IParameter, CleanedItemData, IParameter> GetBFor78 { get; } = (IParameter baseParameter, CleanedItemData itemData) =>
        {
            return baseParameter.CloneWith(100d, 10d, 300D);
        };
        /// <summary>
        /// Spans the group from the first to the last item's number and starts at the smallest. It
        /// relies on the ascending sort done by MultiShapePart, so items 100, 200 and 300 give 100
        /// within 100 to 300.
        /// </summary>
        private static Func<IParameter, ICollection<CleanedItemData>, IParameter> GetForMany { get; } = (IParameter baseParameter, ICollection<CleanedItemData> itemDatas) =>
        {
            double smallest = itemDatas.First().ParameterData;
            double largest = itemDatas.Last().ParameterData;
            return baseParameter.CloneWith(smallest, smallest, largest);
        };

        /// <summary>
        /// The lower bound is the item's ECAT value, and the fourth character of the cleaned number
        /// picks how far the range extends, so ECAT 200 with '3' gives 200 to 500. The cleaned
        /// number needs at least four characters and a character present in the table, otherwise
        /// indexing throws.
        /// </summary>
        private static Func<IParameter, CleanedItemData, IParameter> GetEForT1x { get; } = (IParameter baseParameter, CleanedItemData itemData) =>
        {
            Dictionary<char, double> inc = new Dictionary<char, double> { { '1', 75d }, { '2', 150d }, { '3', 300d }, { '4', 450d }, { '5', 600d }, { '6', 750d }, { '7', 900d } };
            itemData.CatalogItem.Dataset["ECAT"].Evaluate(itemData.CatalogItem.CreateContext(), out double d1);
            double min = d1;
            char c = itemData.CleanedNumber[3];
            double max = inc[c] + d1;
            return baseParameter.CloneWith(min, min, max);
        };
        /// <summary>
        /// Mirror of GetEForT1x: ECAT is both the upper bound and the start value, and the
        /// increment is subtracted, so ECAT 500 with '2' gives 350 to 500.
        /// </summary>
        private static Func<IParameter, CleanedItemData, IParameter> GetEForT1xInvert { get; } = (IParameter baseParameter, CleanedItemData itemData) =>
        {
            Dictionary<char, double> inc = new Dictionary<char, double> { { '1', 75d }, { '2', 150d }, { '3', 300d }, { '4', 450d }, { '5', 600d }, { '6', 750d }, { '7', 900d } };
            itemData.CatalogItem.Dataset["ECAT"].Evaluate(itemData.CatalogItem.CreateContext(), out double d1);
            double max = d1;
            char c = itemData.CleanedNumber[3];
            double min = d1 - inc[c];
            return baseParameter.CloneWith(max, min, max);
        };
        /// <summary>
        /// Same scheme as GetEForT1x with a smaller table of five increments: ECAT 100 with '4'
        /// gives 100 to 400.
        /// </summary>
        private static Func<IParameter, CleanedItemData, IParameter> GetEForT2x { get; } = (IParameter baseParameter, CleanedItemData itemData) =>
        {
            Dictionary<char, double> inc = new Dictionary<char, double> { { '1', 50d }, { '2', 100d }, { '3', 200d }, { '4', 300d }, { '5', 400d } };
            itemData.CatalogItem.Dataset["ECAT"].Evaluate(itemData.CatalogItem.CreateContext(), out double d1);
            double min = d1;
            char c = itemData.CleanedNumber[3];
            double max = inc[c] + d1;
            return baseParameter.CloneWith(min, min, max);
        };
        /// <summary>
        /// Uses zero instead of the catalog ECAT value, so the range is just 0 to the increment;
        /// '2' gives 0 to 100.
        /// </summary>
        private static Func<IParameter, CleanedItemData, IParameter> GetEForT2xTmp { get; } = (IParameter baseParameter, CleanedItemData itemData) =>
        {
            Dictionary<char, double> inc = new Dictionary<char, double> { { '1', 50d }, { '2', 100d }, { '3', 200d }, { '4', 300d }, { '5', 400d } };
            double d1 = 0d;
            double min = d1;
            char c = itemData.CleanedNumber[3];
            double max = inc[c] + d1;
            return baseParameter.CloneWith(min, min, max);
        };
        /// <summary>
        /// The fourth character of the cleaned number selects a fixed band instead of an increment:
        /// '4' gives 1000 to 1500 and '0' gives 3000 to 6000.
        /// </summary>
        private static Func<IParameter, CleanedItemData, IParameter> GetLFor6x { get; } = (IParameter baseParameter, CleanedItemData itemData) =>
        {
            Dictionary<char, double[]> inc = new Dictionary<char, double[]>
            {
                { '2', new double[] { 0, 500 } },
                { '3', new double[] { 500, 1000 } },
                { '4', new double[] { 1000, 1500 } },
                { '5', new double[] { 1500, 2000 } },
                { '6', new double[] { 2000, 2500 } },
                { '7', new double[] { 2500, 3000 } },
                { '0', new double[] { 3000, 6000} },
            };
            char c = itemData.CleanedNumber[3];
            double min = inc[c][0];
            double max = inc[c][1];
            return baseParameter.CloneWith(min, min, max);
        };
        private static Func<IParameter, CleanedItemData, IParameter> GetLFor4900 { get; } = (IParameter baseParameter, CleanedItemData itemData) =>
        {
            CatalogItem ci = itemData.CatalogItem;
            // The lower bound is twice catalog parameter 1 minus parameters 3 and 6: with 200, 20
            // and 30 it is 2 * 150 = 300. The upper bound is fixed at 650.
            double min = 2 * (ci.Parameters[1] - ci.Parameters[3] - ci.Parameters[6]);
            double max = 650;
            return baseParameter.CloneWith(min, min, max);        };
        /// <summary>
        /// Fills an L parameter from the item's BMIN and BMAX entries, the same bounds GetB reads.
        /// </summary>
        private static Func<IParameter, CleanedItemData, IParameter> GetLFor7600 { get; } = (IParameter baseParameter, CleanedItemData itemData) =>
        {
            CatalogItem ci = itemData.CatalogItem;
            ci.Dataset["BMIN"].Evaluate(ci.CreateContext(), out double min);
            ci.Dataset["BMAX"].Evaluate(ci.CreateContext(), out double max);
            return baseParameter.CloneWith(min, min, max);
        };
        /// <summary>
        /// Fixed range of 20 to 2000, starting at 20.
        /// </summary>
        private static Func<IParameter, CleanedItemData, IParameter> GetLFor29x9 { get; } = (IParameter baseParameter, CleanedItemData itemData) =>
        {
            double min = 20;
            double max = 2000;
            return baseParameter.CloneWith(min, min, max);
        };
        #endregion



        #region General Parameters
        /// <summary>
        /// Builds a pseudo parameter pinned to one catalog parameter by index. Value, min and max
        /// are all that number, so it cannot be varied.
        /// </summary>
        internal static IFillableParameter GetFromCataPara(string caption, int catalogParameter)
        {
            return new FillableParameter(caption, ParameterType.Pseudo,
            (p, cid) =>
            {
                double val = cid.CatalogItem.Parameters[catalogParameter];
                return p.CloneWith(val, val, val);
            }, null);
        }

        /// <summary>
        /// Parameters with a many-item delegate span the whole group in MultiShapePart. Those with
        /// null are filled from the group's first, smallest item instead.
        /// </summary>
        internal static IFillableParameter E { get; } = new FillableParameter("E", ParameterType.E, GetE, GetForMany);
        internal static IFillableParameter E2 { get; } = new FillableParameter("E", ParameterType.E, GetE2, GetForMany);
        internal static IFillableParameter BAsWidth { get; } = new FillableParameter("B", ParameterType.Width, GetB, null);
        internal static IFillableParameter LAsE { get; } = new FillableParameter("L", ParameterType.E, GetL, GetForMany);
        internal static IFillableParameter LAsWidth { get; } = new FillableParameter("L", ParameterType.Width, GetL, GetForMany);
        internal static IFillableParameter LAsLength { get; } = new FillableParameter("L", ParameterType.Length, GetL, GetForMany);
        /// <summary>
        /// Both delegates return the same fixed 800 within 230 to 2400, so a group gives the same
        /// result as a single item.
        /// </summary>
        internal static IFillableParameter LSpecial { get; } = new FillableParameter("L", ParameterType.Width, (p, _) => p.CloneWith(800, 230, 2400), (p, _) => p.CloneWith(800, 230, 2400));
        #endregion

        #region Specific Parameters
        internal static IFillableParameter BAsWidthFor78 { get; } = new FillableParameter("b", ParameterType.Width, GetBFor78, GetForMany);
        internal static IFillableParameter LAsWidthMaxFromPart { get; } = new FillableParameter("L", ParameterType.Width, GetLWithMaxFromPart, GetForMany);
        internal static IFillableParameter L6x { get; } = new FillableParameter("L", ParameterType.E, GetLFor6x, null);
        internal static IFillableParameter Z { get; } = new FillableParameter("Z", ParameterType.Length, (p, cid) => p.CloneWith(0, 0, 400), null);
        internal static IFillableParameter LAsLengthFor29x9 { get; } = new FillableParameter("L", ParameterType.Length, GetLFor29x9, GetForMany);
        internal static IFillableParameter LAsWidthFor4900 { get; } = new FillableParameter("L", ParameterType.Width, GetLFor4900, GetForMany);
        internal static IFillableParameter LAsWidthFor7600 { get; } = new FillableParameter("L", ParameterType.Width, GetLFor7600, GetForMany);
        /// <summary>
        /// Takes its value from catalog parameter 12 and keeps the bounds the base parameter
        /// already has.
        /// </summary>
        internal static IFillableParameter CFor76_17 { get; } = new FillableParameter("c", ParameterType.Pseudo,
            (p, cid) => p.CloneWith(cid.CatalogItem.Parameters[12], null, null), null);
        internal static IFillableParameter EForT1x = new FillableParameter("E", ParameterType.E, GetEForT1x, null);
        internal static IFillableParameter EForT1xInvert = new FillableParameter("E", ParameterType.E, GetEForT1xInvert, null);
        internal static IFillableParameter EForT2x = new FillableParameter("E", ParameterType.E, GetEForT2x, null);
        internal static IFillableParameter EForT2xTmp = new FillableParameter("E", ParameterType.E, GetEForT2xTmp, null);
        /// <summary>
        /// Both unlimited variants start at 100 within 0 to 1000, ignoring the item.
        /// </summary>
        internal static IFillableParameter EUnlimited = new FillableParameter("E", ParameterType.E, (p, _) => p.CloneWith(100, 0, 1000), null);
        internal static IFillableParameter LAsWidthUnlimited = new FillableParameter("L", ParameterType.Width, (p, _) => p.CloneWith(100, 0, 1000), null);
        /// <summary>
        /// These flag-like pseudo parameters keep their incoming value and bounds unchanged;
        /// UseExtension additionally limits the value to 0 to 1.
        /// </summary>
        internal static IFillableParameter BlockPos = new FillableParameter("Block Pos", ParameterType.Pseudo, (p, cid) => p.CloneWith(p.Value, null, null), null);
        internal static IFillableParameter BlockNeg = new FillableParameter("Block Neg", ParameterType.Pseudo, (p, cid) => p.CloneWith(p.Value, null, null), null);
        internal static IFillableParameter InvertE = new FillableParameter("InvertE", ParameterType.InvertE, (p, cid) => p.CloneWith(p.Value, null, null), null);
        internal static IFillableParameter UseExtension = new FillableParameter("Use Extension", ParameterType.UseExtension, (p, cid) => p.CloneWith(p.Value, 0, 1), null);
        internal static IFillableParameter WegS { get; } = new FillableParameter("Weg s", ParameterType.Width, (baseParameter, item) => baseParameter.CloneWith(300d, 100, 600), null);
        #endregion
    }
}
