/*
 * Collects the elements linked to a set of input elements, as sets with no duplicates. Steel links
 * are the shapes the catalog configuration resolves for each usable element and, for atta-like
 * elements, for their base element. Pipe links are the owners of branch members, or the owners of
 * the attas held by any section found under a usable element. GetAllRelatedElementsOf combines
 * both kinds and also follows the pipe links of the steel shapes it found.
 */
using Dravarix.Base.Addin.Elements;
using Dravarix.Base.Catalog.Elements;
using Dravarix.Base.Catalog;
using Dravarix.Core.Attributes.Udas.Implementations;
using Dravarix.Core.Elements;
using Dravarix.Core.Elements.Helper;
using Dravarix.Core.Hierarchy;
using System.Collections.Generic;
using System.Linq;

namespace Dravarix.Core.Construction.Synchronizing
{
    public static class ToolCoordinationUtils
    {
        public static HashSet<IAddinElement> GetAllRelatedElementsOf(params IAddinElement[] elements)
        {
            return GetAllRelatedElementsOf(elements.AsEnumerable());
        }

        public static HashSet<IAddinElement> GetAllRelatedElementsOf(IEnumerable<IAddinElement> elements)
        {
            var relatedElements = new HashSet<IAddinElement>();
            // A null input gives an empty set rather than an exception, and each overload below
            // behaves the same way.
            if (elements == null)
                return relatedElements;

            // The input is read once into an array because it is walked twice below, for steel and
            // then for pipe links.
            var allElements = elements.ToArray();
            relatedElements.UnionWith(GetSteelContainerElementsOf(allElements));
            // At this point the set holds only the steel shapes, so this adds the pipe owners
            // reached through those shapes, which the input elements alone might not reach.
            relatedElements.UnionWith(GetPipeContainerElementsOf(relatedElements));
            relatedElements.UnionWith(GetPipeContainerElementsOf(allElements));
            return relatedElements;
        }

        public static HashSet<IAddinElement> GetSteelContainerElementsOf(params IAddinElement[] elements)
        {
            return GetSteelContainerElementsOf(elements.AsEnumerable());
        }

        public static HashSet<IAddinElement> GetSteelContainerElementsOf(IEnumerable<IAddinElement> elements)
        {
            var steelContainerElements = new HashSet<IAddinElement>();
            if (elements == null)
                return steelContainerElements;

            // Elements that are not usable are skipped without being reported.
            var usableElements = elements.Where(e => e.IsUsable());
            foreach (var element in usableElements)
            {
                if (CatalogConfiguration.TryGetShape(element, out var shape))
                    steelContainerElements.Add(shape);

                if (element is IAttaLike atta)
                {
                    // The base is read after a repair step and may still be null, in which case no
                    // base shape is added.
                    var baseElement = atta.BaseUda().GetOrNullAfterRepair();
                    if (baseElement != null && CatalogConfiguration.TryGetShape(baseElement, out var baseShape))
                        steelContainerElements.Add(baseShape);
                }
            }

            return steelContainerElements;
        }

        public static HashSet<IAddinElement> GetPipeContainerElementsOf(params IAddinElement[] elements)
        {
            return GetPipeContainerElementsOf(elements.AsEnumerable());
        }

        public static HashSet<IAddinElement> GetPipeContainerElementsOf(IEnumerable<IAddinElement> elements)
        {
            var pipeContainerElements = new HashSet<IAddinElement>();
            if (elements == null)
                return pipeContainerElements;

            var usableElements = elements.Where(e => e.IsUsable());
            foreach (var element in usableElements)
            {
                if (element is IBranchMember branchMember)
                {
                    // A branch member contributes only its direct owner, and its own sections are
                    // not searched.
                    pipeContainerElements.Add(branchMember.Owner);
                }
                else
                {
                    var sections = element.GetAllMembersOfType<ISectionLike>();
                    foreach (var section in sections)
                        foreach (var branch in section.AttasUda().GetValidAfterRepair())
                            pipeContainerElements.Add(((IElement)branch).Owner);
                }
            }
            return pipeContainerElements;
        }
    }
}
