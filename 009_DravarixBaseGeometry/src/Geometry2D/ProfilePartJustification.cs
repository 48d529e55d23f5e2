namespace Dravarix.Base.Geometry.Geometry2D;

/// <summary>
/// How a part of a profile outline lies: along Y, along X or neither.
/// </summary>
public enum ProfilePartJustification
{
    Horizontal,
    Vertical,
    Mixed
}
