/*
 * Supplies a positioned steel brick instance through one method.
 */
namespace Dravarix.Base.Catalog.Steelwork
{
    public interface IPositionedSteelBrickInstanceProvider
    {
        IPositionedSteelBrick GetBrickInstance();
    }
}
