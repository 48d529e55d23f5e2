using Dravarix.Base.Catalog.Infrastructure;
using Dravarix.Core.Data;

namespace Dravarix.Core.Arrangement.Data
{
    /// <summary>
    /// Use this to mark old CatSpecs being used in migration of existing steelwork.
    /// Type casting checks should recognize remaining steelworks from older naming conventions.
    /// </summary>
    public class OldSteelworkData : BaseData
    {
        /// <summary>
        /// The caption and the pic name fall back to the CatSpec name when they are null; the
        /// Dravarix id gets the "Legacy" prefix.
        /// </summary>
        public OldSteelworkData(string catSpecName, string caption = null,
            string picName = null) : base("Legacy" + catSpecName, caption ?? catSpecName,
            picName ?? catSpecName, new AvevaDataIdentifier(catSpecName)) { }
    }
}
