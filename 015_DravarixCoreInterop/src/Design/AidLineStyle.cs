/*
 * Four line styles numbered from 1, so the default value 0 names none of them.
 */
namespace Dravarix.Core.Interop.Design
{
    public enum AidLineStyle
    {
        Solid = 1,
        Dashed = 2,
        Dotted = 3,
        DashDotted = 4
    }
}
