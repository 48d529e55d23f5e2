/*
 * Writes tabular report data into a new Excel workbook through COM interop, holding each Excel
 * object in a ComWrapper that is disposed once it is no longer needed. The constructor starts
 * Excel, adds a workbook, saves it under the given file name and keeps its first worksheet.
 * Callers then enter a sheet, write a header and rows, and leave the sheet, repeating this for
 * each sheet, and finally dispose the writer to save the workbook and quit Excel. CurrentRow
 * tracks the last written row, and LastColumn tracks the widest row on the current sheet for
 * autofit. Row blocks go out in one write when every column is uniform, and row by row otherwise.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using System.Text;
using System.Threading;
using Dravarix.Base.Catalog.Listing;
using Dravarix.Base.Utils;
using Dravarix.Core.Listing.Tabulation;
using Microsoft.CSharp.RuntimeBinder;
using Microsoft.Office.Core;
using Microsoft.Office.Interop.Excel;
using Range = Microsoft.Office.Interop.Excel.Range;
using XlHAlign = Microsoft.Office.Core.XlHAlign;

namespace Dravarix.Core.Listing.Writing
{
    public class ExcelWriter : IWriter, IDisposable
    {
        /// <summary>
        /// Settable factory for writers, so assigning a new delegate changes what every later call
        /// through Create builds.
        /// </summary>
        public static Func<string, IReportConfig, ExcelWriter> Create { get; set; } = (fileName, reportConfig) => new ExcelWriter(fileName, reportConfig);

        public ExcelWriter(string fileName, IReportConfig reportConfig)
        {
            FirstSheet = true;
            ReportConfig = reportConfig;
            FirstColumn = 1;
            CurrentRow = 1;
            // Switches the calling thread's culture for all later culture-dependent formatting on
            // that thread; nothing in this class restores it.
            Thread.CurrentThread.CurrentCulture = new System.Globalization.CultureInfo("en-US");

            try
            {
                App = ComWrapper<Application>.Wrap(new Microsoft.Office.Interop.Excel.Application());
                // Turning alerts off suppresses Excel prompts such as the overwrite confirmation
                // that SaveAs would otherwise raise for an existing file.
                App.Object.DisplayAlerts = false;
            }
            catch (COMException ex)
            {
                // App is still null if starting Excel itself threw, and is already set if only the
                // DisplayAlerts assignment failed.
                App?.Dispose();
                throw new ApplicationException("Unable to find a valid Microsoft Excel installation.", ex);
            }
            catch (InvalidCastException ex)
            {
                App?.Dispose();
                throw new ApplicationException(
                    "The Excel installation seems to be corrupt. Check the registry at HKCR\\TypeLib\\{00020813-0000-0000-C000-000000000046} or HKCR\\TypeLib\\{2DF8D04C-5BFA-101B-BDE5-00AA0044DE52} for leftover keys from a previous Excel installation.",
                    ex);
            }

            // Any failure from here on disposes whichever wrappers were already created and quits
            // Excel before the exception leaves the constructor, turning COM errors into
            // IOException and rethrowing all others unchanged.
            try
            {
                using (IComWrapper<Workbooks> workbooks = ComWrapper<Workbooks>.Wrap(App.Object.Workbooks))
                {
                    // The Workbooks collection is only needed to add the workbook, so its wrapper
                    // is disposed straight away.
                    Workbook = ComWrapper<Workbook>.Wrap(workbooks.Object.Add());
                }

                Sheets = ComWrapper<Sheets>.Wrap(Workbook.Object.Worksheets);
                // Excel collections are 1-based, so index 1 is the default sheet of the new
                // workbook, which becomes the first report sheet.
                Sheet = ComWrapper<Worksheet>.Wrap((Worksheet)Sheets.Object[1]);

                // Saving at once creates the file at the target path, so a bad path fails here
                // rather than in Dispose, which only calls Save.
                Workbook.Object.SaveAs(fileName, AccessMode: XlSaveAsAccessMode.xlNoChange);

                // Screen updating stays off while the sheets are written and is turned back on in
                // Dispose.
                App.Object.ScreenUpdating = false;
            }
            catch (COMException e)
            {
                Workbook?.Dispose();
                Sheets?.Dispose();
                Sheet?.Dispose();

                App.Object.Quit();
                App.Dispose();

                throw new IOException(e.Message, e);
            }
            catch
            {
                Workbook?.Dispose();
                Sheets?.Dispose();
                Sheet?.Dispose();

                App.Object.Quit();
                App.Dispose();
                throw;
            }
        }

        public IReportConfig ReportConfig { get; }
        /// <summary>
        /// Cache of built format strings keyed by Unit, so lookups depend on how Unit compares for
        /// equality.
        /// </summary>
        private IDictionary<Unit, string> NumberFormats { get; } = new Dictionary<Unit, string>();

        private IComWrapper<Application> App { get; }
        private IComWrapper<Workbook> Workbook { get; }
        private IComWrapper<Sheets> Sheets { get; }
        /// <summary>
        /// Current worksheet, replaced by CreateSheet for every sheet after the first.
        /// </summary>
        protected IComWrapper<Worksheet> Sheet { get; set; }
        /// <summary>
        /// True until the first CreateSheet call, so the first report sheet reuses the workbook's
        /// default sheet instead of adding one.
        /// </summary>
        private bool FirstSheet { get; set; }
        /// <summary>
        /// Widest row written on the current sheet, reset for each sheet and used by LeaveSheet to
        /// pick the columns to autofit.
        /// </summary>
        private int LastColumn { get; set; }
        protected int FirstColumn { get; set; }
        /// <summary>
        /// Starts at 1 and holds the last row written; VisitHeader writes at it without advancing,
        /// and the row methods write below it.
        /// </summary>
        protected int CurrentRow { get; set; }
        /// <summary>
        /// Set by SetLogoBounds and read by AddLogo, so it stays empty unless a subclass calls
        /// SetLogoBounds before the logo is added.
        /// </summary>
        protected RectangleF LogoBounds { get; private set; }

        /// <summary>
        /// One fixed file name serves every logo; AddLogo writes it, embeds it and deletes it
        /// within a single call.
        /// </summary>
        private static string TempLogoPath { get; } = Path.Combine(Path.GetTempPath(), "ibwtmplogo.png");

        public static int FirstContentRow { get; set; }

        #region Utilities

        /// <summary>
        /// Any alignment other than the three listed maps to General, which the write paths treat
        /// as needing no explicit alignment.
        /// </summary>
        private static XlHAlign ConvertHorizontalAlign(CellAlignment align)
        {
            switch (align)
            {
                case CellAlignment.Left: return XlHAlign.xlHAlignLeft;
                case CellAlignment.Center: return XlHAlign.xlHAlignCenter;
                case CellAlignment.Right: return XlHAlign.xlHAlignRight;
                default: return XlHAlign.xlHAlignGeneral;
            }
        }

        #endregion

        #region Excel Extensions

        /// <summary>
        /// Converts to bijective base 26, where digits run from 1 to 26. For example, 28 gives
        /// remain 1 ('B') and then 1, which gives remain 0 ('A'), so the result is "AB", while 26
        /// gives just "Z". Zero or negative input returns an empty string.
        /// </summary>
        protected string GetColumnName(int colPosition)
        {
            string colName = string.Empty;

            while (colPosition > 0)
            {
                int remain = (colPosition - 1) % 26;
                colName = (char)('A' + remain) + colName;
                colPosition = (colPosition - 1) / 26;
            }

            return colName;
        }

        /// <summary>
        /// For example, column 28 and row 5 give "AB5".
        /// </summary>
        protected string GetCellName(int colPosition, int rowPosition)
        {
            return GetColumnName(colPosition) + rowPosition;
        }

        /// <summary>
        /// Override point for a logo; returning null means no logo, and callers dispose whatever
        /// image is returned.
        /// </summary>
        protected virtual Image GetLogo()
        {
            return null;
        }

        /// <summary>
        /// Height is the smaller of the image height and minHeight, and width keeps the aspect
        /// ratio. For example, a 200x100 image with the default 50 gives a ratio of 2, a height of
        /// 50 and a width of 100.
        /// </summary>
        protected void SetLogoBounds(int left, int top, int minHeight = 50)
        {
            using (Image image = GetLogo())
            {
                if (image == null)
                {
                    LogoBounds = RectangleF.Empty;
                    return;
                }

                float ratio = (float)image.Width / image.Height;
                float height = Math.Min(image.Height, minHeight);
                float width = height * ratio;

                LogoBounds = new RectangleF(left, top, width, height);
            }
        }
        #endregion // Excel Extensions

        #region Writing Logic
        /// <summary>
        /// CreateSheet must run first because the logo and the hook methods all write to the Sheet
        /// it sets.
        /// </summary>
        public void EnterSheet(string shortName, string longName)
        {
            CreateSheet(shortName);
            AddLogo();

            WriteProjectInformation();
            WriteSheetTitle(longName);
        }

        public void PreprocessData(PreparedTabular tabular)
        {
            // No pre-processing needed for Excel writer
        }

        private void CreateSheet(string shortName)
        {
            // After the first sheet, a new sheet is added after the current one, and the using
            // block disposes the previous sheet's wrapper.
            if (!FirstSheet)
            {
                using (IComWrapper<Worksheet> workingSheet = Sheet)
                {
                    Sheet = ComWrapper<Worksheet>.Wrap((Worksheet)Sheets.Object.Add(After: workingSheet.Object));
                }
            }

            using (IComWrapper<Range> cells = ComWrapper<Range>.Wrap(Sheet.Object.Cells))
            using (IComWrapper<Microsoft.Office.Interop.Excel.Font> font = ComWrapper<Microsoft.Office.Interop.Excel.Font>.Wrap(cells.Object.Font))
            {
                // Resets the font colour of every cell on the sheet to automatic.
                font.Object.ColorIndex = XlColorIndex.xlColorIndexAutomatic;
            }

            // Replaces the characters Excel rejects in sheet names, so "Q1/Q2 [a]" becomes "Q1-Q2
            // |a|", and then cuts the name to 30 characters.
            string safeName = shortName
                .Replace('[', '|')
                .Replace(']', '|')
                .Replace(':', '-')
                .Replace('/', '-')
                .Replace('\\', '-')
                .Replace('?', '-')
                .Replace('*', '-');

            if (safeName.Length > 30)
            {
                safeName = safeName.Substring(0, 30);
            }

            Sheet.Object.Name = safeName;
            FirstSheet = false;
            // Column tracking starts over, so autofit on this sheet covers only its own columns.
            LastColumn = 0;
        }

        private void AddLogo()
        {
            using (Image image = GetLogo())
            {
                if (image == null)
                {
                    return;
                }

                // AddPicture takes a file path, so the image is written to the temp file first.
                image.Save(TempLogoPath, ImageFormat.Png);

                using (IComWrapper<Shapes> shapes = ComWrapper<Shapes>.Wrap(Sheet.Object.Shapes))
                {
                    // LinkToFile false with SaveWithDocument true embeds the picture, which is why
                    // the temp file can be deleted right afterwards.
                    shapes.Object.AddPicture(TempLogoPath, MsoTriState.msoFalse, MsoTriState.msoTrue,
                        LogoBounds.X, LogoBounds.Y, LogoBounds.Width, LogoBounds.Height);
                }

                try
                {
                    // A failed delete is ignored, so a leftover temp file never stops the sheet
                    // from being written.
                    File.Delete(TempLogoPath);
                }
                catch
                {
                    // ignored
                }
            }
        }

        /// <summary>
        /// Hook for subclasses, called by EnterSheet after the logo; the default writes nothing.
        /// </summary>
        protected virtual void WriteProjectInformation()
        {
        }

        protected virtual void WriteSheetTitle(string title)
        {
        }

        /// <summary>
        /// Writes the header values as strings into row CurrentRow from column A without advancing
        /// CurrentRow, so the first data row lands directly below the header.
        /// </summary>
        public virtual void VisitHeader(IList<Cell> cells)
        {
            object[] values = cells
                .Select(cell => cell.Value?.ToString())
                .ToArray();

            string startCell = GetCellName(1, CurrentRow);
            string endCell = GetCellName(cells.Count, CurrentRow);

            using (IComWrapper<Range> range = ComWrapper<Range>.Wrap(Sheet.Object.Range[startCell, endCell]))
            {
                // Assigning a one-dimensional array to a one-row range fills its cells from left
                // to right.
                range.Object.Value = values;
            }

            LastColumn = Math.Max(LastColumn, cells.Count);
        }

        /// <summary>
        /// No-op hook; subtables need no extra output in this writer.
        /// </summary>
        public virtual void EnterSubtable(ISubtable subtable)
        {
        }

        /// <summary>
        /// Determines whether all rows have the same column count, alignment, and number format
        /// across all cells in each column. Returns false if any column has inconsistent
        /// alignment or unit formatting (checked independently per column).
        /// </summary>
        private bool IsUniformTable(IList<Cell[]> rows)
        {
            // The width of the first row is the reference, or 0 when there are no rows.
            var columnCount = rows.FirstOrDefault()?.Length ?? 0;
              
            // Check that all rows have the same number of columns.
            if (rows.Any(row => row.Length != columnCount))
            {
                return false;
            }

            // Empty tables are considered "not uniform" for batch writes.
            if (rows.Count == 0 || columnCount == 0)
            {
                return false;
            }

            // Check each column for consistency of alignment and unit within that column.
            for (var i = 0; i < columnCount; i++)
            {
                // Empty cells are left out so that blanks do not break uniformity, and a column
                // with only empty cells passes.
                var columnCells = rows
                    .Select(row => row[i])
                    .Where(cell => !(cell is EmptyCell))
                    .ToList();

                if (columnCells.Count == 0)
                {
                    continue;
                }

                XlHAlign? columnAlign = null;
                string columnNumberFormat = null;

                foreach (var cell in columnCells)
                {
                    var currentAlign = ConvertHorizontalAlign(cell.Alignment);
                    // The first non-empty cell's alignment becomes the reference that the rest of
                    // the column must match.
                    columnAlign ??= currentAlign;
                    if (currentAlign != columnAlign)
                    {
                        return false;
                    }

                    // Cells without a unit are not checked, so a column mixing unit-less cells
                    // with one unit still counts as uniform, and VisitRows then formats the whole
                    // column with that unit.
                    if (cell.Unit != null)
                    {
                        var numberFormat = ConvertNumberFormat(cell.Unit);
                        columnNumberFormat ??= numberFormat;
                        if (numberFormat != columnNumberFormat)
                        {
                            return false;
                        }
                    }
                }
            }

            return true;
        }

        /// <summary>
        /// Builds a 2D array of cell values from the given rows for batch Excel writing.
        /// </summary>
        private object[,] GetCellValues(IList<Cell[]> rows)
        {
            // Assumes at least one row and equal row widths, which holds because VisitRows calls
            // this only after IsUniformTable has passed.
            var rowCount = rows.Count;
            var columnCount = rows.First().Length;

            object[,] values = new object[rowCount, columnCount];

            for (var r = 0; r < rowCount; r++)
            {
                var currentRow = rows[r];

                for (int c = 0; c < columnCount; c++)
                {
                    // Raw values are kept rather than strings, unlike in VisitHeader, so Excel can
                    // store numbers as numbers.
                    values[r, c] = currentRow[c].Value;
                }
            }

            return values;
        }

        /// <summary>
        /// Writes a uniform block with one value write and one formatting call per column, instead
        /// of the per-cell calls that VisitRow makes.
        /// </summary>
        public void VisitRows(IList<Cell[]> rows)
        {
            // Non-uniform or empty tables are handled row-by-row.
            if (!IsUniformTable(rows))
            {
                foreach (var cells in rows)
                {
                    VisitRow(cells);
                }

                return;
            }

            var rowCount = rows.Count;
            var columnCount = rows.First().Length;

            var values = GetCellValues(rows);

            // The block starts one row below CurrentRow, matching VisitRow's pre-increment. For
            // example, with CurrentRow 1, three rows and four columns, the range is A2:D4.
            var startCell = GetCellName(1, CurrentRow + 1);
            var endCell = GetCellName(columnCount, CurrentRow + rowCount);

            using (IComWrapper<Range> cellsRange = ComWrapper<Range>.Wrap(Sheet.Object.Range[startCell, endCell]))
            {
                cellsRange.Object.Value = values;
                // Clears any alignment left on the range before the per-column alignment is
                // applied.
                cellsRange.Object.HorizontalAlignment = XlHAlign.xlHAlignGeneral;
            }

            // Set per-column alignment and number format based on whether any cell in that column has units.
            for (var colIdx = 0; colIdx < columnCount; colIdx++)
            {
                // Alignment comes from the first non-empty cell, falling back to the first row's
                // cell when the whole column is empty.
                var firstRowCell = rows.Select(row => row[colIdx]).FirstOrDefault(cell => !(cell is EmptyCell)) ?? rows.First()[colIdx];

                // Prefer a cell with a unit, so format can be applied even if first cell has no unit.
                var cellWithUnit = rows
                    .Select(row => row[colIdx])
                    .FirstOrDefault(cell => cell.Unit != null);

                var columnAlign = ConvertHorizontalAlign(firstRowCell.Alignment);
                string columnNumberFormat = null;

                if (cellWithUnit != null)
                {
                    columnNumberFormat = ConvertNumberFormat(cellWithUnit.Unit);
                }

                // Columns with General alignment and no unit are skipped to avoid an extra COM
                // call.
                if (columnAlign != XlHAlign.xlHAlignGeneral || columnNumberFormat != null)
                {
                    using (IComWrapper<Range> column = ComWrapper<Range>.Wrap(
                               Sheet.Object.Range[GetCellName(colIdx + 1, CurrentRow + 1), GetCellName(colIdx + 1, CurrentRow + rowCount)]))
                    {
                        column.Object.HorizontalAlignment = columnAlign;

                        if (columnNumberFormat != null)
                        {
                            column.Object.NumberFormatLocal = columnNumberFormat;
                        }
                    }
                }
            }

            LastColumn = Math.Max(LastColumn, columnCount);
            // Moves CurrentRow to the last row written, so the next write continues below the
            // block.
            CurrentRow += rowCount;
        }

        /// <summary>
        /// Advances CurrentRow before writing, and writes values from column A while formatting
        /// cells at FirstColumn + i, so the two line up only while FirstColumn is 1.
        /// </summary>
        public void VisitRow(IList<Cell> cells)
        {
            CurrentRow++;

            var parameters = cells.Select(cell => cell.Value).ToArray();

            string startCell = GetCellName(1, CurrentRow);
            string endCell = GetCellName(cells.Count, CurrentRow);

            using (IComWrapper<Range> range = ComWrapper<Range>.Wrap(Sheet.Object.Range[startCell, endCell]))
            {
                range.Object.Value = parameters;
                range.Object.HorizontalAlignment = XlHAlign.xlHAlignGeneral;
            }

            LastColumn = Math.Max(LastColumn, cells.Count);

            for (var i = 0; i < cells.Count; i++)
            {
                Cell cell = cells[i];
                XlHAlign align = ConvertHorizontalAlign(cell.Alignment);
                string numberFormat = ConvertNumberFormat(cell.Unit);

                // Apply cell formatting

                if (align != XlHAlign.xlHAlignGeneral || numberFormat != null)
                {
                    // Building a Range from the same cell twice gives a single-cell range to
                    // format.
                    using (IComWrapper<Range> formattedCell = ComWrapper<Range>.Wrap((Range)Sheet.Object.Cells[CurrentRow, FirstColumn + i]))
                    using (IComWrapper<Range> range = ComWrapper<Range>.Wrap(Sheet.Object.Range[formattedCell.Object, formattedCell.Object]))
                    {
                        range.Object.HorizontalAlignment = align;

                        if (numberFormat != null)
                        {
                            range.Object.NumberFormatLocal = numberFormat;
                        }
                    }
                }
            }
        }

        public void LeaveSubtable(ISubtable subtable)
        {
        }

        /// <summary>
        /// Autofits columns 1 through LastColumn, so a sheet with no rows written leaves every
        /// column unchanged.
        /// </summary>
        public void LeaveSheet()
        {
            // Ensure all columns are readable
            for (var i = 0; i < LastColumn; i++)
            {
                using (IComWrapper<Range> column = ComWrapper<Range>.Wrap(
                           (Range)Sheet.Object.Columns[i + 1]))
                {
                    column.Object.AutoFit();
                }
            }
        }

        /// <summary>
        /// Builds a format string once per unit and caches it. For example, 2 decimal places, the
        /// symbol "kg" and the separator "." give 0.00" kg".
        /// </summary>
        private string ConvertNumberFormat(Unit unit)
        {
            if (unit == null)
            {
                return null;
            }

            if (NumberFormats.TryGetValue(unit, out string format))
            {
                return format;
            }

            StringBuilder builder = new StringBuilder();
            builder.Append('0');

            if (unit.DecimalPlaces > 0)
            {
                // Uses Excel's own decimal separator, because the string is assigned to
                // NumberFormatLocal.
                builder.Append(App.Object.DecimalSeparator);
                builder.Append(new string('0', unit.DecimalPlaces));
            }

            if (!string.IsNullOrEmpty(unit.Symbol))
            {
                builder.Append("\" ").Append(unit.Symbol).Append('"');
            }

            string result = builder.ToString();
            NumberFormats[unit] = result;
            return result;
        }

        /// <summary>
        /// Activates the first sheet so the workbook opens on it, then saves it; the finally block
        /// closes the workbook, quits Excel and disposes all wrappers even if the save fails.
        /// </summary>
        public void Dispose()
        {
            try
            {
                using (IComWrapper<Worksheet> firstSheet = ComWrapper<Worksheet>.Wrap((Worksheet)Workbook.Object.Worksheets[1]))
                {
                    firstSheet.Object.Activate();
                }

                Workbook.Object.Save();
                App.Object.ScreenUpdating = true;
            }
            finally
            {
                Workbook.Object.Close();
                App.Object.Quit();
                Sheet.Dispose();
                Sheets.Dispose();
                Workbook.Dispose();
                App.Dispose();

                // We need to do this twice because it takes lot of code to get rid of the COM garbage
                GC.GetTotalMemory(false);
                GC.Collect();
                GC.WaitForPendingFinalizers();
                GC.Collect();
                GC.WaitForPendingFinalizers();
                // Passing true makes the call force a further collection before it returns.
                GC.GetTotalMemory(true);
            }
        }
        #endregion
    }
}
