/*
 * Merges several records into one listed row. The pivot is the record with the longest
 * description, and it supplies the row's source for enumeration.
 */
using System.Collections.Generic;
namespace Dravarix.Core.Listing.Tabulation
{
    public class FinalizedData : IRow
    {
        public FinalizedData(IData data)
        {
            this.Pivot = data;
            this.Add(data);
        }

        public List<IData> Datas { get; } = new List<IData>();

        public IData Pivot { get; private set; }

        public void Add(IData data)
        {
            // A null description counts as length 0. The comparison is strict, so on a tie the
            // earlier pivot stays.
            if ((data.Description?.Length ?? 0) > (this.Pivot.Description?.Length ?? 0))
            {
                this.Pivot = data;
            }

            this.Datas.Add(data);
        }
    }
}
