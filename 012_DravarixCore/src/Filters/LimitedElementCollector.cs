/*
 * Returns at most Size elements (50 by default) of its collection and re-runs the query on each
 * GetElements or GetElementNames call. IsValid still checks the whole collection, so elements
 * beyond the limit count as valid. The parameterless constructor uses a default
 * ElementCollection<IElement>.
 */
using System.Collections.Generic;
using System.Linq;
using Dravarix.Base.Addin.Elements;
using Dravarix.Core.Elements;
using Dravarix.Core.Elements.Helper;

namespace Dravarix.Core.Filters
{
    public class LimitedElementCollector : IElementCollector
    {
        public LimitedElementCollector()
            : this(new ElementCollection<IElement>())
        { }

        public LimitedElementCollector(ElementCollection<IElement> collection, int size = 50)
        {
            Collection = collection;
            Size = size;
        }

        protected IElement[] Elements { get; set; }
        private int Size { get; }
        private ElementCollection<IElement> Collection { get; }

        private void InitElements()
        {
            Elements = GetLimitedArray(Collection, Size);
        }

        public IEnumerable<IAddinElement> GetElements()
        {
            InitElements();
            return Elements;
        }

        public IEnumerable<string> GetElementNames()
        {
            InitElements();
            return Elements.Select(e => e.Name);
        }

        public bool IsValid(IAddinElement element)
        {
            return Collection.Contains(element);
        }

        /// <summary>
        /// Walks up the owner chain until an element is in the collection or IsUsable fails; unlike
        /// AbstractElementCollector it has no IWorld stop.
        /// </summary>
        public bool IsValidOrHasValidOwner(IAddinElement element, out IAddinElement validElement)
        {
            if (!element.IsUsable())
            {
                validElement = null;
                return false;
            }
            if (IsValid(element))
            {
                validElement = element;
                return true;
            }
            return IsValidOrHasValidOwner((element as IElement)?.Owner, out validElement);
        }

        /// <summary>
        /// Stops enumerating once size elements are read, so the query is not consumed past the
        /// limit. If fewer arrive, the array is trimmed, e.g. 12 matches with size 50 give a
        /// 12-element array.
        /// </summary>
        private IElement[] GetLimitedArray(IEnumerable<IElement> elements, int size)
        {
            var res = new IElement[size];
            var i = 0;
            foreach (var e in elements)
            {
                res[i] = e;
                i++;
                if (i == size)
                {
                    break;
                }
            }
            if (i < size)
            {
                var correctSize = new IElement[i];
                for (var j = 0; j < i; j++)
                {
                    correctSize[j] = res[j];
                }
                res = correctSize;
            }
            return res;
        }
    }
}
