/*
 * Lays out report tables as a drawn grid of rectangles and text in a sheet note. Calls must come
 * in IWriter order. EnterSheet makes a fresh TabularGrid. PreprocessData measures every prepared
 * cell to build the column settings. VisitHeader installs those settings and writes the header
 * into grid row 0. VisitRow appends formatted rows after it, and LeaveSheet draws the whole grid
 * from the area's top-left corner. Column widths come from measured character counts, and row
 * heights from the number of "#/" segments in a cell. Subclasses can change measuring, the
 * stretching column and cell formatting through the virtual members.
 */
using Dravarix.Base.Addin;
using Dravarix.Base.Addin.Elements;
using Dravarix.Base.Geometry;
using Dravarix.Base.Utils;
using Dravarix.Core.Attributes;
using Dravarix.Core.Elements.Draft;
using Dravarix.Core.Listing.Tabulation;
using Dravarix.Core.PmlNet;
using Dravarix.Core.Utils;
using static Dravarix.Core.Utils.StringUtils;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;

namespace Dravarix.Core.Listing.Writing
{
    /// <summary>
    /// A writer which produces a draft.
    /// </summary>
    public abstract class DraftWriter : IWriter, IDisposable
    {
        /// <summary>
        /// Extra vertical padding for rows.
        /// </summary>
        public double VerticalPadding { get; set; } = 1;

        /// <summary>
        /// Initialise a new draft writer.
        /// </summary>
        /// <param name="sheetNote">The note to write to.</param>
        /// <param name="area">The area of the sheet to use.</param>
        protected DraftWriter(ISheetNote sheetNote, Rectangle area, IReportConfig config)
        {
            this.SheetNote = sheetNote;
            this.Area = area;
            this.Config = config;
        }

        /// <summary>
        /// The sheet note.
        /// </summary>
        protected ISheetNote SheetNote { get; }
        /// <summary>
        /// Base position.
        /// </summary>
        protected Rectangle Area { get; }
        /// <summary>
        /// Configuration.
        /// </summary>
        protected IReportConfig Config { get; }
        
        private IList<ColumnSetting> CurrentColumnSettings { get; set; }
        /// <summary>
        /// The generated grid.
        /// </summary>
        protected TabularGrid Table { get; set; }

