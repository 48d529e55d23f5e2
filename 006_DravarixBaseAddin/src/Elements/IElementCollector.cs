using System.Collections.Generic;

namespace Dravarix.Base.Addin.Elements
{
    /// <summary>
    ///     Provides all elements inside the current drawing.
    /// </summary>
    public interface IElementCollector
    {
        /// <summary>
        ///     Collects the entire elements that are allowed for selection.
        /// </summary>
        IEnumerable<IAddinElement> GetElements();

        IEnumerable<string> GetElementNames();

        /// <summary>
        ///     Checks if the element is valid, and no other one owns or assigns it.
        /// </summary>
        /// <param name="element"> Element to check. </param>
        /// <returns> True if the Element is valid and not connected to another element; false otherwise. </returns>
        bool IsValid(IAddinElement element);

        bool IsValidOrHasValidOwner(IAddinElement element, out IAddinElement validElement);
    }
}
