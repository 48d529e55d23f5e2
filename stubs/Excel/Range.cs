// Stand-in for Excel's interop Range: a rectangle of cells (1-based rows and columns) of a ClosedXML sheet.
using System;
using ClosedXML.Excel;
using Microsoft.Office.Core;

namespace Microsoft.Office.Interop.Excel
{
    public class Range
    {
        private readonly IXLWorksheet sheet;
        private readonly bool columns;

        internal Range(IXLWorksheet sheet, int firstRow, int firstColumn, int lastRow, int lastColumn, bool columns = false)
        {
            this.sheet = sheet;
            this.columns = columns;
            FirstRow = firstRow;
            FirstColumn = firstColumn;
            LastRow = lastRow;
            LastColumn = lastColumn;
        }

        internal static Range Of(IXLWorksheet sheet, string cellName)
        {
            var address = sheet.Cell(cellName).Address;
            return new Range(sheet, address.RowNumber, address.ColumnNumber, address.RowNumber, address.ColumnNumber);
        }

        internal int FirstRow { get; }
        internal int FirstColumn { get; }
        internal int LastRow { get; }
        internal int LastColumn { get; }

        /// <summary>The style of the cells; whole columns and the whole sheet are styled as such, not cell by cell.</summary>
        private IXLStyle Style =>
            LastRow < XLHelper.MaxRowNumber ? sheet.Range(FirstRow, FirstColumn, LastRow, LastColumn).Style
            : LastColumn < XLHelper.MaxColumnNumber ? sheet.Columns(FirstColumn, LastColumn).Style
            : sheet.Style;

        /// <summary>[row, column] of a cell range, or [n] the n-th column of a Columns range.</summary>
        public object this[object RowIndex, object ColumnIndex = null]
        {
            get
            {
                if (columns && ColumnIndex == null)
                {
                    var column = FirstColumn + (int)RowIndex - 1;
                    return new Range(sheet, FirstRow, column, LastRow, column, true);
                }
                var row = FirstRow + (int)RowIndex - 1;
                var col = FirstColumn + (int)ColumnIndex - 1;
                return new Range(sheet, row, col, row, col);
            }
        }

        /// <summary>Sets the cells row by row from a one-row array or a two-dimensional array.</summary>
        public object Value
        {
            set
            {
                if (value is object[,] table)
                {
                    for (var r = 0; r < table.GetLength(0); r++)
                        for (var c = 0; c < table.GetLength(1); c++)
                            Set(FirstRow + r, FirstColumn + c, table[r + table.GetLowerBound(0), c + table.GetLowerBound(1)]);
                }
                else if (value is object[] row)
                {
                    for (var c = 0; c < row.Length; c++)
                        Set(FirstRow, FirstColumn + c, row[c]);
                }
                else
                {
                    Set(FirstRow, FirstColumn, value);
                }
            }
        }

        /// <summary>The values as Excel hands them: a 1-based two-dimensional array, null for an empty cell.</summary>
        public object Value2
        {
            get
            {
                var values = Array.CreateInstance(typeof(object), new[] { LastRow - FirstRow + 1, LastColumn - FirstColumn + 1 }, new[] { 1, 1 });
                for (var r = FirstRow; r <= LastRow; r++)
                    for (var c = FirstColumn; c <= LastColumn; c++)
                    {
                        var cell = sheet.Cell(r, c);
                        values.SetValue(cell.IsEmpty() ? null : cell.Value, r - FirstRow + 1, c - FirstColumn + 1);
                    }
                return values;
            }
        }

        public XlHAlign HorizontalAlignment
        {
            set => Style.Alignment.Horizontal = value switch
            {
                XlHAlign.xlHAlignLeft => XLAlignmentHorizontalValues.Left,
                XlHAlign.xlHAlignCenter => XLAlignmentHorizontalValues.Center,
                XlHAlign.xlHAlignRight => XLAlignmentHorizontalValues.Right,
                _ => XLAlignmentHorizontalValues.General,
            };
        }

        public string NumberFormatLocal
        {
            set => Style.NumberFormat.Format = value;
        }

        public Font Font => new Font(Style);

        /// <summary>Only the last cell: the crossing of the last used row and the last used column.</summary>
        public Range SpecialCells(XlCellType Type, object Value = null)
        {
            var row = sheet.LastRowUsed()?.RowNumber() ?? 1;
            var column = sheet.LastColumnUsed()?.ColumnNumber() ?? 1;
            return new Range(sheet, row, column, row, column);
        }

        public object AutoFit()
        {
            for (var c = FirstColumn; c <= LastColumn; c++)
                sheet.Column(c).AdjustToContents();
            return true;
        }

        private void Set(int row, int column, object value)
        {
            var cell = sheet.Cell(row, column);
            if (value is string text)
                cell.SetValue(text);
            else
                cell.Value = value;
        }
    }
}
