/*
 * Fluent steps that reorder or extend a subtable's rows and return the same subtable, so they can
 * be chained after construction. The ordering steps rebuild Rows from its FinalizedData entries
 * only, so they have to run before the steps that insert header, subheader, empty or sum rows.
 */
using System.Linq;

using Dravarix.Base.Catalog.Elements;
using Dravarix.Core.Elements.Helper;
using Dravarix.Core.Listing.Description;

namespace Dravarix.Core.Listing.Tabulation;

public static class SubtableDataManipulators
{
	public static ISubtable OrderBySourceAndDescription(this ISubtable subtable, IReportConfig reportConfig)
	{
		// OfType drops rows that are not FinalizedData. The sort is stable, so rows with equal
		// source and description keep their order.
		subtable.Rows = [.. subtable.Rows
			.OfType<FinalizedData>()
			.OrderBy(r => r.Pivot.Source)
			.ThenBy(r => r.Pivot.Description)];
		return subtable;
	}

	public static ISubtable OrderBySectionsSteelworkPipework(this ISubtable subtable, IReportConfig reportConfig)
	{
		// Sorting descending by length puts rows with a null length after those with a length.
		subtable.Rows = [.. subtable.Rows
			.OfType<FinalizedData>()
			.OrderByDescending(r => r.Pivot.Source)
			.ThenByDescending(r => r.Pivot.Length)
			.ThenBy(r => r.Pivot.Description)];
		return subtable;
	}

	public static ISubtable OrderBySupportName(this ISubtable subtable, IReportConfig reportConfig)
	{
		subtable.Rows = [.. subtable.Rows
			.OfType<FinalizedData>()
			.OrderBy(r => r.Pivot.SupportName)];
		return subtable;
	}

	public static ISubtable OrderByPipeName(this ISubtable subtable, IReportConfig reportConfig)
	{
		subtable.Rows = [.. subtable.Rows
			.OfType<FinalizedData>()
			.OrderBy(r => r.Pivot.Atta.RoutingMaster.Name)
			.ThenBy(r => r.Pivot.Atta.RoutingDeputy.Name)
			.ThenBy(r => r.Pivot.Atta.Name)];
		return subtable;
	}

	public static ISubtable OrderByDrawingName(this ISubtable subtable, IReportConfig reportConfig)
	{
		subtable.Rows = [.. subtable.Rows
			.OfType<FinalizedData>()
			.OrderBy(r => (r.Pivot as IDrawingData)?.Drawing.Name ?? "")];
		return subtable;
	}

	public static ISubtable OrderByPosZ(this ISubtable subtable, IReportConfig reportConfig)
	{
		subtable.Rows = [.. subtable.Rows
			.OfType<FinalizedData>()
			.OrderBy(r => (r.Pivot.Element as ICatalogueDefinedElement)?.Position.Z ?? double.MaxValue)];
		return subtable;
	}

	public static ISubtable AddHeaderEnumSupportRow(this ISubtable subtable, IReportConfig reportConfig, Source source)
	{
		// The header row takes the support name of the first data row, or null when there is none,
		// and goes to index 0.
		subtable.Rows.Insert(0, new OnlyEnumerationSupportRow(source, subtable.Rows.OfType<FinalizedData>().FirstOrDefault()?.Pivot.SupportName));
		return subtable;
	}

	public static ISubtable InsertSubheaderRow(this ISubtable subtable, IReportConfig reportConfig, string header)
	{
		subtable.Rows.Insert(0, new SubheaderRow(header));
		return subtable;
	}

	public static ISubtable AddEmptyRow(this ISubtable subtable, IReportConfig reportConfig)
	{
		subtable.Rows.Add(new EmptyRow());
		return subtable;
	}

	public static ISubtable AddSourceSumRows(this ISubtable subtable, IReportConfig reportConfig)
	{
		if (subtable.Rows.Count == 0)
			return subtable;

		// Every row must be FinalizedData here, because the casts would fail on header, empty or
		// sum rows.
		Source currentSource = ((FinalizedData)subtable.Rows.First()).Pivot.Source;

		// i tracks the growing row count and j the index. On each change of source, a sum row and
		// an empty row are inserted before the first row of the new source, so both i and j
		// advance by two. For example, sources A, A, B become A, A, sum, empty, B, sum.
		for (int i = subtable.Rows.Count, j = 0; j < i; ++j)
		{
			Source newSource = ((FinalizedData)subtable.Rows[j]).Pivot.Source;
			if (newSource != currentSource)
			{
				subtable.Rows.Insert(j, new SumData(SumType.BySource));
				subtable.Rows.Insert(j + 1, new EmptyRow());

				currentSource = newSource;
				i += 2;
				j += 2;
			}
		}

		// This final sum row closes the last source group.
		subtable.Rows.Add(new SumData(SumType.BySource));

		return subtable;
	}

	public static ISubtable AddTotalSumRow(this ISubtable subtable, IReportConfig reportConfig)
	{
		// Empty subtables get no total row.
		if (subtable.Rows.Count == 0)
			return subtable;

		subtable.Rows.Add(new SumData(SumType.Total));

		return subtable;
	}
}
