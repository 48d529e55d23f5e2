/*
 * Registers a reconstructor for one base-data record and states which ReconstructorType it belongs
 * to.
 */
using Dravarix.Base.Catalog.Infrastructure;

namespace Dravarix.Base.Catalog.Identification.Reconstruction
{
    public interface IReconstructorRegistrator
    {
        void RegisterReconstructor(IBaseData baseData, ReconstructorType reconstructorType);
    }
}
