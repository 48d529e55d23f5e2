using Dravarix.Base.Addin.Elements;

namespace Dravarix.Base.Addin.Naming
{
    /// <summary>
    ///     Validates names for element or full name creation,
    ///     based on a product-specific provider.
    /// </summary>
    public interface IGeneralNamer
    {
        /// <summary>
        /// Determines whether the provided name is a valid fullname (Structure-Type-MarkNumber).
        /// </summary>
        bool IsValidFullName(string name, out string error);

        /// <summary>
        /// Determines whether the provided name is a valid and unused name for an element.
        /// </summary>
        bool IsValidUnusedName(string name, out string error);
    }
}
