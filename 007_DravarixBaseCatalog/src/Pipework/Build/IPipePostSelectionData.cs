/*
 * An empty interface; implementers take on no members through it.
 */
namespace Dravarix.Base.Catalog.Pipework.Build
{
    public interface IPipePostSelectionData
    {
    }
}
