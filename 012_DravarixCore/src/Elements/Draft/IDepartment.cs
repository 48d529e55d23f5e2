using Dravarix.Base.Addin.Elements;
using Dravarix.Core.Attributes;

namespace Dravarix.Core.Elements.Draft
{
    /// <summary>
    ///     Interface for a department.
    /// </summary>
    /// <para>
    ///     Contains a schedule of rules concerning how to represent elements and - in some cases - elements themselves.
    /// </para>
    public interface IDepartment :
        IElement
    {
        #region Properties

        /// <summary>
        ///     Gets owning draft world.
        /// </summary>
        IDraftWorld Owner { get; }

        /// <summary>
        ///     Gets or set font (default value is <see cref="DraftFont.S" />).
        /// </summary>
        DraftFont Font { get; set; }
        
        /// <summary>
        /// Gets or sets the Representation Ruleset.
        /// </summary>
        IRepresentationRuleset RepresentationRuleset { get; set; }

        #endregion

        #region Commands

        /// <summary>
        ///     Creates a new registry to manage.
        /// </summary>
        /// <returns>
        ///     New registry created.
        /// </returns>
        IRegistry CreateRegistry();

        #endregion
    }
}
