using Dravarix.Base.Addin.Elements;
using Dravarix.Base.Catalog.Elements;
using Dravarix.Base.Geometry;
using Dravarix.Base.Utils;
using Dravarix.Core.Attributes;
using Dravarix.Core.Elements.Catalogue;
using Dravarix.Core.Elements.PPoint;
using Dravarix.Core.Elements.Design.Supports;
using Dravarix.Core.Elements.Helper;

namespace Dravarix.Core.Elements.Design
{
    /// <summary>
    ///     Interface for a generic tubing element.
    ///     <para>
    ///         A tubing element is a branch member, a routed element and a structural element
    ///         (like for hanger restraint targeting structural element).
    ///     </para>
    /// </summary>
    public interface ITubing :
        IBranchMember,
        ITubingCaster,
        ITubingLike
    {
        #region Properties

        /// <summary>
        ///     Gets tubing caster (read-only).
        /// </summary>
        ITubingCaster Caster { get; }

        #endregion
        
        #region Commands

        /// <summary>
        ///     Creates an attachment point at a position along the tubing.
        /// </summary>
        /// <param name="position">Position to create the attachment point at.</param>
        /// <param name="preferredZDirection">
        ///     Preferred z direction (<b>Vup</b> in PDMS) of the attachment point element (default
        ///     value is <c>null</c>).
        ///     <para>
        ///         If <c>null</c>, then the attached pipe's horizontal direction is preferred.
        ///     </para>
        /// </param>
        /// <returns>
        ///     Attachment point created.
        /// </returns>
        IAttachmentPoint CreateAttachmentAt(IPosition position, IDirection preferredZDirection = null);

        /// <summary>
        /// Creates an ancillary.
        /// </summary>
        /// <param name="suppo">The Support.</param>
        /// <param name="position">Position to create the ancillary at.</param>
        /// <param name="preferredZDirection">
        /// Preferred z direction (<b>Vup</b> in PDMS) of the attachment point element (default
        /// value is <c>null</c>).
        /// <para>
        /// If <c>null</c>, then the attached pipe's horizontal direction is preferred.
        /// </para>
        /// </param>
        /// <returns>Ancillary created.</returns>
        IAncillary CreateAncillary(ISuppo suppo, IPosition position, IDirection preferredZDirection = null);

        #endregion
    }
}
