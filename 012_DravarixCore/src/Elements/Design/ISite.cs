using Dravarix.Base.Addin.Elements;

using Dravarix.Core.Elements.Helper;

namespace Dravarix.Core.Elements.Design
{
    /// <summary>
    ///     Interface for an oriented site element.
    /// </summary>
    public interface ISite :
        IOrientedElement
    {
        #region Commands

        /// <summary>
        ///     Creates a zone.
        /// </summary>
        /// <returns>
        ///     Zone created.
        /// </returns>
        IZone CreateZone();

        #endregion
    }
}
