using Dravarix.Base.Catalog.Pipework.Build;
using Dravarix.Base.Catalog.Synchronizing;
using Dravarix.Base.Utils;
using Dravarix.Core.Construction.Girder;

namespace Dravarix.Core.Construction.PipeSupport
{
    /// <summary>
    /// Defines an interface for pipe supports manually attached to a generic section.
    /// </summary>
    public interface IPipeSupport : ISynchronizable
    {
        /// <summary>
        /// The <see cref="IGirder"/> this support is attached to.
        /// </summary>
        IGirder OwningGirderOrNull { get; set; }

        /// <summary>
        /// The combined data object of this support.
        /// </summary>
        IPipeSupportData Data { get; }
        
        /// <summary>
        /// Chooses the package of the support.
        /// </summary>
        void ChoosePackage(PipePackage package,  bool allowSimilarOrDefault = false);
        
        /// <summary>
        /// Performs all actions necessary to delete this support.
        /// </summary>
        void Delete();
    }
}
