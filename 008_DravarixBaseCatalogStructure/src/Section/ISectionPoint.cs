using Dravarix.Base.Geometry;

namespace Dravarix.Base.Catalog.Structure.Section
{
    /// <summary>
    /// A profile placed at a position with an orientation.
    /// </summary>
    public interface ISectionPoint
    {
        IPosition Position { get; set; }
        IOrientation Orientation { get; }
        Profiles.IProfile Profile { get; }
    }
}
