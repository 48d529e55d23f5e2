using Dravarix.Base.Addin.Elements;
using Dravarix.Base.Geometry;
using Dravarix.Base.Utils;
using Dravarix.Core.Elements.Helper;
using Aveva.Core.Utilities.CommandLine;

namespace Dravarix.Core.Elements.Design
{
    /// <summary>
    ///     Interface for a steelwork structure element.
    /// </summary>
    public interface IStructure : IStructureLike, IOrientedElement
    {
        #region Commands

        /// <summary>
        ///     Create a routable steelwork framework that belongs to the structure.
        /// </summary>
        /// <param name="purpose">
        ///     Purpose of the created framework.
        ///     <para>
        ///         Default is <code>null</code>. If <code>null</code>, then the assigned framework catalog's default purpose is used.
        ///     </para>
        /// </param>
        /// <param name="nameOrNull">
        ///     Name of the element created or <c>null</c>.
        ///     <para>
        ///         If this name is omitted or <c>null</c> the name is automatically assigned as child of the structure.
        ///     </para>
        /// </param>
        /// <returns>
        ///     Newly created framework.
        /// </returns>
        IFramework CreateFramework(string purpose = null, string nameOrNull = null);

        /// <summary>
        ///     Creates a sub structure of the structure.
        /// </summary>
        /// <param name="purpose">
        ///     Default is <code>null</code>. If <code>null</code>, then the assigned catalog's default purpose is used.
        /// </param>
        /// <returns>
        ///     Child structure created.
        /// </returns>
        IStructureLike CreateSubStructure(string purpose = null);

        #endregion
    }
}