        // IWriter members
        public void EnterSheet(string shortName, string longName)
        {
            // Text created in the note defaults to body-top vertical alignment.
            this.SheetNote.DefaultTextAlignment = MultilineVerticalAlignment.BodyTop;

            // Each sheet gets a new grid, so nothing from an earlier sheet is drawn again; the
            // line height is the note's default character height.
            this.Table = new TabularGrid(this.SheetNote.DefaultCharacterHeight, this.VerticalPadding);
        }
        public virtual void PreprocessData(PreparedTabular tabular)
        {
            // Every header and row is assumed to have at least RequiredColumns.Count cells, since
            // both this method and GetMaxWidths index them up to that count.
            var count = tabular.RequiredColumns.Count;
            // These widths are character counts and are converted to drawing units below. With
            // character height 2.5, a 10-character column gives ceil(2 + 10*2.5*5/7) = ceil(19.86)
            // = 20.
            var maxWidths = this.GetMaxWidths(tabular);
            var varColumn = this.GetVariableColumn(tabular.RequiredColumns);

            // This is tricky. We need to figure out how this thing looks like first.

            for (int i = 0; i < count; ++i)
                maxWidths[i] = Math.Ceiling(2 + (maxWidths[i] * this.SheetNote.DefaultCharacterHeight) * 5 / 7);

            // Zeroing first keeps the variable column out of the sum, so it takes whatever width
            // the area has left. With area width 200 and other columns summing to 150 it gets 50;
            // if they sum to 210 it falls back to one character height.
            maxWidths[varColumn] = 0;
            maxWidths[varColumn] = Math.Max(this.Area.Width - maxWidths.Sum(), this.SheetNote.DefaultCharacterHeight);

            this.CurrentColumnSettings = new List<ColumnSetting>();
            // Justification comes from the first row of the first subtable that has rows, and is
            // Left when there are none.
            for (int i = 0; i < count; ++i)
                this.CurrentColumnSettings.Add(new ColumnSetting()
                {
                    MinimumWidth = maxWidths[i],
                    Justification = tabular.Subtables.SelectMany(s => s.Cells).FirstOrDefault()?[i].Alignment.ToTextJustification() ?? TextJustification.Left
                });
        }
        /// <summary>
        /// Measures the header and then every row of every subtable through CellToString, keeping
        /// the largest length per column; the results start at 0.
        /// </summary>
        protected virtual double[] GetMaxWidths(PreparedTabular tabular)
        {
            var cellCount = tabular.RequiredColumns.Count;
            var result = new double[cellCount];

            for (int i = 0; i < cellCount; ++i)
                result[i] = Math.Max(result[i], this.GetMaxWidth(this.CellToString(tabular.HeaderCells[i])));

            foreach (var subtable in tabular.Subtables)
                foreach (var row in subtable.Cells)
                {
                    for (int i = 0; i < cellCount; ++i)
                        result[i] = Math.Max(result[i], this.GetMaxWidth(this.CellToString(row[i])));
                }

            return result;
        }
        protected virtual int GetVariableColumn(IList<IColumn> requiredColumns)
        {
            return 0;
        }
        /// <summary>
        /// Returns the length of the longest "#/"-separated segment, since each segment is drawn on
        /// its own line: "AB#/CDEF" gives 4.
        /// </summary>
        private int GetMaxWidth(string content)
        {
            if (string.IsNullOrEmpty(content))
                return 0;

            return content.Split(new string[] { "#/" }, StringSplitOptions.RemoveEmptyEntries)
                          .Max(s => s.Length);
        }

        /// <summary>
        /// Visit a header.
        /// </summary>
        /// <param name="cells"></param>
        public virtual void VisitHeader(IList<Cell> cells)
        {
            // Add columns
            foreach (var col in this.CurrentColumnSettings)
                this.Table.Columns.Add(col);

            // Column settings are appended, not replaced. Header values are stored unformatted in
            // row 0, and DrawTable later treats them as raw format strings. Calling this after
            // rows were added overwrites row 0.
            foreach (var entry in cells.Enumerate())
                this.Table[0, entry.Key] = entry.Value.Value;
        }
        public void EnterSubtable(ISubtable subtable)
        {
            
        }
        public void VisitRows(IList<Cell[]> rows)
        {
            foreach (var row in rows)
                this.VisitRow(row);
        }
        public void VisitRow(IList<Cell> cells)
        {
            // Rows are stored as the strings CellToString produces, the same strings used for
            // measuring.
            var str = cells.Select(c => this.CellToString(c))
                           .ToArray();

            this.Table.AddRow(str);
        }
        /// <summary>
        /// Gets the string for the specified cell.
        /// </summary>
        /// <param name="cell"></param>
        /// <returns></returns>
        protected virtual string CellToString(Cell cell)
        {
            // Null cells and null values both become empty strings.
            if (cell?.Value == null)
                return "";

            if (cell.Value is double val)
            {
                // A double with a unit goes through the unit's formatting, then spaces are removed
                // and commas turned into dots. A double without a unit falls through to the
                // general path.
                if (cell.Unit != null)
                    return cell.Unit.AddSymbolIfGreaterZeroOrEmpty(val).Replace(" ", "").Replace(",", ".");
            }

            return cell.Value.ToString().MakeAvevaCompatible(); // See? Aveva comes in, even in here.
        }
        public void LeaveSubtable(ISubtable subtable)
        {

        }
        public void LeaveSheet()
        {
            // All drawing happens here. Before this call the grid exists only in memory.
            this.Table.DrawTable(this.SheetNote, this.Area.LeftTop);
        }

