// Stand-in for Excel's interop Application, Workbooks and Workbook: Excel is an outside program, so the
// workbooks are real .xlsx files written and read through ClosedXML.
using System.Globalization;
using ClosedXML.Excel;

namespace Microsoft.Office.Interop.Excel
{
    public class Application
    {
        public Application()
        {
            Workbooks = new Workbooks();
        }

        /// <summary>
        /// DisplayAlerts and ScreenUpdating are only stored here, while in Excel they suppress
        /// prompts and screen redraws.
        /// </summary>
        public bool DisplayAlerts { get; set; }

        public bool ScreenUpdating { get; set; }

        /// <summary>
        /// Taken from the current culture and read-only here, whereas Excel's DecimalSeparator can
        /// also be set.
        /// </summary>
        public string DecimalSeparator => CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator;

        public Workbooks Workbooks { get; }

        public void Quit()
        {
            foreach (var workbook in Workbooks.Opened)
                workbook.Close();
            Workbooks.Opened.Clear();
        }
    }

    public class Workbooks
    {
        internal System.Collections.Generic.List<Workbook> Opened { get; } = new System.Collections.Generic.List<Workbook>();

        public Workbook Add()
        {
            var book = new XLWorkbook();
            book.Worksheets.Add("Sheet1");
            return Track(new Workbook(book, null));
        }

        public Workbook Open(object Filename) => Track(new Workbook(new XLWorkbook((string)Filename), (string)Filename));

        private Workbook Track(Workbook workbook)
        {
            Opened.Add(workbook);
            return workbook;
        }
    }

    public class Workbook
    {
        internal Workbook(XLWorkbook book, string fileName)
        {
            Book = book;
            FileName = fileName;
            Worksheets = new Sheets(this);
        }

        internal XLWorkbook Book { get; private set; }

        private string FileName { get; set; }

        public Sheets Worksheets { get; }

        public void SaveAs(object Filename, object AccessMode = null)
        {
            FileName = (string)Filename;
            Book.SaveAs(FileName);
        }

        public void Save() => Book.SaveAs(FileName);

        public void Close()
        {
            Book?.Dispose();
            Book = null;
        }
    }
}
