using Dravarix.Base.Addin.Elements;
using Dravarix.Base.Geometry;
using Dravarix.Base.Utils;
using Dravarix.Core.Elements.Helper;

namespace Dravarix.Core.Elements.Design
{
    /// <summary>
    ///     Internal interface for a primary node element.
    /// </summary>
    internal interface IPrimaryNode : IElement
    {
        /// <summary>
        ///     Gets or sets position (default value is (0,0,0)).
        /// </summary>
        IPosition Nposition { get; set; }

        /// <summary>
        ///     Create a primary joint of this component.
        /// </summary>
        /// <returns>
        ///     A primary joint of this component.
        /// </returns>
        IPrimaryJointLike CreatePrimaryJoint();
    }
}
