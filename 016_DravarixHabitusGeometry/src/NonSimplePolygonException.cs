namespace Dravarix.Habitus.Geometry;

/// <summary>Thrown when a polygon crosses itself or has no area, so that it cannot be triangulated.</summary>
public class NonSimplePolygonException : System.Exception
{
    public NonSimplePolygonException(string message)
        : base(message)
    {
    }
}
