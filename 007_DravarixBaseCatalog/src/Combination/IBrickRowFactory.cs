/*
 * Produces brick row stubs and, for a given row, the rows that extend it towards the start side or
 * the end side.
 */
using System.Collections.Generic;

namespace Dravarix.Base.Catalog.Combination
{
    public interface IBrickRowFactory<TBrickRow> where TBrickRow : IBrickRow
    {
        IEnumerable<TBrickRow> GetBrickRowStubs();

        IEnumerable<TBrickRow> GetStartwiseExtendedRows(TBrickRow row);

        IEnumerable<TBrickRow> GetEndwiseExtendedRows(TBrickRow row);
    }
}
