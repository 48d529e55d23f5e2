/*
 * Base for collectors that take elements of type T from an ElementCollection. Each subclass
 * decides in InitElements when Elements is filled, and GetElements calls InitElements before
 * returning. The validity checks query the collection directly rather than the filled array.
 */
using System.Collections.Generic;
using System.Linq;
using Dravarix.Base.Addin.Elements;
using Dravarix.Core.Elements;
using Dravarix.Core.Elements.Helper;

namespace Dravarix.Core.Filters
{
    public abstract class AbstractElementCollector<T> : IElementCollector where T : IElement
    {
        protected ElementCollection<T> Collection { get; }
        /// <summary>
        /// Null until a subclass's InitElements fills it.
        /// </summary>
        protected T[] Elements { get; set; }

        protected AbstractElementCollector(ElementCollection<T> collection = null)
        {
            Collection = collection ?? new ElementCollection<T>();
            Elements = null;
        }

        protected abstract void InitElements();
        public IEnumerable<IAddinElement> GetElements()
        {
            InitElements();
            return Elements.Cast<IElement>();
        }

        public abstract IEnumerable<string> GetElementNames();

        public bool IsValid(IAddinElement element)
        {
            return Collection.Contains(element as IElement);
        }

        public bool IsValidOrHasValidOwner(IAddinElement element, out IAddinElement validElement)
        {
            // Stopping at an IWorld means the owner walk ends there with false and never accepts
            // the world itself.
            if (!element.IsUsable()||element is IWorld)
            {
                validElement = null;
                return false;
            }
            if (IsValid(element))
            {
                validElement = element;
                return true;
            }
            // Otherwise retry with the owner, walking up the hierarchy until an ancestor is valid,
            // unusable or a world.
            return IsValidOrHasValidOwner((element as IElement)?.Owner, out validElement);
        }
    }
}
