/*
 * A buildable steel brick that tells whether it has normal orientation.
 */
namespace Dravarix.Base.Catalog.Steelwork.Passing
{
    public interface IOrientablePassingSteelBrick : IBuildableSteelBrick
    {
        bool IsNormalOriented { get; }
    }
}
