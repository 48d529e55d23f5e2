/*
 * Unlike ConstantElementCollector, it re-runs the collection's query on every GetElements or
 * GetElementNames call, so results match the database at the time of the call.
 */
using System.Collections.Generic;
using System.Linq;
using Dravarix.Core.Elements;

namespace Dravarix.Core.Filters
{
    public class UpdatingElementCollector<T> : AbstractElementCollector<T> where T : IElement
    {
        public UpdatingElementCollector(ElementCollection<T> collection = null)
            : base(collection)
        { }

        protected override void InitElements()
        {
            Elements = Collection.ToArray();
        }

        public override IEnumerable<string> GetElementNames()
        {
            InitElements();
            return Elements.Select(e => e.Name);
        }
    }
}
