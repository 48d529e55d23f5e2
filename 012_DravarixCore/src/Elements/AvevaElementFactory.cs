using System;
using System.Linq.Expressions;

using Aveva.Core.Database;

using Dravarix.Core.Exceptions;

namespace Dravarix.Core.Elements
{
    /// <summary>
    /// Factory for elements.
    /// </summary>
    public static class AvevaElementFactory
    {
        /// <summary>
        /// Checks for existence of an element by name.
        /// </summary>
        /// <param name="name">The name of the element.</param>
        /// <returns>If it exists.</returns>
        public static bool Exists(string name)
        {
            if (string.IsNullOrEmpty(name))
            {
                return false;
            }

            var dbElement = DbElement.GetElement(name);
            return dbElement.IsValid;
        }

        /// <summary>
        /// Gets an element by name. Does not create elements.
        /// </summary>
        /// <param name="name">The name of the element.</param>
        /// <returns>The element as type from path if exists, otherwise <c>null</c>.</returns>
        public static IElement GetOrNull(string name)
        {
            if (string.IsNullOrEmpty(name))
            {
                return null;
            }

            return GetOrNull(DbElement.GetElement(name));
        }

        /// <summary>
        /// Gets an element by DbElement.
        /// </summary>
        /// <param name="dbElement">The DbElement.</param>
        /// <typeparam name="T">Type of resulting element.</typeparam>
        /// <returns>The element converted to the type T or null if type was not matching.</returns>
        public static T GetOrNull<T>(DbElement dbElement)
            where T : class, Base.Addin.Elements.IAddinElement
        {
            return GetOrNull(dbElement) as T;
        }

        /// <summary>
        /// Try to get an element as a certain type.
        /// </summary>
        /// <typeparam name="T">Type as <see cref="IElement"/> to try to convert to.</typeparam>
        /// <param name="dbElement">The DbElement.</param>
        /// <param name="element">Output element.</param>
        /// <returns>True if conversion worked.</returns>
        public static bool TryGetAs<T>(DbElement dbElement, out T element)
            where T : IElement
        {
            IElement o = GetOrNull(dbElement);
            element = o is T ? (T)o : default(T);
            return element != null;
        }

        /// <summary>
        /// Gets an element by DbElement.
        /// </summary>
        /// <param name="dbElement">The DbElement.</param>
        /// <returns>The element or null if the DbElement was not valid.</returns>
        public static IElement GetOrNull(DbElement dbElement)
        {
            if (dbElement == null || !dbElement.IsValid)
            {
                return null;
            }

            return TypeHierarchy.Resolve(dbElement).Constructor.Invoke(dbElement);
        }

        /// <summary>
        /// Get element from the element factory from a <see cref="DbElement"/>'s attribute.
        /// </summary>
        /// <param name="referencingElement">Element to get attribute from.</param>
        /// <param name="attribute">Attribute that has a reference to an element.</param>
        /// <typeparam name="T">Type of expected element.</typeparam>
        /// <returns>Element or <c>null</c> when <c>DbElement</c> was not valid or not of type T.</returns>
        public static T GetOrNull<T>(DbElement referencingElement, DbAttribute attribute)
            where T : class, IElement
        {
            DbElement referencedElement = referencingElement.GetElement(attribute);
            return GetOrNull<T>(referencedElement);
        }
    }
}
