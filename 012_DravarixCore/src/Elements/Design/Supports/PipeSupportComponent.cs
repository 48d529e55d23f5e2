/*
 * A SUPCOMP element whose head and tail end points read their outside diameters from HHOD and
 * HTOD. CreateAncillary appends a new ancillary as the last member and points it at the tubing's
 * caster. It then places the ancillary at the head, orients its X along the head direction and
 * finishes creation.
 */
using Aveva.Core.Database;
using Aveva.Core.Geometry.Paml;
using Dravarix.Base.Addin.Elements;
using Dravarix.Base.Catalog;
using Dravarix.Base.Geometry;
using Dravarix.Core.Elements.Helper;
using Dravarix.Core.Elements.PPoint;

namespace Dravarix.Core.Elements.Design.Supports
{
    internal class PipeSupportComponent : Element, IPipeSupportComponent
    {
        public PipeSupportComponent(DbElement element) : base(element, DbElementTypeInstance.SUPCOMP)
        {
            Head = new HeadEndPoint(element);
            Tail = new TailEndPoint(element);
        }

        public IEndPoint Head { get; }

        public IEndPoint Tail { get; }

        public IAncillary CreateAncillary(ITubing tubing, IDirection preferredZDirection = null)
        {
            var ancillary = CreateAsLastMember<IAncillary>(DbElementTypeInstance.ANCILLARY);
            ancillary.ComponentReference = tubing.Caster;
            ancillary.Position = Head.Position;
            ancillary.Orientation = GetOrientation(preferredZDirection);

            ancillary.FinishCreation();

            return ancillary;
        }

        /// <summary>
        /// Z defaults to Up. If Z is parallel to X, it is replaced by Up, or by North when it is
        /// already vertical. For example, a head pointing up with no preference starts with Z Up,
        /// which clashes with X, so North is taken.
        /// </summary>
        private IOrientation GetOrientation(IDirection preferredZDirection)
        {
            var xDirection = Head.Direction;
            var zDirection = preferredZDirection ?? Direction.Up;
            if (zDirection.IsAlmostSameOrOpposite(xDirection))
                zDirection = zDirection.IsAlmostSameOrOpposite(Direction.Up)
                    ? Direction.North : Direction.Up;

            return OrientationFactory.CreateWithXZ(xDirection, zDirection);
        }

        private class HeadEndPoint : HeadEndPointBase
        {
            public HeadEndPoint(DbElement element) : base(element)
            {
            }

            /// <summary>
            /// Each nested end point only names the attribute that holds its outside diameter.
            /// </summary>
            protected override DbAttribute OutsideDiameterAttribute => DbAttributeInstance.HHOD;
        }

        private class TailEndPoint : TailEndPointBase
        {
            public TailEndPoint(DbElement element) : base(element)
            {
            }

            protected override DbAttribute OutsideDiameterAttribute => DbAttributeInstance.HTOD;
        }
    }
}
