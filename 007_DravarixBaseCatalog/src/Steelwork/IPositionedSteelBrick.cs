/*
 * A read-only view of a data brick's identifier, brick type and absolute positioning.
 */
using Dravarix.Base.Catalog.Combination;
using Dravarix.Base.Catalog.Identification;

namespace Dravarix.Base.Catalog.Steelwork
{
    public interface IPositionedSteelBrick : IDataBrick
    {
        IIdentifier IdentifierOrNull { get; }
        BrickType BrickType { get; }
        Positioning Positioning { get; }
    }
}
