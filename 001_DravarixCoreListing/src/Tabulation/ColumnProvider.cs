/*
 * Defines the report columns as static objects. Each one pairs a header key, either fixed text or
 * taken from the report config, with a lambda that turns one grouped row into a Cell. Single
 * values are read from data.Pivot, while totals and lists are built over every entry in
 * data.Datas. AllRowColumn columns get the raw row and pattern-match on its type, so subheader and
 * support-only rows can fill them too. Columns with a unit pass the config's format, so Cell
 * formats and right-aligns their numbers.
 */
using Dravarix.Base.Addin.Elements;
using Dravarix.Base.Catalog.Listing.Description;
using Dravarix.Base.Catalog;
using Dravarix.Core.Elements.Design;
using Dravarix.Core.Elements.Design.Supports;
using Dravarix.Core.Elements.Helper;
using Dravarix.Core.Elements;
using Dravarix.Core.Listing.CustomColumn;
using Dravarix.Core.Listing.CustomItemNumbers;
using System;
using System.Collections.Generic;
using System.Linq;
using Dravarix.Base.Catalog.Listing;

namespace Dravarix.Core.Listing.Tabulation
{
    public class ColumnProvider
    {
        /// <summary>
        /// All enumerator columns share the same header key and differ only in the EnumerationMode
        /// given to EnumerationColumn.
        /// </summary>
        public static IColumn Enumerator { get; } =
            new EnumerationColumn("COLUMN ENUMERATOR", EnumerationMode.Split);

        public static IColumn EnumeratorShort { get; } =
            new EnumerationColumn("COLUMN ENUMERATOR (short)", EnumerationMode.Split);

        public static IColumn SplitEnumerator { get; } =
            new EnumerationColumn("COLUMN ENUMERATOR", EnumerationMode.Split);

        public static IColumn NumbersEnumerator { get; } =
            new EnumerationColumn("COLUMN ENUMERATOR", EnumerationMode.OnlyNumbers);

        public static IColumn LettersEnumerator { get; } =
            new EnumerationColumn("COLUMN ENUMERATOR", EnumerationMode.OnlyLetters);

        public static IColumn NoResetNumbersEnumerator { get; } =
            new EnumerationColumn("COLUMN ENUMERATOR", EnumerationMode.OnlyNumbersNoReset);

        public static IColumn NextTenNumbersEnumerator { get; } =
            new EnumerationColumn("COLUMN ENUMERATOR", EnumerationMode.OnlyNumbersNextTen);

        /// <summary>
        /// Shows the pivot's OriginalPosition when it is an IDrawingData; any other data shows an
        /// empty string.
        /// </summary>
        public static IColumn OriginalEnumerator { get; } = new DefaultColumn("COLUMN ENUMERATOR",
            (data, _) => new Cell((data.Pivot as IDrawingData)?.OriginalPosition ?? ""));

        public static IColumn ItemNumber { get; } =
            new DefaultColumn("COLUMN ITEM NUMBER",
                (data, _) => new Cell(data.Pivot.ItemNumber, alignment: CellAlignment.Left));

        public static IColumn ItemNumberShort { get; } =
            new DefaultColumn("COLUMN ITEM NUMBER (short)",
                (data, _) => new Cell(data.Pivot.ItemNumber, null, CellAlignment.Center));

        /// <summary>
        /// When config.AddUserItemNumbers is false the value is always null. When it is true, the
        /// pivot's item number is looked up in CustomItemNumberSettings.
        /// </summary>
        public static IColumn CustomerItemNumber { get; } =
            new HideIfEmptyDefaultColumn("COLUMN CUSTOMER ITEM NUMBER",
                (data, config) => new Cell(
                    config.AddUserItemNumbers
                        ? CustomItemNumberSettings.GetCustomItemNumberOrNull(data.Pivot.ItemNumber)
                        : null, null, CellAlignment.Left));

        public static IColumn CustomerItemNumberShort { get; } =
            new HideIfEmptyDefaultColumn("COLUMN CUSTOMER ITEM NUMBER (short)",
                (data, config) => new Cell(
                    config.AddUserItemNumbers
                        ? CustomItemNumberSettings.GetCustomItemNumberOrNull(data.Pivot.ItemNumber)
                        : null, null, CellAlignment.Left));