        // disposables
        public void Dispose() { }

        /// <summary>
        /// A structure which mimics an Aveva table in memory to make things easier.
        /// </summary>
        protected class TabularGrid
        {
            /// <summary>
            /// The initial empty column list is filled by VisitHeader from the current column
            /// settings.
            /// </summary>
            private IList<ColumnSetting> columns = new List<ColumnSetting>();
            /// <summary>
            /// Rows padded in by the indexer setter can be null; DrawTable skips them when placing
            /// cells.
            /// </summary>
            private IList<IList<object>> Entries { get; } = new List<IList<object>>();

            /// <summary>
            /// Columns.
            /// </summary>
            public IList<ColumnSetting> Columns { get => this.columns; set => this.columns = value; }
            /// <summary>
            /// Negative indices count from the end, so -1 means the last column; cells in these
            /// columns are cut back word by word during drawing.
            /// </summary>
            public int[] ShortenableColumns { get; set; } = new int[0];
            /// <summary>
            /// Line height.
            /// </summary>
            public double LineHeight { get; }
            /// <summary>
            /// Vertical padding.
            /// </summary>
            public double Padding { get; }
            /// <summary>
            /// Number of rows.
            /// </summary>
            public int RowCount => this.Entries.Count;
            /// <summary>
            /// Number of columns.
            /// </summary>
            public int ColumnCount => this.Columns.Count;

            /// <summary>
            /// Initialise a new table.
            /// </summary>
            /// <param name="lineHeight">The height of lines.</param>
            /// <param name="padding">The vertical padding.</param>
            public TabularGrid(double lineHeight, double padding)
            {
                this.LineHeight = lineHeight;
                this.Padding = padding;
            }

            /// <summary>
            /// Measures a drawn text's width by making it the current PML element and running an
            /// extent query on it. This changes the shared current element. The reply is parsed by
            /// locating the first 'Y', the next 'X' after it and the next 'Y' after that. The two X
            /// values are read from before the first Y and between the X and the second Y. It
            /// returns false when the text is unusable, a marker is missing or either value fails
            /// to parse, and ret is then 0.
            /// </summary>
            private static bool TryGetLengthOf(IMultilineText text, out double ret)
            {
                ret = 0d;
                if (!text.IsUsable())
                    return false;

                PmlNet.Current.Element = text;

                if (PmlCommands.RunBatch("var !ret extent btex", "return !ret") is string pmlRes)
                {
                    var ySepIndex = pmlRes.IndexOf('Y');
                    if (ySepIndex < 0)
                        return false;

                    var xSepIndex = pmlRes.IndexOf('X', ySepIndex + 2);
                    if (xSepIndex < 0)
                        return false;

                    var ySepIndex2 = pmlRes.IndexOf('Y', ySepIndex + 2);
                    if (ySepIndex2 < 0)
                        return false;

                    var x1Sub = pmlRes.Substring(2, ySepIndex - 3);
                    var x2Sub = pmlRes.Substring(xSepIndex + 1, ySepIndex2 - xSepIndex - 1);

                    if(AddinConfiguration.DistanceConverter.TryParse(x1Sub, out double x1) &&
                        AddinConfiguration.DistanceConverter.TryParse(x2Sub, out double x2))
                    {
                        ret = (x2 - x1);
                        return true;
                    }
                }

                return false;
            }

