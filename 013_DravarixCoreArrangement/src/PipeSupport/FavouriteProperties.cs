using Dravarix.Core.Arrangement.Configuration;
using Dravarix.Core.Arrangement.Identification;
using Dravarix.Base.Catalog.Configuration;
using Dravarix.Base.Catalog.Identification;

namespace Dravarix.Core.Arrangement.PipeSupport
{
    public static class FavouriteProperties
    {
        /// <summary>
        /// A property to identify the pipe brick row (family).
        /// </summary>
        public static IObjectProperty<RowFamily> PipeworkFamilyRow =
            new ObjectProperty<RowFamily>("Pipework family chain");
    }
}