        /// <summary>
        /// Each IDrawingData counts with its own Quantity and any other data counts as 1. For
        /// example, quantities 3 and 2 plus one plain entry give 6.
        /// </summary>
        public static IColumn Quantity { get; } =
            new DefaultColumn("COLUMN QUANTITY",
                (data, _) => new Cell(data.Datas.Sum(d => (d as IDrawingData)?.Quantity ?? 1)));

        public static IColumn QuantityShort { get; } =
            new DefaultColumn("COLUMN QUANTITY (short)",
                (data, _) => new Cell(
                    data.Datas.Sum(d => (d as IDrawingData)?.Quantity ?? 1), null, CellAlignment.Center));

        public static IColumn Description { get; } =
            new DefaultColumn("COLUMN DESCRIPTION",
                (data, _) => new Cell(data.Pivot.Description, null, CellAlignment.Left));


        /// <summary>
        /// FinalizedData rows show the pivot description, left-aligned. Subheader rows show their
        /// header, which also lands left because there is no unit. Every other row gets an
        /// EmptyCell.
        /// </summary>
        public static IColumn DescriptionOrHeader { get; } =
            new AllRowColumn("COLUMN DESCRIPTION",
                (row, _) => row switch {
                                FinalizedData data    => new Cell(data.Pivot.Description, null, CellAlignment.Left),
                                SubheaderRow subheader => new Cell(subheader.Header),
                                _                     => new EmptyCell()
                            });

        public static IColumn DescriptionShort { get; } =
            new DefaultColumn("COLUMN DESCRIPTION (short)",
                (data, _) => new Cell(data.Pivot.Description, null, CellAlignment.Left));

        /// <summary>
        /// Builds the description from the catalogue spec when the element is an
        /// ICatalogueDefinedElement, and from a null spec otherwise. It uses the config's language
        /// and variant, item numbers disabled, weights enabled and the BoMFull type, and keeps only
        /// FullText.
        /// </summary>
        public static IColumn DescriptionWithoutLength { get; } =
            new DefaultColumn("COLUMN DESCRIPTION",

                (data, config) => new Cell(Dravarix.Base.Catalog.CatalogConfiguration.DescriptionProvider.GetDescription(
                                                data.Pivot.Element is ICatalogueDefinedElement
                                                    {CatSpec: var cattttype}
                                                    ? cattttype
                                                    : null,
                                                new DescriptionConfig(
                                                    config.Language,
                                                    ItemNumberMode.None,
                                                    WeightMode.Installation,
                                                    config.Variant,
                                                    DescriptionType.Normal | DescriptionType.Invalid)).FullText,
                    null, CellAlignment.Left));

        /// <summary>
        /// The header key comes from the length format, so the header follows the chosen unit. A
        /// zero length shows as an empty cell.
        /// </summary>
        public static IColumn CutLengthSingle { get; } =
            new DefaultColumn(config => config.LengthFormat.SingleHeaderKey,
                (data, config) => new Cell(data.Pivot.Length, config.LengthFormat));

        public static IColumn CutLengthSingleShort { get; } =
            new DefaultColumn("COLUMN CUT LENGTH SINGLE (short)",
                (data, config) => new Cell(data.Pivot.Length, config.LengthFormat));

        /// <summary>
        /// Adds up Length over all entries without any quantity factor: 1200, 800 and 0 give 2000,
        /// which is then formatted in the length unit.
        /// </summary>
        public static IColumn CutLengthTotal { get; } =
            new DefaultColumn(config => config.LengthFormat.TotalHeaderKey,
                (data, config) => new Cell(data.Datas.Sum(d => d.Length), config.LengthFormat));

        public static IColumn CutLengthTotalShort { get; } =
            new DefaultColumn("COLUMN CUT LENGTH TOTAL (short)",
                (data, config) => new Cell(
                    data.Datas.Sum(d => d.Length), config.LengthFormat));

        public static IColumn WeightSingle { get; } =
            new DefaultColumn(config => config.MassFormat.SingleHeaderKey,
                (data, config) => new Cell(data.Pivot.Weight, config.MassFormat));

