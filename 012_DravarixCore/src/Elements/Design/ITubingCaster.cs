using Dravarix.Base.Addin.Elements;

namespace Dravarix.Core.Elements.Design
{
    /// <summary>
    ///     Interface for a tubing caster.
    /// </summary>
    public interface ITubingCaster : IElement
    {
        #region Properties

        /// <summary>
        ///     Gets the next following tubing (if exist) of the tubing.
        /// </summary>
        /// <returns>
        ///     The next following tubing of the tubing or <c>null</c>.
        /// </returns>
        ITubing GetNextTubingOrNull();

        /// <summary>
        ///     Gets the next following tubing of the tubing.
        /// </summary>
        /// <returns>
        ///     The next following tubing of the tubing.
        /// </returns>
        /// <remarks>
        ///     An exception is raised if the next following tubing is <c>null</c>.
        /// </remarks>
        ITubing GetNextTubing();

        #endregion
    }
}
