/*
 * Holds the shared parameter definitions that part types list. Each one pairs a caption and a
 * ParameterType with callbacks that work out value, min and max for one catalog item or for a
 * group of items. Single-item callbacks take ranges from named catalog dataset entries, from one
 * character of the cleaned number, from the text of the original number or from fixed limits. They
 * return a copy through CloneWith, so the shared definitions themselves never change. Group
 * callbacks span the ParameterData of the first and last item.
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
    /// <summary>
    /// Reads the value from the given catalog parameter index and sets value, min and max all equal
    /// to it. No group callback is set.
    /// </summary>
    internal static IFillableParameter GetFromCataPara(string caption, int catalogParameter) =>
      new FillableParameter(caption, ParameterType.Pseudo,
        (p, cid) =>
        {
          var value = cid.CatalogItem.Parameters[catalogParameter];
          return p.CloneWith(value, value, value);
        });

    /// <summary>
    /// The range runs from EMIN to EMAX of the item's dataset, and the value starts at the minimum.
    /// </summary>
    private static readonly Func<IParameter, CleanedItemData, IParameter> GetE =
      (baseParameter, itemData) =>
      {
        var item = itemData.CatalogItem;
        // Evaluate writes its result to the out argument, and each entry is evaluated in a freshly
        // created item context.
        item.Dataset["EMIN"].Evaluate(item.CreateContext(), out var minValue);
        item.Dataset["EMAX"].Evaluate(item.CreateContext(), out var maxValue);
        return baseParameter.CloneWith(minValue, minValue, maxValue);
      };

    /// <summary>
    /// Unlike GetE, the value starts at the MID entry rather than at the minimum.
    /// </summary>
    private static readonly Func<IParameter, CleanedItemData, IParameter> GetE2 =
      (baseParameter, itemData) =>
      {
        var item = itemData.CatalogItem;
        item.Dataset["MIN"].Evaluate(item.CreateContext(), out var min);
        item.Dataset["MID"].Evaluate(item.CreateContext(), out var mid);
        item.Dataset["MAX"].Evaluate(item.CreateContext(), out var max);
        return baseParameter.CloneWith(mid, min, max);
      };

    /// <summary>
    /// Takes the dataset E as both value and maximum and allows 60 below it. For example, an E of
    /// 500 gives a range of 440 to 500 with value 500.
    /// </summary>
    private static readonly Func<IParameter, CleanedItemData, IParameter> GetEFor19A =
      (baseParameter, itemData) =>
      {
        var item = itemData.CatalogItem;
        item.Dataset["E"].Evaluate(item.CreateContext(), out var max);
        var min = max - 60;
        return baseParameter.CloneWith(max, min, max);
      };

    /// <summary>
    /// Same as GetEFor19A but allows 200 below, so an E of 500 gives 300 to 500.
    /// </summary>
    private static readonly Func<IParameter, CleanedItemData, IParameter> GetEFor19B =
      (baseParameter, itemData) =>
      {
        var item = itemData.CatalogItem;
        item.Dataset["E"].Evaluate(item.CreateContext(), out var max);
        var min = max - 200;
        return baseParameter.CloneWith(max, min, max);
      };

    /// <summary>
    /// The bounds come from BMIN and BMAX, and the value starts at BMIN.
    /// </summary>
    private static readonly Func<IParameter, CleanedItemData, IParameter> GetB =
      (baseParameter, itemData) =>
      {
        var item = itemData.CatalogItem;
        item.Dataset["BMIN"].Evaluate(item.CreateContext(), out var minValue);
        item.Dataset["BMAX"].Evaluate(item.CreateContext(), out var maxValue);
        return baseParameter.CloneWith(minValue, minValue, maxValue);
      };

    /// <summary>
    /// The bounds come from LMIN and LMAX, and the value starts at LMIN.
    /// </summary>
    private static readonly Func<IParameter, CleanedItemData, IParameter> GetL =
      (baseParameter, itemData) =>
      {
        var item = itemData.CatalogItem;
        item.Dataset["LMIN"].Evaluate(item.CreateContext(), out var minValue);
        item.Dataset["LMAX"].Evaluate(item.CreateContext(), out var maxValue);
        return baseParameter.CloneWith(minValue, minValue, maxValue);
      };

    /// <summary>
    /// The minimum comes from LMIN. The maximum is the text after the first dash of the original
    /// number, cut at the next dash if there is one. For example, "X-250-2" and "X-250" both give
    /// 250. double.Parse throws a FormatException when that text is not a number.
    /// </summary>
    private static readonly Func<IParameter, CleanedItemData, IParameter> GetLWithMaxFromPart =
      (baseParameter, itemData) =>
      {
        var item = itemData.CatalogItem;
        item.Dataset["LMIN"].Evaluate(item.CreateContext(), out var minValue);

        var dashPos = itemData.OriginalNumber.IndexOf("-");
        var maxString = itemData.OriginalNumber.Substring(dashPos + 1);
        var secondDashPos = maxString.IndexOf("-");
        if (secondDashPos > 0)
        {
          maxString = maxString.Substring(0, secondDashPos);
        }

        var maxValue = double.Parse(maxString);
        return baseParameter.CloneWith(minValue, minValue, maxValue);
      };

    private static readonly Func<IParameter, CleanedItemData, IParameter> GetBFor78 =
      (baseParameter, itemData) =>
      {
        var isTube = itemData.CleanedNumber.Substring(2) == "2";
        // Returns a fixed range of 10 to 300 with value 100, whatever the item.
        return baseParameter.CloneWith(100, 10, 300);
      };

    /// <summary>
    /// Uses the ParameterData of the first and last item as the bounds, so the collection must
    /// already be ordered and must not be empty, because First throws on an empty one. Items built
    /// with the single-argument constructor contribute -1.
    /// </summary>
    private static readonly Func<IParameter, ICollection<CleanedItemData>, IParameter> GetForMany =
      (baseParameter, itemDatas) =>
      {
        var minValue = itemDatas.First().ParameterData;
        var maxValue = itemDatas.Last().ParameterData;

        return baseParameter.CloneWith(minValue, minValue, maxValue);
      };

    /// <summary>
    /// The fourth character of the cleaned number selects a span that is added above the ECAT
    /// value. For example, ECAT 200 with character '3' gives 200 to 500 with value 200. A character
    /// outside '1' to '7' throws KeyNotFoundException, and a cleaned number shorter than four
    /// characters throws IndexOutOfRangeException.
    /// </summary>
    private static readonly Func<IParameter, CleanedItemData, IParameter> GetEForT1x =
      (baseParameter, itemData) =>
      {
        var spans = new Dictionary<char, double>();
        spans.Add('1', 75);
        spans.Add('2', 150);
        spans.Add('3', 300);
        spans.Add('4', 450);
        spans.Add('5', 600);
        spans.Add('6', 750);
        spans.Add('7', 900);

        var catalogItem = itemData.CatalogItem;
        catalogItem.Dataset["ECAT"].Evaluate(catalogItem.CreateContext(), out var min);
        return baseParameter.CloneWith(min, min, min + spans[itemData.CleanedNumber[3]]);
      };

    /// <summary>
    /// Mirrors GetEForT1x: the span lies below ECAT and the value sits at the top. For example,
    /// ECAT 200 with '2' gives 50 to 200 with value 200.
    /// </summary>
    private static readonly Func<IParameter, CleanedItemData, IParameter> GetEForT1xInvert =
      (baseParameter, itemData) =>
      {
        var spans = new Dictionary<char, double>()
        {
          { '1', 75 },
          { '2', 150 },
          { '3', 300 },
          { '4', 450 },
          { '5', 600 },
          { '6', 750 },
          { '7', 900 }
        };

        var catalogItem = itemData.CatalogItem;
        catalogItem.Dataset["ECAT"].Evaluate(catalogItem.CreateContext(), out var ecat);

        return baseParameter.CloneWith(ecat, ecat - spans[itemData.CleanedNumber[3]], ecat);
      };


    /// <summary>
    /// Same scheme as GetEForT1x, with smaller spans for the characters '1' to '5' only.
    /// </summary>
    private static readonly Func<IParameter, CleanedItemData, IParameter> GetEForT2x =
        (baseParameter, itemData) =>
        {
          var spans = new Dictionary<char, double>();
          spans.Add('1', 50);
          spans.Add('2', 100);
          spans.Add('3', 200);
          spans.Add('4', 300);
          spans.Add('5', 400);

          var catalogItem = itemData.CatalogItem;
          catalogItem.Dataset["ECAT"].Evaluate(catalogItem.CreateContext(), out var min);
          return baseParameter.CloneWith(min, min, min + spans[itemData.CleanedNumber[3]]);
        };

    /// <summary>
    /// Like GetEForT2x but starts at 0 instead of at the ECAT value, so '3' gives 0 to 200.
    /// </summary>
    private static readonly Func<IParameter, CleanedItemData, IParameter> GetEForT2xTmp =
      (baseParameter, itemData) =>
      {
        var spans = new Dictionary<char, double>();
        spans.Add('1', 50);
        spans.Add('2', 100);
        spans.Add('3', 200);
        spans.Add('4', 300);
        spans.Add('5', 400);

        var min = 0;
        return baseParameter.CloneWith(min, min, min + spans[itemData.CleanedNumber[3]]);
      };

    /// <summary>
    /// The fourth character of the cleaned number picks a fixed length band. For example, '4' gives
    /// 1000 to 1500 and '0' gives 3000 to 6000. Any other character throws KeyNotFoundException.
    /// </summary>
    private static readonly Func<IParameter, CleanedItemData, IParameter> GetLFor6x =
        (baseParameter, itemData) =>
        {
          var map = new Dictionary<char, double[]>()
          {
            { '2', new[]{  0.0,  500.0 } },
            { '3', new[]{500.0, 1000.0 } },
            { '4', new[]{1000.0, 1500.0} },
            { '5', new[]{1500.0, 2000.0} },
            { '6', new[]{2000.0, 2500.0} },
            { '7', new[]{2500.0, 3000.0} },
            { '0', new[]{3000.0, 6000.0} }
          };
          var firstChar = itemData.CleanedNumber[3];
          var min = map[firstChar][0];
          var max = map[firstChar][1];

          return baseParameter.CloneWith(min, min, max);
        };

    private static readonly Func<IParameter, CleanedItemData, IParameter> GetLFor4900 =
      (baseParameter, itemData) =>
      {
        var item = itemData.CatalogItem;
        // The minimum is twice catalog parameter 1 less parameters 3 and 6. For example, 300, 50
        // and 20 give 460. The maximum stays 650 even when this minimum is larger.
        var min = 2 * (item.Parameters[1] - item.Parameters[3] - item.Parameters[6]);
        var max = 650.0;
        return baseParameter.CloneWith(min, min, max);
      };

    private static readonly Func<IParameter, CleanedItemData, IParameter> GetLFor7600 =
      (baseParameter, itemData) =>
      {
        var item = itemData.CatalogItem;
        // Reads the BMIN and BMAX entries, the same as GetB.
        item.Dataset["BMIN"].Evaluate(item.CreateContext(), out var min);
        item.Dataset["BMAX"].Evaluate(item.CreateContext(), out var max);
        return baseParameter.CloneWith(min, min, max);
      };

    private static readonly Func<IParameter, CleanedItemData, IParameter> GetLFor29x9 =
      (baseParameter, itemData) =>
      {
        var item = itemData.CatalogItem;
        // Fixed range of 20 to 2000, whatever the item.
        var minValue = 20.0;
        var maxValue = 2000.0;
        return baseParameter.CloneWith(minValue, minValue, maxValue);
      };

    /// <summary>
    /// E and EAsL share the same callbacks and differ only in ParameterType. Likewise, the three L
    /// definitions below differ only in type.
    /// </summary>
    internal static readonly IFillableParameter E = new FillableParameter("E", ParameterType.E,
      GetE, GetForMany);

    internal static readonly IFillableParameter E2 = new FillableParameter("E", ParameterType.E,
      GetE2, GetForMany);

    internal static readonly IFillableParameter EFor19A = new FillableParameter("E", ParameterType.E,
      GetEFor19A, GetForMany);

    internal static readonly IFillableParameter EFor19B = new FillableParameter("E", ParameterType.E,
      GetEFor19B, GetForMany);

    internal static readonly IFillableParameter EAsL = new FillableParameter("E", ParameterType.Length,
      GetE, GetForMany);

    /// <summary>
    /// Has no group callback, so its GetForMany stays null.
    /// </summary>
    internal static readonly IFillableParameter BAsWidth = new FillableParameter("B", ParameterType.Width,
      GetB);

    internal static readonly IFillableParameter LAsE = new FillableParameter("L", ParameterType.E,
      GetL, GetForMany);

    internal static readonly IFillableParameter LAsWidth = new FillableParameter("L", ParameterType.Width,
      GetL, GetForMany);

    internal static readonly IFillableParameter LAsLength = new FillableParameter("L", ParameterType.Length,
      GetL, GetForMany);

    /// <summary>
    /// Uses the same fixed range for a single item and for a group.
    /// </summary>
    internal static readonly IFillableParameter LSpecial = new FillableParameter("L", ParameterType.Width,
      (p, _) => p.CloneWith(800, 230, 2400),
      (p, _) => p.CloneWith(800, 230, 2400));

    internal static readonly IFillableParameter BAsWidthFor78 = new FillableParameter("b", ParameterType.Width,
        GetBFor78, GetForMany);

    internal static readonly IFillableParameter LAsWidthMaxFromPart = new FillableParameter("L", ParameterType.Width,
      GetLWithMaxFromPart, GetForMany);

    /// <summary>
    /// GetForMany stays null for L6x and for the T1x and T2x definitions below.
    /// </summary>
    internal static readonly IFillableParameter L6x = new FillableParameter("L", ParameterType.E,
      GetLFor6x);

    /// <summary>
    /// Fixed range of 0 to 400 with value 0, and no group callback.
    /// </summary>
    internal static readonly IFillableParameter Z = new FillableParameter("Z", ParameterType.Length,
      (p, cid) => p.CloneWith(0, 0, 400));

    internal static readonly IFillableParameter LAsEFor29x9 = new FillableParameter("L", ParameterType.E,
      GetLFor29x9, GetForMany);

    internal static readonly IFillableParameter LAsWidthFor4900 = new FillableParameter("L", ParameterType.Width,
      GetLFor4900, GetForMany);

    internal static readonly IFillableParameter LAsWidthFor7600 = new FillableParameter("L", ParameterType.Width,
      GetLFor7600, GetForMany);

    /// <summary>
    /// Takes its value from catalog parameter index 12. The null bounds keep the definition's own
    /// Min and Max, which are 0.
    /// </summary>
    internal static readonly IFillableParameter CFor76_17 = new FillableParameter("c", ParameterType.Pseudo,
      (p, cid) => p.CloneWith(cid.CatalogItem.Parameters[12], null, null));

    internal static readonly IFillableParameter EForT1x = new FillableParameter("E", ParameterType.E,
      GetEForT1x);

    internal static readonly IFillableParameter EForT1xInvert = new FillableParameter("E", ParameterType.E,
      GetEForT1xInvert);

    internal static readonly IFillableParameter EForT2x = new FillableParameter("E", ParameterType.E,
      GetEForT2x);

    internal static readonly IFillableParameter EForT2xTmp = new FillableParameter("E", ParameterType.E,
      GetEForT2xTmp);

    /// <summary>
    /// Fixed range of 0 to 1000 with value 100 for any item.
    /// </summary>
    internal static readonly IFillableParameter EUnlimited = new FillableParameter("E", ParameterType.E,
      (baseParameter, itemData) => baseParameter.CloneWith(100, 0, 1000));

    internal static readonly IFillableParameter LAsWidthUnlimited = new FillableParameter("L", ParameterType.Width,
      (baseParameter, itemData) => baseParameter.CloneWith(100, 0, 1000));

    /// <summary>
    /// Value, Min and Max are carried over from the definition itself, which FillableParameter
    /// leaves at 0. These three therefore yield 0 in a range of 0 to 0.
    /// </summary>
    internal static readonly IFillableParameter BlockPos = new FillableParameter("Block Pos", ParameterType.Pseudo,
      (p, cid) => p.CloneWith(p.Value, null, null));

    internal static readonly IFillableParameter BlockNeg = new FillableParameter("Block Neg", ParameterType.Pseudo,
      (p, cid) => p.CloneWith(p.Value, null, null));

    internal static readonly IFillableParameter InvertE = new FillableParameter("InvertE", ParameterType.InvertE,
      (p, cid) => p.CloneWith(p.Value, null, null));

    /// <summary>
    /// Keeps the definition's value and limits the range to 0 to 1.
    /// </summary>
    internal static readonly IFillableParameter UseExtension = new FillableParameter("Use Extension", ParameterType.UseExtension,
      (p, cid) => p.CloneWith(p.Value, 0, 1));

    internal static readonly IFillableParameter WegS = new FillableParameter("Weg s", ParameterType.Width,
      (baseParameter, item) => baseParameter.CloneWith(300, 100, 600));
  }
}