            /// <summary>
            /// Parses the entry as a format representing the header or escaped format.
            /// </summary>
            /// <param name="entry">The entry.</param>
            /// <param name="row">The row.</param>
            /// <returns>The entry parsed suitably.</returns>
            public AvevaFormatString EntryAsFormatString(object entry, int row)
            {
                // Row 0 is the header and passes through unchanged, so it can carry format codes.
                // Every other row is escaped so its content is shown literally.
                if (entry == null)
                    return null;

                if (row == 0)
                    return AvevaFormatString.Raw(entry.ToString());

                return AvevaFormatString.Escape(entry.ToString());
            }
            /// <summary>
            /// Adds a row to the list.
            /// </summary>
            /// <param name="rowEntries">The row entries.</param>
            public void AddRow(IEnumerable<object> rowEntries)
            {
                // The entries are copied into a new list, so later changes to the caller's
                // sequence do not affect the grid.
                var entry = new List<object>(rowEntries);
                this.Entries.Add(entry);
            }
            /// <summary>
            /// Each "#/" adds one line. A cell "A#/B#/C" has two matches, so three lines; with line
            /// height 2.5 and padding 1 the row is 2.5*3 + 2 = 9.5 high.
            /// </summary>
            private double GetHeightOfRow(IList<object> cells)
            {
                // this is kind of clunky, but this is for the # feature, which isn't even recommended.
                var maxCount = cells.Max(c => Regex.Matches(c?.ToString() ?? "", "#/").Count);

                return this.LineHeight * (maxCount + 1) + (2 * this.Padding);
            }

            // Sketching helpers
            private IRectangle SketchRectangle(INoteLike owner, IXYPosition position, double width, double height, RectangleShapeAnchor anchor = RectangleShapeAnchor.TopLeft)
            {
                var rect = owner.CreateRectangle();

                rect.Position = position;
                rect.Width = width;
                rect.Height = height;
                rect.OriginCode = anchor;

                return rect;
            }
            
            /// <summary>
            /// Writes this table into an HW note.
            /// </summary>
            /// <param name="note">The note.</param>
            /// <param name="topLeft">The position of the top-left of the table.</param>
            public void DrawTable(INoteLike note, IXYPosition topLeft)
            {
                // An empty grid draws nothing.
                if (this.Entries.Count == 0)
                    return;
                // 1. We first find out where the walls of columns are.
                var horizontalPositions = new double[this.Columns.Count + 1];
                // Walls come from adding up each column's MinimumWidth, which is used as the exact
                // width: left 0 and widths 20 and 50 give walls 0, 20 and 70.
                horizontalPositions[0] = topLeft.X;

                for (int i = 0; i < this.Columns.Count; ++i)
                    horizontalPositions[i + 1] = horizontalPositions[i] + this.Columns[i].MinimumWidth;

                // 2. We now find out where the vertical sides of rows are.
                var verticalPositions = new double[this.RowCount + 1];
                // Y decreases downwards, so each row's bottom edge lies below its top.
                verticalPositions[0] = topLeft.Y;

                for (int i = 0; i < this.RowCount; ++i)
                    verticalPositions[i + 1] = verticalPositions[i] - this.GetHeightOfRow(this.Entries[i]);

                // 3. Find out the columns that are shortenable and length fit them based on minimum width
                int[] actualShortenableCols = this.ShortenableColumns.Select(c => c >= 0 ? c : this.ColumnCount + c).ToArray();

                // 4. Use rectangles (make them whitebg) and put text (aveva)
                for (int i = 0; i < this.Entries.Count; ++i)
                {
                    var row = this.Entries[i];
                    if (row == null)
                        continue;

                    // The baseline sits halfway down the row, shifted a further 0.2 down: top 100
                    // and height 9.5 give 95.05.
                    var rowHeight = verticalPositions[i] - verticalPositions[i + 1];
                    var baseline = verticalPositions[i] - 0.5 * rowHeight - 0.2;

                    // Cells beyond the column count are ignored, and short rows leave the
                    // remaining columns without rectangles.
                    for (int j = 0; j < this.Columns.Count && j < row.Count; ++j)
                    {
                        var rowWidth = horizontalPositions[j + 1] - horizontalPositions[j];
                        // A bordered rectangle is drawn for each cell, even when its value is
                        // null.
                        var rect = this.SketchRectangle(note, horizontalPositions[j].Create(verticalPositions[i]), rowWidth, rowHeight, RectangleShapeAnchor.TopLeft);

                        if (row[j] != null)
                        {
                            var text = this.EntryAsFormatString(row[j], i);
                            var colInfo = this.Columns[j];

                            var txt = note.CreateTextPrimitive();
                            switch (colInfo.Justification)
                            {
                                case TextJustification.Center:
                                    // The text is centred between the padded walls: walls 20 and
                                    // 70 with paddings of 1 give x = (21 + 69) / 2 = 45.
                                    txt.Position = ((horizontalPositions[j] + colInfo.LeftPadding + horizontalPositions[j + 1] - colInfo.RightPadding) / 2).Create(baseline);
                                    break;
                                case TextJustification.Right:
                                    txt.Position = (horizontalPositions[j + 1] - colInfo.RightPadding).Create(baseline);
                                    break;
                                case TextJustification.Left:
                                default:
                                    txt.Position = (horizontalPositions[j] + colInfo.LeftPadding).Create(baseline);
                                    break;
                            }
                            txt.Justification = colInfo.Justification;
                            txt.Alignment = MultilineVerticalAlignment.BodyTop;
                            txt.Text = text;

                            // Handle shortenable entries
                            if (actualShortenableCols.Contains(j))
                            {
                                var str = text.String;

                                // While the text still has a space and measures wider than the
                                // column, the last word is dropped and "..." appended: "Pump feed
                                // line" becomes "Pump feed..." and then "Pump...". The loop also
                                // stops as soon as measuring fails.
                                while (str.Contains(' ') && TryGetLengthOf(txt, out double length) && length > this.Columns[j].MinimumWidth)
                                {
                                    str = str.Substring(0, str.LastIndexOf(' ')).Trim() + "...";
                                    txt.Text = (AvevaFormatString)str;
                                }
                            }
                        }
                    }
                }
            }

