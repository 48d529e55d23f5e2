using System.Diagnostics.CodeAnalysis;

using Dravarix.Base.Addin.Elements;

namespace Dravarix.Core.Hierarchy
{
    /// <summary>
    /// Extension methods for <see cref="IElementWrapper"/>.
    /// </summary>
    public static class ElementWrapperExtensions
    {
        /// <summary>
        /// Is the <see cref="IElementWrapper"/> not-null and also not deleted or marked for deletion?
        /// </summary>
        /// <returns>True when the element is usable, otherwise false.</returns>
        public static bool IsUsable([NotNullWhen(true)] this IElementWrapper? wrapper)
        {
            return wrapper is not null && wrapper.Element.IsUsable();
        }
    }
}
