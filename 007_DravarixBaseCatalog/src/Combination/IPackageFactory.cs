/*
 * Turns a brick row into a package. The factory is contravariant in the row type.
 */
namespace Dravarix.Base.Catalog.Combination
{
    public interface IPackageFactory<in TBrickRow> where TBrickRow : IBrickRow
    {
        IPackage CreatePackage(TBrickRow row);
    }
}
