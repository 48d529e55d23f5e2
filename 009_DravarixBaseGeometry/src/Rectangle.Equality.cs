/*
 * Builds Equals and != on the struct's == operator, so all three give matching answers.
 */
namespace Dravarix.Base.Geometry;

public partial struct Rectangle
{
    public bool Equals(Rectangle other) => this == other;

    public static bool operator !=(in Rectangle left, in Rectangle right) => !(left == right);
}
