using Dravarix.Base.Addin.Elements;

namespace Dravarix.Base.Addin.Naming
{
    /// <summary>
    /// Provides an unused name to a provided element.
    /// </summary>
    public interface IAutoNamer
    {
        /// <summary>
        /// Checks if the surveying element should get a different automatically provided name than its current one.
        /// Note: For container elements, this can happen even if just one of the contained elements has a default name that refers to this container.
        /// </summary>
        /// <param name="element"> Surveying element to be renamed (Beam, Plate, ...). </param>
        /// <returns> True if the element should be renamed; false otherwise. </returns>
        bool NeedsRenaming(IAddinElement element);

        /// <summary>
        /// Gets a name for the provided element that is unused yet.
        /// Don't call this method yourself!
        /// </summary>
        /// <param name="element"> Surveying element to be renamed (Beam, Plate, ...). </param>
        /// <param name="error"> Returned ErrorMessage if reason not null. </param>
        /// <returns> A meaningful name for the type of provided the element and an enumerator if necessary. </returns>
        string GetNameOrNull(IAddinElement element, out string error);
    }
}
