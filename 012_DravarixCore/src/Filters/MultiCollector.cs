/*
 * Combines several collectors into one: element and name lists are concatenated in collector order
 * with duplicates kept, and an element is valid if any collector accepts it.
 */
using System.Collections.Generic;
using System.Linq;
using Dravarix.Base.Addin.Elements;

namespace Dravarix.Core.Filters
{
    public class MultiCollector : IElementCollector
    {
        public MultiCollector(params IElementCollector[] collectors)
        {
            Collectors = collectors;
        }

        private IElementCollector[] Collectors { get; }

        public IEnumerable<IAddinElement> GetElements()
        {
            // SelectMany is lazy, so each collector's GetElements runs only when the result is
            // enumerated.
            return Collectors.SelectMany(c => c.GetElements());
        }

        public IEnumerable<string> GetElementNames()
        {
            return Collectors.SelectMany(c => c.GetElementNames());
        }

        public bool IsValid(IAddinElement element)
        {
            return Collectors.Any(c => c.IsValid(element));
        }

        public bool IsValidOrHasValidOwner(IAddinElement element, out IAddinElement validElement)
        {
            // The first collector in array order that finds a valid element or owner supplies
            // validElement.
            foreach (var c in Collectors)
            {
                if (c.IsValidOrHasValidOwner(element, out validElement))
                {
                    return true;
                }
            }
            validElement = null;
            return false;
        }
    }
}
