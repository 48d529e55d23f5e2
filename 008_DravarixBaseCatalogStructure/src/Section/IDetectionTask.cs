namespace Dravarix.Base.Catalog.Structure.Section
{
    /// <summary>
    /// The detection of sections along a line, handed out by <see cref="StructuralConfiguration.GetDetectionTask"/>.
    /// </summary>
    public interface IDetectionTask
    {
    }
}
