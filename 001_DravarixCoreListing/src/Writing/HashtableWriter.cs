/*
 * Converts report rows into nested Hashtables that a host scripting environment can read, keyed by
 * 1-based double indices. The driver calls VisitHeader and then VisitRow or VisitRows in order.
 * Each call stores one record under the next RowIndex, so a header sent first becomes record 1.
 * Column alignments are taken once, from the second record written. EnterSubtable separately
 * builds one label definition per finalized row, and the sheet and preprocessing hooks do nothing.
 */
namespace Dravarix.Core.Listing.Writing
{
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.Globalization;
    using System.Linq;
    using System.Text;
    using Dravarix.Core.Elements.Helper;
    using Dravarix.Core.Listing.Tabulation;

    public class HashtableWriter : IWriter
    {
        public HashtableWriter(IReportConfig config)
        {
            this.Config = config;
            // Every key in Records, Columns and LabelDefinitions is a double, so readers must look
            // up 1.0 rather than 1, because a boxed int never equals a boxed double in a
            // Hashtable.
            this.Records = new Hashtable();
            this.Columns = new Hashtable();
            this.LabelDefinitions = new Hashtable();
            // Starts at 1 and advances after each stored record, giving record keys 1.0, 2.0, 3.0
            // and so on.
            this.RowIndex = 1;
        }

        public IReportConfig Config { get; }

        public Hashtable Records { get; }

        public Hashtable Columns { get; }

        public Hashtable LabelDefinitions { get; }

        private int RowIndex { get; set; }

        /// <summary>
        /// Builds a .NET custom numeric format. With 2 decimal places and units "mm" it gives
        /// "0.00' mm'", so 3.14159 prints as "3.14 mm"; with 0 places it gives "0' mm'" and the
        /// value prints as 3 mm. The single quotes make the unit's letters literal text.
        /// </summary>
        private static string? ConvertNumberFormat(int? decimalPlaces, string? units)
        {
            if (!decimalPlaces.HasValue)
            {
                if (string.IsNullOrEmpty(units))
                {
                    return null;
                }

                // Units without decimal places are rejected. With neither value, null is returned
                // and ToString falls back to its general format.
                throw new ArgumentException("Cannot use units without specifying decimal places.");
            }

            var numberFormat = new StringBuilder();
            numberFormat.Append('0');
            if (decimalPlaces.Value > 0)
            {
                numberFormat.Append('.');
                numberFormat.Append(new string('0', decimalPlaces.Value));
            }

            if (!string.IsNullOrEmpty(units))
            {
                numberFormat.Append("' ").Append(units).Append('\'');
            }

            return numberFormat.ToString();
        }

        public void Dispose()
        {
        }

        public void EnterSheet(string shortName, string longName)
        {
        }

        public void PreprocessData(PreparedTabular tabular)
        {
        }

        public void EnterSubtable(ISubtable subtable)
        {
            foreach (var finalizedData in subtable.Rows.OfType<FinalizedData>())
            {
                // Rows whose pivot item number equals this fixed value produce no label
                // definition.
                if (finalizedData.Pivot.ItemNumber == "192512")
                {
                    continue;
                }

                // Entry 1.0 is the pivot's label for this subtable's table, 2.0 holds the names of
                // all elements in the row, and 3.0 is the name of the pivot's Atta, or null when
                // Atta is null; a non-null Atta that is not an IAddinElement makes the cast throw.
                var hashTable = new Hashtable
                {
                    { 1.0, finalizedData.Pivot.Labels[subtable.Table] },
                    { 2.0, finalizedData.Datas.Select(d => d.Element.Name).ToPmlArray() },
                    { 3.0, ((Dravarix.Base.Addin.Elements.IAddinElement)finalizedData.Pivot.Atta)?.Name },
                };
                // Count + 1 gives consecutive keys 1.0, 2.0 and so on, as long as nothing is ever
                // removed from the table.
                this.LabelDefinitions.Add(this.LabelDefinitions.Count + 1d, hashTable);
            }
        }

        public void VisitRows(IList<Cell[]> rows)
        {
            foreach (var row in rows)
            {
                this.VisitRow(row);
            }
        }

        public void LeaveSubtable(ISubtable subtable)
        {
        }

        public void LeaveSheet()
        {
        }

        public void VisitHeader(IList<Cell> cells)
        {
            this.VisitRow(cells);
        }

        public void VisitRow(IList<Cell> cells)
        {
            Hashtable record = new Hashtable();

            // RowIndex 2 is the first row after the header, so column alignments come from that
            // row alone. Later rows never change Columns, and a later row with more cells has no
            // alignment entry for the extra columns.
            if (this.RowIndex == 2)
            {
                for (int i = 0; i < cells.Count; i++)
                {
                    double key = i + 1;
                    var aliment = cells[i].Alignment == CellAlignment.Left
                        ? "left"
                        : cells[i].Alignment == CellAlignment.Center ? "center" : "right";

                    this.Columns.Add(key, aliment);
                }
            }

            for (int i = 0; i < cells.Count; i++)
            {
                double key = i + 1;
                record.Add(key, FormatCell(cells[i]));
            }

            this.Records.Add((double)RowIndex++, record);
        }

        private string FormatCell(Cell cell)
        {
            // Null values become empty strings, so every record holds a string for each column.
            if (cell.Value == null)
            {
                return "";
            }

            // Existing behavior is to convert strings starting with ' to the rest of the string.
            if (cell.Value is string stringValue)
            {
                return stringValue.StartsWith("'") ? stringValue.Substring(1) : stringValue;
            }

            // We expect the value to be a double if it isn't a string, but we convert to be sure.
            var doubleValue = Convert.ToDouble(cell.Value);
            // Invariant culture keeps a dot as the decimal separator whatever the user's locale,
            // so 2.5 stays "2.5".
            if (cell.Unit == null)
            {
                return doubleValue.ToString(CultureInfo.InvariantCulture);
            }

            return doubleValue.ToString(
                ConvertNumberFormat(cell.Unit.DecimalPlaces, cell.Unit.Symbol),
                CultureInfo.InvariantCulture);
        }
    }
}
