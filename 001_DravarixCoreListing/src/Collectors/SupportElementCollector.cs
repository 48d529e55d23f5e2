using System.Collections.Generic;
using System.Linq;
using Dravarix.Base.Addin.Elements;
using Dravarix.Base.Catalog;
using Dravarix.Base.Catalog.Elements;
using Dravarix.Base.Catalog.Listing.Description;
using Dravarix.Core.Arrangement.PipeSupport;
using Dravarix.Core.Elements;
using Dravarix.Core.Elements.Design;
using Dravarix.Core.Elements.Helper;
using Dravarix.Core.Listing.Tabulation;

namespace Dravarix.Core.Listing.Collectors
{
    /// <summary>
    /// Collects pipe-support rows for a report. Starting from the selected elements, it pulls in
    /// supports and related attas. When Config.LinkSteelAndPipework is set, it also pulls in the
    /// steel sections and pipework they join. Each relevant element becomes rows through
    /// Data.ForElement, marked as pipework or steelwork and given its attachment and support name.
    /// Pipe attas add one extra row per qualifying additional item. Every row passes the parts-list
    /// filter, but only Detail rows are returned.
    /// </summary>
    public class SupportElementCollector : AbstractElementCollector<IData>
    {
        public SupportElementCollector(IReportConfig config)
        {
            Config = config;
        }


        protected IReportConfig Config { get; set; }


        protected virtual string GetSupportNameFromAtta(IAddinAttaElement atta)
        {
            // Falls back from the support's name to the atta's own name, then to "?".
            return atta?.Support?.Name ?? atta?.Name ?? "?";
        }


        protected override bool IsPartslistElement(IAddinElement element)
        {
            return true;
        }


        protected override IEnumerable<IAddinElement> GetRelatedElements(
            IAddinElement element)
        {
            if (!element.IsUsable())
                yield break;

            foreach (var rel in base.GetRelatedElements(element))
                yield return rel;

            // relSupport is kept for the end of the walk, where its assigned attas are yielded.
            if (CatalogConfiguration.TryGetSupport(element, out var relSupport, true))
                yield return relSupport;

            if (element is IAttaLike atta)
            foreach (var relAtta in AttaCollector.GetRelatedAttas(atta))
                yield return relAtta;

            // Without the link option the walk ends here, so steel and pipework are reached only
            // through the relations above.
            if (!Config.LinkSteelAndPipework)
                yield break;

            if (element is IAttaLike pipeWorkAtta)
            {
                yield return pipeWorkAtta.OwningOrNull;
                yield return pipeWorkAtta.Support;
            }

            if (element is ISectionLike section && 
                CatalogConfiguration.IsBasedOnAddinCatalog(section))
            {
                foreach (var otherAtta in section.ConnectedAttas)
                    yield return otherAtta;
            }

            if (relSupport == null)
                yield break;

            foreach (var otherAtta in relSupport.AssignedAttas)
                yield return otherAtta;
        }


        protected override IEnumerable<IData> GetData(IAddinElement element)
        {
            var framework = (element as IElement)?.GetOwnerWithType<IFrameworkLike>(true);
            // Anything inside a framework counts as steelwork, everything else as pipework, and
            // this choice also decides how the support name is found.
            var source = framework == null ? Source.Pipework : Source.Steelwork;
            var atta = GetRelatedAttachmentOrNull(element);
            var support = GetRelatedSupportName(element, atta, source);

            // Null additional items are skipped. Each remaining qualifying item gets a description
            // in the configured language.
            var inlayDatas = element is IPipeAttaLike mainAtta
                ? mainAtta
                    .AdditionalItems.Where(
                        c => c != null &&
                            AvevaInlay.IsInlayCatSpec(c)
                    ).Select(i => new InlayData(i, mainAtta, support,
                        CatalogConfiguration.DescriptionProvider.GetDescription(i,
                            new DescriptionConfig(Config.Language, ItemNumberMode.Original))))
                : Enumerable.Empty<IData>();

            return Tabulation.Data.ForElement(element, source, atta, support, Config)
                .Concat(inlayDatas).Where(d => d.Type == DataType.Detail);
        }


        protected virtual IAddinAttaElement GetRelatedAttachmentOrNull(
            IAddinElement element)
        {
            // For an atta the result is its master atta rather than the atta itself. Other
            // elements use the head reference of their enclosing hanger.
            if (element is IAddinAttaElement atta)
                return atta.MasterAtta;
            
            var owner = (element as IElement)?.GetOwnerWithType<IHanger>(true);
            if (owner?.HeadReference is IAttaLike relAtta)
                return relAtta;

            return null;
        }


        protected virtual string GetRelatedSupportName(
            IAddinElement element, IAddinAttaElement atta, Source source)
        {
            switch (source)
            {
                case Source.Pipework:
                    // Pipework takes the support through the attachment and shows "?" when either
                    // is missing.
                    return atta?.Support?.Name ?? "?";

                case Source.Steelwork:
                    // Steelwork looks the support up from the element itself.
                    return CatalogConfiguration.GetSupportOrNull(element, false)?.Name ?? "?";

                default:
                    throw new System.ArgumentOutOfRangeException(nameof(source), source, null);
            }
        }
    }
}
