using Dravarix.Base.Geometry.Geometry2D;

namespace Dravarix.Base.Catalog.Structure.Profiles
{
    /// <summary>
    /// A line or arc of a profile's outline, bounded by the box outside which its distance is not measured.
    /// </summary>
    public interface IProfilePart
    {
        double MinX { set; }
        double MinY { set; }
        double MaxX { set; }
        double MaxY { set; }
        double Distance(IR2Position position, double x, double y);
    }
}
