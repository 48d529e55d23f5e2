/*
 * Pipe point for a routing attachment point on a cableway: it has no bore, diameter or inlay, head
 * and tail are its own position, and rotation and inversion do nothing.
 */
using Dravarix.Base.Catalog;
using Dravarix.Base.Catalog.Identification;
using Dravarix.Base.Catalog.Pipework.Build;
using Dravarix.Base.Catalog.Pipework.Inlay;
using Dravarix.Base.Geometry;
using Dravarix.Core.Elements.Design.Cabling;

namespace Dravarix.Core.Arrangement.PipeSupport
{
    internal class CablewayPipePoint : AvevaPipePoint
    {
        private IRouteAttachmentPoint Atta { get; }

        public override double Bore => 0;
        public override double PipeOutsideDiameter => 0;

        public override IOrientation Orientation
        {
            get
            {
                // X follows the routing line, and the Z hint is the first of Up and North that is
                // not parallel to that line; this assumes the routing line is not null.
                var boundedLine = TubingLineOrNull!;
                return OrientationFactory.CreateWithXZ(boundedLine.Direction,
                    boundedLine.Direction.FirstNotSameOrOppositeDirection(Direction.Up, Direction.North));
            }
        }

        public override IBoundedLine TubingLineOrNull => Atta.GetRoutingLine();

        public override IPosition HeadPosition => Position;

        public override IPosition TailPosition => Position;

        public CablewayPipePoint(IRouteAttachmentPoint ratta) : base(ratta)
        {
            Atta = ratta;
            AllAttas.Add(Atta);
            InlayCategory = InlayProvider.NoInlay;
        }

        public override void RotateTowards(IDirection direction)
        {
        }

        public override void InvertDirection()
        {
        }

        /// <summary>
        /// Identified only by the empty package of the element's routing type, or null when there
        /// is none.
        /// </summary>
        public override RowIdentifier? GetIdOrNull()
        {
            return EmptyPackages
                .GetEmptyPackageOrNull(CatalogConfiguration.GetRoutingType(Element))?.Id;
        }
    }
}
