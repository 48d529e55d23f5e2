using Dravarix.Base.Addin.Elements;
using Dravarix.Base.Geometry;
using Dravarix.Base.Utils;
using System.Collections.Generic;
using System.Linq;
using Dravarix.Core.Elements.Catalogue;
using Dravarix.Core.Elements.Design.Supports;
using Dravarix.Core.Elements.PPoint;
using Dravarix.Core.Elements.Helper;
using Aveva.Core.Utilities.CommandLine;

namespace Dravarix.Core.Elements.Design
{
    /// <summary>
    ///     Interface for a hanger element.
    /// </summary>
    public interface IHanger :
        IRoutingOwner
    {
        /// <summary>
        ///     Gets head rod of hanger.
        /// </summary>
        IEndPoint Head { get; }

        /// <summary>
        ///     Gets tail rod of hanger.
        /// </summary>
        IEndPoint Tail { get; }

        /// <summary>
        ///     Gets or sets specification of hanger.
        /// </summary>
        ISpecification Specification { get; set; }

        /// <summary>
        ///     Gets or sets head rod catalogue specification.
        /// </summary>
        /// <para>
        ///     Specified from head rod side.
        /// </para>
        ICatSpec HeadRodCatSpec { get; set; }

        /// <summary>
        ///     Gets or sets the purpose.
        /// </summary>
        string Purpose { get; set; }

        /// <summary>
        ///     Gets or sets head reference element.
        /// </summary>
        IElement HeadReference { get; set; }

        /// <summary>
        ///     Gets or sets logical head flag (default is true).
        /// </summary>
        bool LogicalHeadFlag { get; set; }

        /// <summary>
        ///     Gets or sets logical tail flag (default is true).
        /// </summary>
        bool LogicalTailFlag { get; set; }

        /// <summary>
        ///     Gets members (read-only).
        /// </summary>
        IEnumerable<IHangerMember> Members { get; }

    #region Commands
        /// <summary>
        ///     Creates a pipe clamp and overrides the clamp's specification to the hanger specification.
        /// </summary>
        /// <returns>
        ///     Pipe clamp created.
        /// </returns>
        IPipeClamp CreatePipeClamp();

        /// <summary>
        /// Create a hanger element as a member of the hanger
        /// </summary>
        /// <returns>
        /// Return a hanger element (IHangerElement object)
        /// </returns>
        IHangerElement CreateHangerElement();

        /// <summary>
        /// Create a steel clamp as a member of a hanger
        /// </summary>
        /// <returns>
        /// Return a steel clamp object
        /// </returns>
        ISteelClamp CreateSteelClamp();

    #endregion  
        /// <summary>
        ///     Creates a hanger member for a catalogue specification.
        /// </summary>
        /// <param name="catSpec">Catalogue specification of the member.</param>
        /// <returns>
        ///     Hanger member created.
        /// </returns>
        Dravarix.Core.Elements.Helper.IHangerMember CreateFor(Dravarix.Core.Elements.Helper.ICatSpec catSpec);
    }
}
