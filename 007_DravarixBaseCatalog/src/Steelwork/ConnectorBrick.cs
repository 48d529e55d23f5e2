/*
 * Base class for connector bricks that adds a small-part category and a piece count to a buildable
 * steel brick. The main constructor registers the brick under ConnectorBrick; the protected copy
 * constructor copies both values but adds no registration of its own.
 */
using Dravarix.Base.Catalog.Combination;
using Dravarix.Base.Catalog.Configuration;
using Dravarix.Base.Catalog.Steelwork.SmallParts;
using Dravarix.Base.Catalog.Identification;
using Dravarix.Base.Catalog.Infrastructure;

namespace Dravarix.Base.Catalog.Steelwork
{
    public class ConnectorBrick : BuildableSteelBrick
    {
        public ConnectorBrick (IBaseData data, IIdentifier identifier, SmallPartCategory category, int pieces, BrickType brickType, Positioning positioning)
            : base (data, identifier, brickType, positioning)
        {
            Category = category;
            Pieces = pieces;

            IdentificationRegistry.Register<ConnectorBrick> (data.Blueprint, this);
        }

        protected ConnectorBrick (ConnectorBrick source)
            : base (source)
        {
            Category = source.Category;
            Pieces = source.Pieces;
        }

        /// <summary>
        /// Start connector bricks pass null here, so Category can be null.
        /// </summary>
        public SmallPartCategory Category { get; }
        public int Pieces { get; }
    }
}
