/*
 * Specializes the traversal in AbstractElementCollector.GetDatas to build Data entries for the
 * parts list. An element with a framework-like owner is tagged Steelwork; every other element is
 * tagged Pipework. Each element is paired with its attachment, a support name and the stored
 * report config. Traversal also widens to the owning framework, and cached additional items are
 * appended recursively.
 */
using System;
using System.Collections.Generic;
using Dravarix.Core.Elements;
using Dravarix.Core.Elements.Catalogue;
using Dravarix.Core.Elements.Helper;
using Dravarix.Core.Listing.Cache;
using Dravarix.Core.Listing.Tabulation;

namespace Dravarix.Core.Listing
{
    public class ElementCollector : AbstractElementCollector<IData>
    {
        /// <summary>
        /// Subclasses may replace this; the default maps a missing attachment to "?" and otherwise
        /// uses its FullName.
        /// </summary>
        protected Func<IAttaLike, string> GetSupportNameFromAtta { get; set; }
        protected IReportConfig Config { get; set; }

        public ElementCollector()
        {
            GetSupportNameFromAtta = atta => atta == null ? "?" : atta.FullName;
        }

        /// <summary>
        /// Data built before this is called receives a null config.
        /// </summary>
        public void Configure(IReportConfig config)
        {
            this.Config = config;
        }

        protected override bool IsPartslistElement(IElement element)
        {
            // An element with no cached detail text yields null, which does not equal false, so it
            // is excluded just like one flagged IgnoreInReports.
            return DetailTextCache.GetOrNull(element)?.IgnoreInReports == false;
        }

        protected override IEnumerable<IElement> GetRelatedElements(IElement element)
        {
            if (!element.IsUsable())
                yield break;
            foreach (var related in base.GetRelatedElements(element))
                yield return related;
            // Many members can share the same framework without it being processed twice, because
            // GetDatas skips elements it has already processed.
            var framework = element.GetOwnerWithType<Elements.Design.IFramework>(true);
            if (framework != null)
                yield return framework;
        }

        protected override IData GetData(IElement element)
        {
            var source = element.GetOwnerWithType<IFrameworkLike>(true) != null
                             ? Source.Steelwork
                             : Source.Pipework;
            var atta = GetRelatedAttachmentOrNull(element);
            var supportName = GetRelatedSupportName(element, atta, source);
            return new Data(element, source, atta, supportName, Config);
        }

        protected override IEnumerable<IData> GetAdditionalDatas(IData parentData)
        {
            // Each additional item is looked up by its detail-text name and wrapped as Data that
            // inherits from its parent. That item's own additional items follow it depth-first.
            var additionalItemsWorthyDetailTextElements = DetailTextCache.GetOrNull(parentData.Element)?.AdditionalItems;
            if (additionalItemsWorthyDetailTextElements != null)
                foreach (var cachedAdditionalDetailText in additionalItemsWorthyDetailTextElements)
                {
                    var additionalDetailText =
                        ElementFactory.GetOrNull<IDetailText>(cachedAdditionalDetailText.DetailTextName);
                    var inheritingDetailTextData = new Data(additionalDetailText, parentData, Config);
                    yield return inheritingDetailTextData;
                    foreach (var relatedElementByAdditionalElement in GetAdditionalDatas(inheritingDetailTextData))
                        yield return relatedElementByAdditionalElement;
                }
        }

        protected virtual IAttaLike GetRelatedAttachmentOrNull(IElement element)
        {
            if (element is IAttaLike atta)
                return atta;
            // For an element that is not an attachment, the fallback is the head reference of its
            // nearest hanger owner, if that reference is an attachment.
            var signElement = element.GetOwnerWithType<Elements.Design.IHanger>(true);
            if (signElement != null && signElement.HeadReference is IAttaLike supportAta)
            {
                return supportAta;
            }
            return null;
        }

        protected virtual string GetRelatedSupportName(IElement element, IAttaLike atta, Source source)
        {
            switch (source)
            {
                case Source.Pipework: return GetSupportNameFromAtta(atta);
                case Source.Steelwork: return element.GetOwnerWithType<Elements.Design.IFramework>(true)?.FullName ?? "?";
            }
            throw new ArgumentOutOfRangeException(nameof(source), source, null);
        }
    }
}
