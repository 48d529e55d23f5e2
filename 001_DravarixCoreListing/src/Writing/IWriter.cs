/*
 * Declares a disposable writer that gets a listing through paired enter and leave calls for sheets
 * and subtables, a step that preprocesses prepared tabular data, and visits for the header, for a
 * list of rows and for a single row.
 */
using Dravarix.Core.Listing.Tabulation;
using System;
using System.Collections.Generic;

namespace Dravarix.Core.Listing.Writing
{
    public interface IWriter : IDisposable
    {
        void EnterSheet(
            string shortName,
            string longName);

        void PreprocessData(
            PreparedTabular tabular);

        void VisitHeader(
            IList<Cell> cells);

        void EnterSubtable(
            ISubtable subtable);

        void VisitRows(
            IList<Cell[]> rows);

        void VisitRow(
            IList<Cell> cells);

        void LeaveSubtable(
            ISubtable subtable);

        void LeaveSheet();
    }
}
