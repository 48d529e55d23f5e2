/*
 * Grid that shows and sorts report Cell objects stored directly as cell values. At paint time,
 * formatting turns each Cell into text, adding fixed decimals and the unit symbol for doubles.
 * Sorting compares the underlying values rather than the display text, so numbers sort
 * numerically. Both handlers are attached in the constructor and detached on disposal.
 */
namespace Dravarix.Core.Listing.Writing
{
    using System;
    using System.Globalization;
    using System.Windows.Forms;
    using Dravarix.Base.Utils.App;
    using Dravarix.Core.Listing.Tabulation;

    public class ReportGridView : DataGridView
    {
        public ReportGridView()
        {
            this.InitializeComponents();
        }

        /// <summary>
        /// Orders cells for an ascending sort: null cells and null values first, then non-numeric
        /// values in case-insensitive ordinal string order, then numbers in ascending order. For
        /// example "abc", 10 and 2.5 sort as "abc", 2.5, 10, whereas sorting by text would put "10"
        /// before "2.5".
        /// </summary>
        private static int Compare(Cell? left, Cell? right)
        {
            if (Object.ReferenceEquals(left, right))
            {
                return 0;
            }

            if (left == null)
            {
                return -1;
            }

            if (right == null)
            {
                return 1;
            }

            // safe to refer without checking for null from here on

            if (left.Value == right.Value)
            {
                return 0;
            }

            if (left.Value == null)
            {
                return -1;
            }

            if (right.Value == null)
            {
                return 1;
            }

            // safe to refer without checking for null value from here on

            var leftDouble = GetDoubleValue(left);
            var rightDouble = GetDoubleValue(right);
            // An int and a double compare by value, so 3 (int) against 3.0 gives 0.
            if (leftDouble.HasValue && rightDouble.HasValue)
            {
                return leftDouble.Value.CompareTo(rightDouble.Value);
            }

            // Numbers sort after text, so a column mixing both keeps the two groups apart.
            if (leftDouble.HasValue)
            {
                return 1;
            }

            if (rightDouble.HasValue)
            {
                return -1;
            }

            // fallback mode
            return string.Compare(left.Value.ToString(), right.Value.ToString(), StringComparison.OrdinalIgnoreCase);
        }

        /// <summary>
        /// Only boxed double and int count as numbers. Other numeric types such as float or
        /// decimal, and strings that look numeric, return null and sort as text.
        /// </summary>
        private static double? GetDoubleValue(Cell cell)
        {
            if (cell.Value is double)
            {
                return (double)cell.Value;
            }

            if (cell.Value is int)
            {
                return (double)(int)cell.Value;
            }

            return null;
        }

        private void InitializeComponents()
        {
            this.CellFormatting += this.OnGridViewCellFormatting;
            this.SortCompare += this.OnGridViewSortCompare;
        }

        /// <summary>
        /// Detaching the handlers mirrors InitializeComponents, so the disposed grid keeps no
        /// subscriptions to itself.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            this.CellFormatting -= this.OnGridViewCellFormatting;
            this.SortCompare -= this.OnGridViewSortCompare;
            base.Dispose(disposing);
        }

        /// <summary>
        /// e.Value holds a Cell only where ScreenWriter stored one. Apostrophe-prefixed text is
        /// stored as a plain string and keeps the grid's default formatting.
        /// </summary>
        private void OnGridViewCellFormatting(object? sender, DataGridViewCellFormattingEventArgs e)
        {
            try
            {
                if (e.Value is Cell cell)
                {
                    string formatSpecifier;
                    if (cell.Value == null)
                    {
                        e.Value = "";
                    }
                    else if (cell.Value is double)
                    {
                        // set value and allow unit-specific formatting
                        formatSpecifier = cell.Unit == null ? "{0}" : $"{{0:f{cell.Unit.DecimalPlaces}}} {cell.Unit.Symbol}";
                        // With DecimalPlaces 2 and Symbol "kg" the pattern is "{0:f2} kg", so 12.5
                        // shows as "12.50 kg"; without a unit, "{0}" prints the double in its
                        // default invariant form.
                        e.Value = string.Format(CultureInfo.InvariantCulture, formatSpecifier, cell.Value);
                    }
                    else
                    {
                        // set value but disallow unit-specific formatting
                        e.Value = cell.Value.ToString();
                    }

                    // FormattingApplied tells the grid that e.Value is already the final display
                    // text.
                    e.FormattingApplied = true;
                }
                else
                {
                    e.FormattingApplied = false;
                }
            }
            catch (Exception ex)
            {
                // Errors are logged and not rethrown, so a bad cell does not raise out of the
                // paint event; that cell's e.Value may still be the Cell.
                DravarixLog.Error(ex.Message);
            }
        }

        private void OnGridViewSortCompare(object? sender, DataGridViewSortCompareEventArgs e)
        {
            // Cells stored as plain strings become null through "as Cell", so they sort before
            // every Cell.
            e.SortResult = Compare(e.CellValue1 as Cell, e.CellValue2 as Cell);
            // Handled makes the grid use SortResult instead of its own comparison.
            e.Handled = true;
        }
    }
}
