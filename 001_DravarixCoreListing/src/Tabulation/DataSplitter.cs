/*
 * Provides the grouping strategies a Table uses to turn the selected records into subtables, one
 * subtable per returned group. Each strategy filters the records, groups them and orders the
 * groups by key. None of them reads the report config.
 */
using System.Collections.Generic;
using System;
using System.Linq;
using Dravarix.Base.Catalog.Elements;
using Dravarix.Base.Catalog.Listing;
using Dravarix.Base.Catalog.Profiles;

namespace Dravarix.Core.Listing.Tabulation
{
    public static class DataSplitter
    {
        /// <summary>
        /// Puts everything under the key "all". Empty input gives no group at all, so no subtable
        /// is made.
        /// </summary>
        private static IEnumerable<IGrouping<string, IData>> ToAllGrouping(this IEnumerable<IData> datas) => datas.GroupBy(_ => "all", d => d);

        public static Func<ICollection<IData>, IReportConfig, IEnumerable<IGrouping<string, IData>>> NoGroup { get; } = (datas, config) => ToAllGrouping(datas);

        /// <summary>
        /// Gives one group per support name, ordered with the default string comparer.
        /// </summary>
        public static Func<ICollection<IData>, IReportConfig, IEnumerable<IGrouping<string, IData>>> BySupport { get; } = (datas, config) =>
            datas.GroupBy(d => d.SupportName, d => d)
                .OrderBy(g => g.Key);

        /// <summary>
        /// Keeps only pipework records and groups them by attachment name.
        /// </summary>
        public static Func<ICollection<IData>, IReportConfig, IEnumerable<IGrouping<string, IData>>> ByAndOnlyAttachment { get; } = (datas, config) =>
            datas.Where(d => d.Source == Source.Pipework)
                .GroupBy(d => d.Atta.Name, d => d)
                .OrderBy(g => g.Key);

        /// <summary>
        /// The pattern rejects both null and zero lengths.
        /// </summary>
        public static Func<ICollection<IData>, IReportConfig, IEnumerable<IGrouping<string, IData>>> OnlyCutables { get; } = (datas, config) =>
            ToAllGrouping(
                datas.Where(d => d.Length is > 0));

        /// <summary>
        /// A section with no profile data is dropped, because a null IsConsole does not equal
        /// false.
        /// </summary>
        public static Func<ICollection<IData>, IReportConfig, IEnumerable<IGrouping<string, IData>>> OnlyProfiles { get; } = (datas, config) =>
            ToAllGrouping(
                datas.Where(d => d.Element is IAddinSectionElement section && ProfileProvider.GetAddinProfileDataOrNull(section)?.IsConsole == false));

        /// <summary>
        /// Keeps only records that implement IDrawingData and groups them by drawing name.
        /// </summary>
        public static Func<ICollection<IData>, IReportConfig, IEnumerable<IGrouping<string, IData>>> ByDrawing { get; } = (datas, config) =>
            datas.OfType<IDrawingData>()
                .GroupBy(d => d.Drawing.Name, d => d)
                .OrderBy(g => g.Key);
    }
}