            /// <summary>
            /// Gets an entry at the specified index.
            /// </summary>
            /// <param name="row"></param>
            /// <param name="column"></param>
            /// <returns></returns>
            public object this[int row, int column]
            {
                // Out-of-range indices and padded null rows read as null rather than throwing.
                get
                {
                    if (row < 0 || row >= this.Entries.Count)
                        return null;
                    var rowObj = this.Entries[row];
                    if (rowObj == null)
                        return null;
                    if (column < 0 || column >= rowObj.Count)
                        return null;

                    return rowObj[column];
                }
                // Writing beyond the current size pads with null rows and null cells. Setting
                // [2,1] on an empty grid adds null rows 0 and 1, then row 2 as [null, value].
                set
                {
                    if (row < 0)
                        throw new IndexOutOfRangeException("row must be non-negative");
                    if (column < 0)
                        throw new IndexOutOfRangeException("column must be non-negative");

                    while (row >= this.Entries.Count)
                        this.Entries.Add(null);

                    var rowObj = this.Entries[row];
                    if (rowObj == null)
                    {
                        rowObj = new List<object>();
                        this.Entries[row] = rowObj;
                    }
                    while (column >= rowObj.Count)
                        rowObj.Add(null);

                    rowObj[column] = value;
                }
            }
        }

        /// <summary>
        /// Represents the settings of a column.
        /// </summary>
        protected class ColumnSetting
        {
            /// <summary>
            /// Left padding.
            /// </summary>
            public double LeftPadding { get; set; } = 1;
            /// <summary>
            /// Right padding.
            /// </summary>
            public double RightPadding { get; set; } = 1;
            /// <summary>
            /// Left is used when the alignment cannot be determined, and DrawTable's switch treats
            /// unknown values the same way.
            /// </summary>
            public TextJustification Justification { get; set; } = TextJustification.Left;
            /// <summary>
            /// This value becomes the column's drawn width and the width shortened text must fit
            /// into.
            /// </summary>
            public double MinimumWidth { get; set; } = 5.5;
        }
    }
}
