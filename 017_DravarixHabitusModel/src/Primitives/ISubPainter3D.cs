namespace Dravarix.Habitus.Model.Primitives
{
    /// <summary>
    /// A painter for a nested frame or a solid difference, opened by <see cref="IPainter3D.BeginGroup"/>
    /// or <see cref="IPainter3D.BeginDifference"/>; disposing it closes the group and hands its solids to
    /// the painter that opened it.
    /// </summary>
    public interface ISubPainter3D : IPainter3D, System.IDisposable
    {
    }
}
