namespace Dravarix.Core.Arrangement.Catalog
{
    /// <summary>
    /// A cutback joint registered by its specification component (<see cref="CutbackJointProvider.Register"/>).
    /// </summary>
    public interface ICutbackJoint : IWithCachedSpecification
    {
    }
}
