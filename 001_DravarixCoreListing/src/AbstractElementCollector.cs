using System;
using System.Collections.Generic;
using System.Linq;
using Dravarix.Core.Elements;
using Dravarix.Core.Listing.Tabulation;

namespace Dravarix.Core.Listing
{
    public abstract class AbstractElementCollector<T> where T: IData
    {
        /// <summary>
        /// Returns a processed copy of the given <paramref name="elements"/> distinctly 
        /// and splits everything into single entries. Also attached component structures are translated.
        /// </summary>
        /// <param name="elements">will not be changed by this method</param>
        public ICollection<T> GetDatas(IEnumerable<IElement> elements)
        {
            var result = new List<T>();
            var proceededElements = new HashSet<IElement>();
            var remainingElements = elements.ToList();
            while (remainingElements.Any())
            {
                var currentElement = remainingElements.First();
                remainingElements.RemoveAt(0);
                if (proceededElements.Contains(currentElement))
                    continue;
                proceededElements.Add(currentElement);
                remainingElements.InsertRange(0, GetRelatedElements(currentElement));
                if (IsRelevantElement(currentElement))
                {
                    var data = GetData(currentElement);
                    if (data != null && IsPartslistElement(data.Element))
                    {
                        result.Add(data);
                    }
                    result.AddRange(GetAdditionalDatas(data).Where(d => IsPartslistElement(d.Element) ));
                }
            }
            return Consolidate(result);
        }

        /// <summary>
        /// Evaluates if the current element at hand should be processed and converted to quantifier data.
        /// Note, that other elements that are connected somehow will also be evaluated.
        /// </summary>
        protected virtual bool IsRelevantElement(IElement element)
        {
            return element is Elements.Helper.ICatalogueDefinedElement de
                   && App.Addin.IsBasedOnCurrentCatalog(de)
                   && (!(element.Owner is Elements.Design.IBranch) || element is Elements.Helper.IAttaLike);
        }

        /// <summary>
        /// Evaluates if the current element at hand will or won't be represented as a part in the partslist.
        /// It allows to except "metaelements" that are only used for design but not for the partslist.
        /// </summary>
        protected virtual bool IsPartslistElement(IElement element)
        {
            return false;
        }

        protected virtual IEnumerable<IElement> GetRelatedElements(IElement element)
        {
            if (!element.IsUsable())
                yield break;
            foreach (var metaElement in element.GetAllMembersWithType<IElement>())
                yield return metaElement;
            if (element is Elements.Helper.IAttaLike atta)
                yield return atta.ConnectedElement.Owner;
            else if (element is Elements.Helper.IHangerMember hangerMember)
                yield return hangerMember.Owner.Owner;
            else if (element is Elements.Design.IHanger hanger)
            {
                yield return hanger.HeadReference;
                yield return ((IElement)hanger).Owner;
            }
        }

        protected abstract T GetData(IElement element);
        
        protected virtual IEnumerable<T> GetAdditionalDatas(T parentData) { yield break; }

        protected virtual ICollection<T> Consolidate(ICollection<T> datas)
        {
            return datas;
        }
    }
}
