namespace Dravarix.Base.Geometry;

public static class RectilinearDirection
{
    /// <summary>
    /// Directions whose angle differs by no more than this many degrees count as the same.
    /// </summary>
    public const double DegreesTolerance = 0.5;
}
