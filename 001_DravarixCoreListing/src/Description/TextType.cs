/*
 * Declares three text kinds, R, S and T, with underlying values 0, 1 and 2.
 */
namespace Dravarix.Core.Listing.Description
{
    public enum TextType
    {
        R,
        S,
        T
    }
}
