/*
 * Rebuilds an inlay category from an attachment's non-null additional items and its BADI design
 * parameter, resolving each item name first through catalog-id base data and then through
 * migration data; IsInlayCatSpec applies the same lookup to a catalog specification.
 */
using Dravarix.Base.Catalog.Elements;
using Dravarix.Base.Catalog.Infrastructure;
using Dravarix.Base.Catalog.Pipework.Inlay;
using Dravarix.Core.Elements.Helper;
using System.Linq;

namespace Dravarix.Core.Arrangement.PipeSupport
{
    public static class AvevaInlay
    {
        public static InlayCategory Reconstruct(IPipeAttaLike atta)
        {
            var badi = atta.DesignParameter.GetOrZero("BADI");
            return InlayProvider.Reconstruct(atta.AdditionalItems.Where(c => c != null)
                .Select(c => BaseData.ViaCatalogId.GetOrNull(c.Name) ??
                MigrationData.GetOrNull(c.Name)).ToArray(), badi);
        }

        public static bool IsInlayCatSpec(ICatSpec catSpec)
        {
            return InlayProvider.IsInlayData(BaseData.ViaCatalogId.GetOrNull(catSpec.Name) ?? MigrationData.GetOrNull(catSpec.Name));
        }
    }
}
