using Dravarix.Core.Elements.Helper;
using Dravarix.Base.Catalog.Elements;
using Dravarix.Base.Catalog.Elements.Helper;

namespace Dravarix.Core.Elements.Design
{
    /// <summary>
    ///     Interface for a structural section.
    /// </summary>
    public interface IStructuralSection :
        ISectionLike,
        IStructuralElement,
        IAddinSectionElement
    {
        /// <summary>
        ///     Gets or sets joining PLine.
        /// </summary>
        /// <remarks>
        ///     <para>
        ///         This is an optional property and has no default value.
        ///     </para>
        ///     <para>
        ///         If the joining PLine was not initially defined, then the first founded PLine in the owning section
        ///         catalogue is assigned.
        ///         If there is no joining PLine, then this property will return <c>null</c>.
        ///     </para>
        /// </remarks>
        IPLine JoiningLine { get; set; }
    }
}
