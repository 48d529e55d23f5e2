using Dravarix.Base.Addin.Elements;
using Dravarix.Base.Geometry;
using Dravarix.Base.Utils;
using Dravarix.Core.Elements.Catalogue;
using Dravarix.Core.Elements.Design.Supports;

namespace Dravarix.Core.Elements.Design.Supports
{
    /// <summary>
    ///     Interface for a support component element.
    /// </summary>
    public interface ISuppo : IElement
    {
        #region Commands
        /// <summary>
        ///     Creates an ancillary.
        /// </summary>
        /// <param name="tubing">
        ///     The tubing.
        /// </param>
        /// <param name="position">Position to create the attachment point at.</param>
        /// <param name="preferredZDirection">
        ///     Preferred z direction (<b>Vup</b> in PDMS) of the attachment point element (default
        ///     value is <c>null</c>).
        ///     <para>
        ///         If <c>null</c>, then the attached pipe's horizontal direction is preferred.
        ///     </para>
        /// </param>
        /// <returns>
        ///     Ancillary created.
        /// </returns>
        IAncillary CreateAncillary(ITubing tubing, IPosition position, IDirection preferredZDirection = null);

        /// <summary>
        /// Creates a hanger.
        /// </summary>
        /// <returns>Hanger created.</returns>
        IHanger CreateHanger();

        /// <summary>
        ///     Creates an structure on zone.
        /// </summary>
        /// <param name="purpose">
        ///     The purpose.
        /// </param>
        /// <param name="nameOrNull">
        ///     The name or <code>null</code>.
        /// </param>
        /// <returns>
        ///     Structure created on zone.
        /// </returns>
        IStructure CreateStructure(string purpose, string nameOrNull);
        #endregion
    }
}
