/*
 * A pictured brick subtype that adds no members of its own.
 */
namespace Dravarix.Base.Catalog.Combination
{
    public interface IPicturedCentralBrick : IPicturedBrick
    {
    }
}
