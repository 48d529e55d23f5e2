/*
 * Groups listing data into rows by a pairwise equivalence test, merging each datum into the first
 * stored group it matches. Totalize holds the grouping logic, and the extension methods only
 * supply the comparison and an optional filter. CompareNullableDouble provides the length
 * tolerance used when grouping by item number, source and length.
 */
using System.Collections.Generic;
using System.Linq;

using Dravarix.Base.Addin.Elements;
using Dravarix.Base.Catalog.Elements;
using Dravarix.Core.Listing.Description;

namespace Dravarix.Core.Listing.Tabulation;

public static class DataTotalizer
{
	public static IEnumerable<IRow> Totalize(IEnumerable<IData> datas, System.Func<IData, IData, bool> comparer, System.Func<IData, bool>? excluder = null)
	{
		Dictionary<IData, FinalizedData> totals = [];
		foreach (IData data in datas)
		{
			if (excluder is null || !excluder(data))
			{
				// Matches are found by a linear scan over the stored keys, so each datum is
				// compared with every group found so far. The first datum of a group stays its
				// key.
				IData? equivalent = totals.Keys.FirstOrDefault(k => comparer(k, data));
				if (!(equivalent is null))
				{
					totals[equivalent].Add(data);
					continue;
				}

				// A datum with no match starts a new group; excluded data never reach any group.
				totals[data] = new FinalizedData(data);
			}
		}

		return totals.Values;
	}

	public static IEnumerable<IRow> TotalizeByDescription(this IEnumerable<IData> datas, IReportConfig reportConfig)
		=> Totalize(datas, (d1, d2) => d1.Description.Equals(d2.Description));


	public static IEnumerable<IRow> TotalizeByItemNumber(this IEnumerable<IData> datas)
		=> Totalize(datas, (d1, d2) => d1.ItemNumber.Equals(d2.ItemNumber));

	public static IEnumerable<IRow> TotalizeBySupportName(this IEnumerable<IData> datas)
		=> Totalize(datas, (d1, d2) => d1.SupportName.Equals(d2.SupportName));

	/// <summary>
	/// Data without an Atta are excluded before any comparison, so the comparers here and in
	/// TotalizeByAtta never see a null Atta.
	/// </summary>
	public static IEnumerable<IRow> TotalizeByPipe(this IEnumerable<IData> datas)
		=> Totalize(datas, (d1, d2) => d1.Atta.RoutingMaster.Equals(d2.Atta.RoutingMaster), d => d.Atta == null);

	public static IEnumerable<IRow> TotalizeByAtta(this IEnumerable<IData> datas)
		=> Totalize(datas, (d1, d2) => d1.Atta.Equals(d2.Atta), d => d.Atta == null);

	/// <summary>
	/// Data that are not drawing data or have no drawing are excluded, and the comparer then
	/// compares the two drawings with Equals.
	/// </summary>
	public static IEnumerable<IRow> TotalizeByDrawing(this IEnumerable<IData> datas)
		=> Totalize(datas, (d1, d2) => d1 is IDrawingData dd1 && dd1.Drawing?.Equals((d2 as IDrawingData)?.Drawing) == true, d => (d as IDrawingData)?.Drawing == null);

	/// <summary>
	/// Only data whose element is an IAddinDesignElement are kept.
	/// </summary>
	public static IEnumerable<IRow> TotalizeByElement(this IEnumerable<IData> datas)
		=> Totalize(datas, (d1, d2) => d1.Element.Equals(d2.Element), d => !(d.Element is IAddinDesignElement));

	public static IEnumerable<IRow> TotalizeByItemNumberAndSourceAndLength(this IEnumerable<IData> datas)
		=> Totalize(datas, (d1, d2) => d1.Source == d2.Source && d1.ItemNumber.Equals(d2.ItemNumber) && CompareNullableDouble(d1.Length, d2.Length));



	/// <summary>
	/// Vergleicht zwei nullable Doubles mit einer Fehlermarge
	/// </summary>
	/// <remarks>
	/// Nullable doubles können nicht als dictionary key verwendet werden. Wenn Floating point issues ein Problem sind,
	/// kann hier eine Fehlermarge, z.B. 1 (i.e. 1 mm) eingetragen werden. Der Default-Wert ist 1.
	/// </remarks>
	public static bool CompareNullableDouble(double? d1, double? d2, double tolerance = 1)
	{
		// For example, 1000.4 and 1000.9 are equal under the default tolerance of 1, but 1000 and
		// 1001 are not, because the difference must be strictly less than the tolerance. Two nulls
		// count as equal, and one null as different.
		if (!d1.HasValue && !d2.HasValue)
			return true;

		else if (!d1.HasValue || !d2.HasValue)
			return false;

		return System.Math.Abs(d1.Value - d2.Value) < tolerance;
	}
}
