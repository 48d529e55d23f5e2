using Dravarix.Base.Addin.Elements;
using Dravarix.Core.Elements.Helper;

namespace Dravarix.Core.Elements.Design
{
    /// <summary>
    ///     Interface for a rod caster.
    /// </summary>
    public interface IRodCaster : IElement
    {
        #region Properties

        /// <summary>
        ///     Gets or sets the catalogue specification connecting this rod to the next rod (if exist) of the hanger.
        /// </summary>
        ICatSpec LeaveRodCatSpec { get; set; }
        #endregion
        #region Commands

        /// <summary>
        ///     Gets the next rod (if exist) of the hanger from where the rod is leaving.
        /// </summary>
        /// <returns>
        ///     The next rod of the hanger from where the rod is leaving or <c>null</c>.
        /// </returns>
        IRod GetNextRodOrNull();

        IRod GetNextRod();

        #endregion
    }
}
