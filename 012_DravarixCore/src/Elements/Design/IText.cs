using Dravarix.Base.Addin.Elements;
using Dravarix.Core.Elements;
using Aveva.Core.Utilities.CommandLine;

namespace Dravarix.Core.Elements.Design
{
    /// <summary>
    ///     Interface for a text element.
    /// </summary>
    public interface IText : IElement
    {
        /// <summary>
        ///     Gets or sets purpose (default value is <c>null</c>).
        /// </summary>
        string Purpose { get; set; }

        /// <summary>
        ///     Gets or sets text (default value is <c>""</c>).
        /// </summary>
        string SText { get; set; }
    }
}
