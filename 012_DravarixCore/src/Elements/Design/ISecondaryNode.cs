using Dravarix.Base.Addin.Elements;
using Dravarix.Base.Geometry;
using Dravarix.Base.Utils;
using Dravarix.Core.Elements.Helper;

namespace Dravarix.Core.Elements.Design
{
    /// <summary>
    ///     Internal interface for a secondary node element.
    /// </summary>
    internal interface ISecondaryNode : IElement
    {
        /// <summary>
        ///     Gets or sets Z distance (default value is 0).
        /// </summary>
        double ZDistance { get; set; }

        #region Commands

        /// <summary>
        ///     Create a secondary joint of this component.
        /// </summary>
        /// <returns>
        ///     A secondary joint of this component.
        /// </returns>
        ISecondaryJointLike CreateSecondaryJoint();

        #endregion
    }
}