        public static IColumn WeightSingleShort { get; } =
            new DefaultColumn("COLUMN WEIGHT SINGLE (short)",
                (data, config) => new Cell(data.Pivot.Weight, config.MassFormat));

        /// <summary>
        /// Each entry's weight is multiplied by its Quantity when it is an IDrawingData, or by 1
        /// otherwise. Quantity 4 at 2.5 plus a plain entry of 1.0 gives 11.0.
        /// </summary>
        public static IColumn WeightTotal { get; } =
            new DefaultColumn(config => config.MassFormat.TotalHeaderKey,
                (data, config) => new Cell(
                    data.Datas.Sum(d => (d is IDrawingData drawing ? drawing.Quantity : 1) * d.Weight),
                    config.MassFormat));

        /// <summary>
        /// Adds up Weight over every entry in Datas, multiplied by Quantity for IDrawingData.
        /// </summary>
        public static IColumn WeightTotalShort { get; } =
            new DefaultColumn("COLUMN WEIGHT TOTAL (short)",
                (data, config) => new Cell(data.Datas.Sum(d => (d is IDrawingData drawing ? drawing.Quantity : 1) * d.Weight),
                    config.MassFormat));

        public static IColumn Element { get; } =
            new DefaultColumn("COLUMN ELEMENT",
                (data, _) => new Cell(data.Pivot.Element.Name));

        public static IColumn Attachment { get; } =
            new DefaultColumn("COLUMN ATTACHMENT",
                (data, _) => new Cell(data.Pivot.Atta.Name));

        /// <summary>
        /// Rounds the nominal diameter with Math.Round's default to-even rule, so 49.6 gives "50"
        /// and 2.5 gives "2". A result of zero or less, or an attachment that is not a pipe, gives
        /// an empty string.
        /// </summary>
        private static string GetBoreOrEmpty(IData data) =>
            (data.Atta is IPipeAttaLike pipeAtta
                ? (int)Math.Round(pipeAtta.NominalDiameter) is var width && width > 0
                    ? width.ToString()
                    : ""
                : "");

        public static IColumn Bore { get; } =
            new DefaultColumn("COLUMN BORES",
                (data, _) => new Cell(GetBoreOrEmpty(data.Pivot)));

        /// <summary>
        /// Lists the distinct, non-empty bores of all entries in string order, so 50, 100 and 50
        /// give "100, 50".
        /// </summary>
        public static IColumn Bores { get; } =
            new DefaultColumn("COLUMN BORES",
                (data, _) => new Cell(Enlist(data.Datas, GetBoreOrEmpty)));

        /// <summary>
        /// For an ancillary attachment, the name comes from the IBranch that owns its component
        /// reference. Any other attachment uses its RoutingDeputy's name.
        /// </summary>
        public static IColumn Branch { get; } =
            new DefaultColumn("COLUMN BRANCH",
                (data, _) => new Cell(
                    data.Pivot.Atta is IAncillary ancillary
                        ? ancillary.ComponentReference.GetOwnerWithType<IBranch>(true).Name
                        : data.Pivot.Atta.RoutingDeputy.Name));

        public static IColumn Pipe { get; } =
            new DefaultColumn("COLUMN PIPE",
                (data, _) => new Cell(data.Pivot.Atta.RoutingMaster.Name));

        /// <summary>
        /// Lists the distinct usable RoutingMaster names across all entries.
        /// </summary>
        public static IColumn Pipes { get; } =
            new DefaultColumn("COLUMN PIPE SYSTEMS",
                (data, _) => new Cell(Enlist(data.Datas, d => d.Atta?.RoutingMaster)));

        /// <summary>
        /// FinalizedData rows show the pivot's SupportName and support-only enumeration rows show
        /// their own; any other row stays empty.
        /// </summary>
        public static IColumn Support { get; } =
            new AllRowColumn("COLUMN SUPPORT",
                (row, _) => row switch {
                                FinalizedData data             => new Cell(data.Pivot.SupportName),
                                OnlyEnumerationSupportRow support => new Cell(support.SupportName),
                                _                              => new EmptyCell()
                            });

