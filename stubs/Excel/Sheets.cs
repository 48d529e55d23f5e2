// Stand-in for Excel's interop Sheets, Worksheet, Font and Shapes, over a ClosedXML workbook.
using ClosedXML.Excel;

namespace Microsoft.Office.Interop.Excel
{
    public class Sheets
    {
        private readonly Workbook workbook;

        internal Sheets(Workbook workbook)
        {
            this.workbook = workbook;
        }

        /// <summary>A sheet by its 1-based position or its name.</summary>
        public object this[object index] =>
            new Worksheet(index is string name ? workbook.Book.Worksheet(name) : workbook.Book.Worksheet((int)index));

        /// <summary>
        /// Without After, the new sheet goes first here, while Excel inserts it before the active
        /// sheet.
        /// </summary>
        public object Add(object After = null)
        {
            var position = After is Worksheet after ? after.Sheet.Position + 1 : 1;
            return new Worksheet(workbook.Book.Worksheets.Add("Sheet" + (workbook.Book.Worksheets.Count + 1), position));
        }
    }

    public class Worksheet
    {
        internal Worksheet(IXLWorksheet sheet)
        {
            Sheet = sheet;
        }

        internal IXLWorksheet Sheet { get; }

        public string Name
        {
            get => Sheet.Name;
            set => Sheet.Name = value;
        }

        public Range Cells => new Range(Sheet, 1, 1, XLHelper.MaxRowNumber, XLHelper.MaxColumnNumber);

        public Range Columns => new Range(Sheet, 1, 1, XLHelper.MaxRowNumber, XLHelper.MaxColumnNumber, true);

        public WorksheetRanges Range => new WorksheetRanges(Sheet);

        public Shapes Shapes => new Shapes(Sheet);

        public void Activate() => Sheet.SetTabActive();
    }

    /// <summary>Worksheet.Range[cell1, cell2]: the range between two cell names ("A1") or two ranges.</summary>
    public class WorksheetRanges
    {
        private readonly IXLWorksheet sheet;

        internal WorksheetRanges(IXLWorksheet sheet)
        {
            this.sheet = sheet;
        }

        public Range this[object cell1, object cell2]
        {
            get
            {
                var first = cell1 as Range ?? Excel.Range.Of(sheet, (string)cell1);
                var last = cell2 as Range ?? Excel.Range.Of(sheet, (string)cell2);
                return new Range(sheet, first.FirstRow, first.FirstColumn, last.LastRow, last.LastColumn);
            }
        }
    }

    public class Font
    {
        private readonly IXLStyle style;

        internal Font(IXLStyle style)
        {
            this.style = style;
        }

        /// <summary>
        /// Only xlColorIndexAutomatic does anything here, giving a black font; Excel would apply
        /// any other palette index too.
        /// </summary>
        public object ColorIndex
        {
            set
            {
                if (value is XlColorIndex.xlColorIndexAutomatic)
                    style.Font.FontColor = XLColor.Black;
            }
        }
    }

    public class Shapes
    {
        private readonly IXLWorksheet sheet;

        internal Shapes(IXLWorksheet sheet)
        {
            this.sheet = sheet;
        }

        /// <summary>
        /// LinkToFile and SaveWithDocument are ignored here; the picture is always embedded.
        /// </summary>
        public object AddPicture(object Filename, object LinkToFile, object SaveWithDocument, object Left, object Top, object Width, object Height) =>
            sheet.AddPicture((string)Filename)
                .MoveTo((int)(float)Left, (int)(float)Top)
                .WithSize((int)(float)Width, (int)(float)Height);
    }
}
