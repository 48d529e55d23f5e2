/*
 * Combines several element lookups into one that accepts an element if any of them does. Each
 * method queries the lookups in array order, and collection runs them one after another with the
 * same callback.
 */
using Dravarix.Core.Elements;
using System;
using System.Linq;

namespace Dravarix.Core.Filters
{
    public class MultiLookup : IElementLookup
    {
        public MultiLookup(params IElementLookup[] lookups)
        {
            Lookups = lookups;
        }

        IElementLookup[] Lookups { get; }
        /// <summary>
        /// An element is accepted as soon as one lookup accepts it.
        /// </summary>
        public bool IsValid(IElement elem) => Lookups.Any(l => l.IsValid(elem));

        public bool IsValidOrHasValidOwner(IElement element, out IElement validElement)
        {
            // Each lookup walks the owner chain on its own, so the first lookup in the array that
            // finds any valid ancestor wins, even if a later lookup would match a closer one.
            foreach (var lookup in Lookups)
                if (lookup.IsValidOrHasValidOwner(element, out validElement))
                    return true;
            validElement = null;
            return false;
        }

        public void CollectAll(Action<IElement> action)
        {
            // An element matched by several lookups reaches action once for each of them.
            foreach (var lookup in Lookups)
                lookup.CollectAll(action);
        }

        public void CollectNames(Action<string> action)
        {
            foreach (var lookup in Lookups)
                lookup.CollectNames(action);
        }

        public ElementLookup<T> OfType<T>() where T : IElement
        {
            throw new NotImplementedException("OfType<T> is not available for MultiLookups");
        }
    }
}
