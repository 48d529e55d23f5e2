/*
 * Opens an Excel workbook through COM interop, selects one worksheet by name and returns its cells
 * from a given row down as string arrays. The constructor starts Excel with alerts disabled. If
 * opening fails, it releases the COM objects obtained so far and quits Excel before throwing.
 * Dispose quits Excel, releases the sheet, workbook and application, and forces garbage
 * collection.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.InteropServices;

using Microsoft.Office.Interop.Excel;
using Range = Microsoft.Office.Interop.Excel.Range;

namespace Dravarix.Core.Listing.Reading
{
	public class ExcelReader : IDisposable
	{
		private Application App;
		private Workbook Workbook;
		private Worksheet Sheet;

		public ExcelReader(string fileName, string worksheetName)
		{
			try
			{
				App = new Application
				{
					DisplayAlerts = false
				};
			}
			catch (System.Runtime.InteropServices.COMException e)
			{
				ReleaseComObject(App);
				throw new ApplicationException("Unable to find a valid Microsoft Excel installation.", e);
			}
			catch (InvalidCastException ex)
			{
				ReleaseComObject(App);
				throw new ApplicationException("The Excel installation seems to be corrupt. Check the registry at HKCR\\TypeLib\\{00020813-0000-0000-C000-000000000046} or HKCR\\TypeLib\\{2DF8D04C-5BFA-101B-BDE5-00AA0044DE52} for leftover keys from a previous Excel installation.", ex);
			}

			Workbooks wbs = null;
			Sheets wss = null;
			try
			{
				wbs = App.Workbooks;
				Workbook = wbs.Open(fileName);

				wss = Workbook.Worksheets;
				// A missing sheet becomes an ApplicationException. That is not a COMException, so
				// it reaches the general catch below and is rethrown after cleanup.
				try { Sheet = (Worksheet)wss[worksheetName]; }
				catch (Exception ex)
				{
					throw new ApplicationException($"Expected a worksheet named “{worksheetName}”, but none was found. For a proper template, please export the current settings", ex);
				}
			}
			catch (System.Runtime.InteropServices.COMException e)
			{
				// COM failures while opening the workbook are rethrown as IOException with the
				// same message, after the objects are released from sheet to workbooks and Excel
				// has quit.
				ReleaseComObject(Sheet);
				ReleaseComObject(wss);
				ReleaseComObject(Workbook);
				ReleaseComObject(wbs);
				App.Quit();
				ReleaseComObject(App);
				throw new System.IO.IOException(e.Message, e);
			}
			catch
			{
				ReleaseComObject(Sheet);
				ReleaseComObject(wss);
				ReleaseComObject(Workbook);
				ReleaseComObject(wbs);
				App.Quit();
				ReleaseComObject(App);
				throw;
			}
		}

		private static void ReleaseComObject(object obj)
		{
			if (obj != null)
				System.Runtime.InteropServices.Marshal.ReleaseComObject(obj);
		}


		public IEnumerable<string[]> GetRowsBelowHeader(int firstContentRow)
		{
			List<string[]> rowsArrays = [];
			Range first = Sheet.Cells[firstContentRow, 1] as Range;
			// The range runs from column 1 of firstContentRow to the last used cell Excel reports,
			// so every column up to the last used one is included.
			Range last = Sheet.Cells.SpecialCells(XlCellType.xlCellTypeLastCell, Type.Missing);
			Range range = Sheet.Range[first, last];

			// Value2 of a multi-cell range is a 1-based two-dimensional array, so the loops start
			// at 1 and shift by one when filling each row. Empty cells become null entries.
			object[,] stuffArray = range.Value2 as object[,];

			int rowCount = stuffArray.GetLength(0);
			int colCount = stuffArray.GetLength(1);

			for (int i = 1; i <= rowCount; i++)
			{
				string[] result = new string[colCount];
				for (int k = 1; k <= colCount; k++)
				{
					// stuff in array
					result[k - 1] = stuffArray[i, k]?.ToString();
				}
				rowsArrays.Add(result);
			}

			return rowsArrays;
		}


		public void Dispose()
		{
			App.Quit();
			Marshal.ReleaseComObject(Sheet);
			Marshal.ReleaseComObject(Workbook);
			Marshal.ReleaseComObject(App);

			Sheet = null;
			Workbook = null;
			App = null;

			// Collecting twice around WaitForPendingFinalizers gives the remaining runtime
			// wrappers of COM objects a chance to be released.
			GC.GetTotalMemory(false);
			GC.Collect();
			GC.WaitForPendingFinalizers();
			GC.Collect();
			GC.GetTotalMemory(true);
		}
	}
}
