using Dravarix.Base.Addin.Elements;
using Dravarix.Core.Elements.Catalogue;
using Dravarix.Base.Geometry;
using Dravarix.Base.Utils;
using Dravarix.Core.Elements.Helper;
using Dravarix.Base.Catalog.Elements;

namespace Dravarix.Core.Elements.Design
{
    /// <summary>
    ///     Interface for a pipe.
    /// </summary>
    public interface IPipe :
        IAvevaRoutingMaster
    {
        /// <summary>
        ///     Gets pipe specification.
        /// </summary>
        ISpecification PipeSpecification { get; }

        /// <summary>
        ///     Gets the temperature.
        /// </summary>
        double Temperature { get; }
        #region Commands

        /// <summary>
        ///     Adds a restraint to the pipe.
        /// </summary>
        /// <returns>
        ///     Restraint created.
        /// </returns>
        IRestraint CreateRestraint();

        #endregion
    }
}
