/*
 * Walks the given elements and everything reachable from them through GetRelatedElements, visiting
 * each element once, and gathers data rows from those that pass IsRelevantElement. Subclasses
 * supply GetData and may widen the walk, change the relevance test, filter rows through
 * IsPartslistElement and merge them in Consolidate. The base IsPartslistElement rejects every row,
 * so a subclass must override it to produce any output.
 */
using System.Collections.Generic;
using System.Linq;
using Dravarix.Base.Addin.Elements;
using Dravarix.Base.Catalog;
using Dravarix.Base.Catalog.Elements;
using Dravarix.Base.Catalog.Structure.Norms;
using Dravarix.Core.Elements;
using Dravarix.Core.Elements.Design;
using Dravarix.Core.Elements.Design.Cabling;
using Dravarix.Core.Elements.Helper;
using Dravarix.Core.Listing.Tabulation;

namespace Dravarix.Core.Listing.Collectors
{
    public abstract class AbstractElementCollector<T> where T : IData
    {
        protected abstract IEnumerable<T> GetData(IAddinElement element);


        public ICollection<T> GetDatas(IEnumerable<IAddinElement> elements)
        {
            var datas = new List<T>();
            var knowns = new HashSet<IAddinElement>();
            // Related elements are inserted at the front, so the walk is depth-first: an element's
            // relations are handled before the remaining input elements.
            var remain = elements.ToList();

            while (remain.Any())
            {
                var element = remain.First();
                remain.RemoveAt(0);

                // The known set stops endless loops when relations point back, for example a
                // hanger yielding its owner.
                if (knowns.Contains(element))
                    continue;
                knowns.Add(element);
                remain.InsertRange(0, 
                    GetRelatedElements(element));

                if (IsRelevantElement(element))
                {
                    datas.AddRange(GetData(element).Where(
                        d => IsPartslistElement(d.Element)));
                }
            }

            return Consolidate(datas);
        }


        protected virtual bool IsRelevantElement(IAddinElement element)
        {
            // Sections whose blueprint is found as a norm profile never produce rows.
            if (element is IAddinSectionElement section && NormData.ContainsProfile(section.Blueprint))
                return false;

            if (element is ICatalogueDefinedElement catElement &&
                CatalogConfiguration.IsBasedOnAddinCatalog(catElement))
            {
                // Add-in catalogue parts owned by a branch count only if they are attas or route
                // attachment points.
                if (catElement.Owner is IBranch && !(element is IAttaLike))
                    return element is IRouteAttachmentPoint;

                return true;
            }

            return element is IRouteAttachmentPoint;
        }


        protected virtual bool IsPartslistElement(IAddinElement element)
        {
            return false;
        }


        protected virtual IEnumerable<IAddinElement> GetRelatedElements(
            IAddinElement element)
        {
            if (!element.IsUsable())
                yield break;

            foreach (var member in element.GetAllMembersOfType<IElement>())
                yield return member;

            if (element is IAttaLike atta)
                yield return atta.ConnectedElement?.Owner;
            else if (element is IHangerMember member)
                yield return member.Owner.Owner;
            else if (element is IHanger hanger)
            {
                yield return hanger.HeadReference;
                yield return hanger.Owner;
            }
        }
        
        
        protected virtual ICollection<T> Consolidate(ICollection<T> datas)
        {
            return datas;
        }
    }
}
