/*
 * Builds one subtable from a keyed group of data. Each factory picks a totalization from
 * DataTotalizer or none at all, materializes the rows into a list and wraps them in a Subtable
 * named by the group key. It then applies one ordering from SubtableDataManipulators.
 */
using System.Linq;

using Dravarix.Base.Addin.Elements;
using Dravarix.Core.Listing.Description;

namespace Dravarix.Core.Listing.Tabulation;

public static class SubtableCreator
{
	/// <summary>
	/// Rows merge when source and item number match and the lengths differ by less than 1, then
	/// they are sorted by source and description.
	/// </summary>
	public static ISubtable GetTotalized(Table table, IGrouping<string, IData> datas, IReportConfig reportConfig)
		=> new Subtable(table, datas.Key, datas.TotalizeByItemNumberAndSourceAndLength().ToList(), reportConfig)
			.OrderBySourceAndDescription(reportConfig);

	/// <summary>
	/// Same grouping as GetTotalized, but sorted descending by source, then descending by length,
	/// then by description.
	/// </summary>
	public static ISubtable GetTotalizedWithSectionsFirst(Table table, IGrouping<string, IData> datas, IReportConfig reportConfig)
		=> new Subtable(table, datas.Key, datas.TotalizeByItemNumberAndSourceAndLength().ToList(), reportConfig)
			.OrderBySectionsSteelworkPipework(reportConfig);

	public static ISubtable GetTotalizedByItemNumber(Table table, IGrouping<string, IData> datas, IReportConfig reportConfig)
		=> new Subtable(table, datas.Key, datas.TotalizeByItemNumber().ToList(), reportConfig)
			.OrderBySourceAndDescription(reportConfig);

	public static ISubtable GetTotalizedBySupportName(Table table, IGrouping<string, IData> datas, IReportConfig reportConfig)
		=> new Subtable(table, datas.Key, datas.TotalizeBySupportName().ToList(), reportConfig)
			.OrderBySupportName(reportConfig);

	/// <summary>
	/// Each datum becomes its own row, with no merging.
	/// </summary>
	public static ISubtable GetUntotalized(Table table, IGrouping<string, IData> datas, IReportConfig reportConfig)
		=> new Subtable(table, datas.Key, datas.Select(d => new FinalizedData(d)).Cast<IRow>().ToList(), reportConfig)
			.OrderBySourceAndDescription(reportConfig);

	/// <summary>
	/// Pipes group by the routing master of their Atta, and Attas group by the Atta itself. Both
	/// drop data without an Atta and share the pipe-name ordering.
	/// </summary>
	public static ISubtable GetPipes(Table table, IGrouping<string, IData> datas, IReportConfig reportConfig)
		=> new Subtable(table, datas.Key, datas.TotalizeByPipe().ToList(), reportConfig)
			.OrderByPipeName(reportConfig);

	public static ISubtable GetAttas(Table table, IGrouping<string, IData> datas, IReportConfig reportConfig)
		=> new Subtable(table, datas.Key, datas.TotalizeByAtta().ToList(), reportConfig)
			.OrderByPipeName(reportConfig);

	public static ISubtable GetDrawings(Table table, IGrouping<string, IData> datas, IReportConfig reportConfig)
		=> new Subtable(table, datas.Key, datas.TotalizeByDrawing().ToList(), reportConfig)
			.OrderByDrawingName(reportConfig);

	/// <summary>
	/// Rows merge per element, only addin design elements are kept, and the rows are ordered by
	/// support name.
	/// </summary>
	public static ISubtable GetElements(Table table, IGrouping<string, IData> datas, IReportConfig reportConfig)
		=> new Subtable(table, datas.Key, datas.TotalizeByElement().ToList(), reportConfig)
			.OrderBySupportName(reportConfig);
}
