/*
 * Walks the owner chain of add-in elements to find ancestors of a given wrapper type, filters
 * direct members by type and builds collections of all members of a type.
 */
using System.Collections.Generic;
using System.Linq;
using Dravarix.Base.Addin.Elements;
using Dravarix.Core.Filters;

namespace Dravarix.Core.Elements
{
    public static class ElementExtensions
    {
        public static T GetOwnerWithType<T>(this IElement element, bool includingSelf = true)
            where T : IElement
        {
            if (element == null) return default(T);

            // With includingSelf false the search starts at the owner; either way it returns the
            // first match going up, or default once the top is passed.
            if (!includingSelf) element = element.Owner;

            while (element != null)
            {
                if (element is T t) return t;
                element = element.Owner;
            }

            return default(T);
        }

        public static bool TryGetOwnerWithType<T>(this IElement element, out T owner,
                bool includingSelf = true)
            where T : IElement
        {
            owner = element.GetOwnerWithType<T>(includingSelf);
            return owner != null;
        }

        public static IEnumerable<T> GetDirectMembersWithType<T>(this IElement element)
            where T : IElement
        {
            if (element == null) return Enumerable.Empty<T>();
            return element.Members.OfType<T>();
        }

        public static ElementCollection<T> GetAllMembersOfType<T>(this IAddinElement element)
            where T : IElement
        {
            if (!(element is IElement container))
            {
                // A non-IElement yields an empty collection, built on a null container with a
                // filter that rejects everything.
                return new ElementCollection<T>((IElement)null).Where(Simplifications.TheFalseFilter);
            }
            return new ElementCollection<T>(container);
        }

        /// <summary>
        /// Determines whether the given element is a member of the given owner.
        /// </summary>
        public static bool IsMemberOf<T>(this IElement element, T owner)
            where T : IElement
        {
            // The walk starts at the element itself, so an element counts as a member of itself,
            // and then climbs only through ancestors of type T.
            IElement current = element;
            while (current != null)
            {
                if (current.Equals(owner)) return true;
                current = current.GetOwnerWithType<T>(includingSelf: false);
            }
            return false;
        }
    }
}
