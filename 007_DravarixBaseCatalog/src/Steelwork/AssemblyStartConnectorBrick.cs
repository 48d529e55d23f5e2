/*
 * Defines a start connector brick that carries a start shape, is built as one piece with no
 * small-part category, and hands out fresh copies of itself through GetBrickInstance.
 */
using Dravarix.Base.Catalog.Data;
using Dravarix.Base.Catalog.Steelwork.Assembler;
using Dravarix.Base.Catalog.Combination;
using Dravarix.Base.Catalog.Builder;
using Dravarix.Base.Catalog.Identification;
using Dravarix.Base.Catalog.Infrastructure;

namespace Dravarix.Base.Catalog.Steelwork
{
    public class AssemblyStartConnectorBrick : ConnectorBrick, IPositionedSteelBrickInstanceProvider
    {
        public AssemblyStartConnectorBrick (IBaseData data, IIdentifier identifier, BrickType brickType, Positioning positioning, StartShape shape)
            : base (data, identifier, null, 1, brickType, positioning)
        {
            Shape = shape;
            Build = (context) => StartConnectorDataProvider.Instance.GetData(context, this);
        }
        protected AssemblyStartConnectorBrick (AssemblyStartConnectorBrick source)
            : base (source)
        {
            Shape = source.Shape;
            // The copied delegate was created in the source's constructor and captured the source,
            // so building a copy still passes the source instance to the start connector provider.
            Build = source.Build;
        }
        public StartShape Shape { get; }

        public IPositionedSteelBrick GetBrickInstance()
        {
            return new AssemblyStartConnectorBrick(this);
        }
    }
}
