using Dravarix.Base.Addin.Elements;
using Dravarix.Base.Catalog.Elements;
using Dravarix.Base.Geometry;
using Dravarix.Base.Utils;

using Aveva.Core.Utilities.CommandLine;
using Dravarix.Core.Elements.Draft;
using Dravarix.Core.Elements.Helper;

namespace Dravarix.Core.Elements.Design.Supports
{
    /// <summary>
    ///     Internal interface for a pipe support component element.
    /// </summary>
    /// <remarks>
    ///     <para>
    ///         A pipe support component is a routing owner used to create complete ancillary description.
    ///     </para>
    /// </remarks>
    internal interface IPipeSupportComponent :
        IRoutingOwner
    {
        #region Commands
        /// <summary>
        ///     Creates an ancillary.
        /// </summary>
        /// <param name="tubing">
        ///     The tubing.
        /// </param>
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
        IAncillary CreateAncillary(ITubing tubing, IDirection preferredZDirection = null);
        #endregion
    }
}
