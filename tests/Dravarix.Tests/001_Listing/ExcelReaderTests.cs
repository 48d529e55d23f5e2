/*
 * Writes a workbook through Excel automation, a header and two data rows on a sheet named "Item
 * numbers", then checks that ExcelReader returns just the data rows as string arrays.
 */
using System.IO;
using System.Linq;
using Dravarix.Core.Listing.Reading;
using Microsoft.Office.Interop.Excel;
using Xunit;

namespace Dravarix.Tests.Listing
{
    public class ExcelReaderTests
    {
        [Fact]
        public void ReadsTheRowsBelowTheHeaderOfTheNamedSheet()
        {
            // The process id keeps concurrent runs apart.
            var file = Path.Combine(Path.GetTempPath(), "dravarix-listing-reader-" + System.Diagnostics.Process.GetCurrentProcess().Id + ".xlsx");
            var book = new Application().Workbooks.Add();
            var sheet = (Worksheet)book.Worksheets[1];
            sheet.Name = "Item numbers";
            sheet.Range["A1", "B1"].Value = new object[] { "Item number", "Customer item number" };
            // B3 is left empty and comes back as null, not an empty string.
            sheet.Range["A2", "B3"].Value = new object[,] { { "SH-100", "C-1" }, { "SH-200", null } };
            book.SaveAs(file);
            book.Close();

            var rows = new ExcelReader(file, "Item numbers").GetRowsBelowHeader(2).ToList();

            Assert.Equal(new[] { new[] { "SH-100", "C-1" }, new[] { "SH-200", null } }, rows);
        }
    }
}
