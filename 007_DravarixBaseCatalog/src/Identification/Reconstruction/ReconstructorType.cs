/*
 * Names four reconstructor kinds numbered 0 to 3; default(ReconstructorType) is Simple.
 */
namespace Dravarix.Base.Catalog.Identification.Reconstruction
{
    public enum ReconstructorType
    {
        Simple = 0,
        Atta = 1,
        Fitting = 2,
        CrossPair = 3,
    }
}