        /// <summary>
        /// Removes duplicates before dropping null and empty strings, then sorts with the default
        /// string comparer and joins with ", ". Empty input gives "".
        /// </summary>
        public static string Enlist(IEnumerable<IData> datas, Func<IData, string> convert) =>
            string.Join(", ", datas.Select(d => convert.Invoke(d)).Distinct()
                                   .Where(s => !string.IsNullOrEmpty(s))
                                   .OrderBy(s => s)
                                   .ToArray());

        /// <summary>
        /// Removes duplicate elements, not duplicate names. Two separate usable elements with the
        /// same name are therefore both listed, and an element that fails IsUsable is left out.
        /// </summary>
        public static string Enlist(IEnumerable<IData> datas, Func<IData, IAddinElement> convert) =>
            string.Join(", ", datas.Select(d => convert.Invoke(d)).Distinct()
                                   .Where(e => e.IsUsable())
                                   .Select(e => e.Name)
                                   .OrderBy(s => s)
                                   .ToArray());

        /// <summary>
        /// Falls back from SupportName to the attachment's name and then to an empty string, so
        /// Enlist drops entries that have neither.
        /// </summary>
        private static string GetSupportOrEmpty(IData data) =>
            data.SupportName ?? data.Atta?.Name ?? "";

        public static IColumn Supports { get; } =
            new DefaultColumn("COLUMN SUPPORTS",
                (data, _) => new Cell(Enlist(data.Datas, GetSupportOrEmpty)));

        /// <summary>
        /// The value is null when the pivot is not an IDrawingData or has no drawing.
        /// </summary>
        public static IColumn Drawing { get; } =
            new DefaultColumn("COLUMN DRAWING",
                (data, _) => new Cell((data.Pivot as IDrawingData)?.Drawing?.Name));

        /// <summary>
        /// Collects the drawings of all entries and lists each distinct usable one by name.
        /// </summary>
        public static IColumn Drawings { get; } =
            new DefaultColumn("COLUMN DRAWINGS",
                (data, _) =>
                    new Cell(Enlist(data.Datas, d => (d as IDrawingData)?.Drawing)));
        

        /// <summary>
        /// Custom columns 1 to 8 read the value stored for the pivot's element under their slot
        /// number. The config argument is not used.
        /// </summary>
        public static IColumn CustomColumn1 { get; } =
            new DefaultColumn("COLUMN CUSTOM 1",
                (data, config) => new Cell(CustomColumnSettings.GetFor(data.Pivot.Element, 1)));

        public static IColumn CustomColumn2 { get; } =
            new DefaultColumn("COLUMN CUSTOM 2",
                (data, config) => new Cell(CustomColumnSettings.GetFor(data.Pivot.Element, 2)));

        public static IColumn CustomColumn3 { get; } =
            new DefaultColumn("COLUMN CUSTOM 3",
                (data, config) => new Cell(CustomColumnSettings.GetFor(data.Pivot.Element, 3)));

        public static IColumn CustomColumn4 { get; } =
            new DefaultColumn("COLUMN CUSTOM 4",
                (data, config) => new Cell(CustomColumnSettings.GetFor(data.Pivot.Element, 4)));

        public static IColumn CustomColumn5 { get; } =
            new DefaultColumn("COLUMN CUSTOM 5",
                (data, config) => new Cell(CustomColumnSettings.GetFor(data.Pivot.Element, 5)));

        public static IColumn CustomColumn6 { get; } =
            new DefaultColumn("COLUMN CUSTOM 6",
                (data, config) => new Cell(CustomColumnSettings.GetFor(data.Pivot.Element, 6)));

        public static IColumn CustomColumn7 { get; } =
            new DefaultColumn("COLUMN CUSTOM 7",
                (data, config) => new Cell(CustomColumnSettings.GetFor(data.Pivot.Element, 7)));

        public static IColumn CustomColumn8 { get; } =
            new DefaultColumn("COLUMN CUSTOM 8",
                (data, config) => new Cell(CustomColumnSettings.GetFor(data.Pivot.Element, 8)));
    }
}
