/*
 * Models an extrusion primitive with a height along its Z axis and treats its bottom and top as
 * wall faces that share the extrusion's polygon outline. Each face is a lightweight object that
 * computes its plane from the extrusion's current position, orientation and height. Line picking
 * intersects a line with both face planes and returns the face the line reaches first.
 */
namespace Dravarix.Core.Elements.Design
{
    using Base.Geometry;
    using Dravarix.Base.Catalog.Elements;
    using Dravarix.Core.Geometry;
    using System;
    using System.Collections.Generic;

    internal class Extrusion : Helper.OrientedElement, IExtrusion
    {
        #region Inner classes
        private enum ExtrusionSide
        {
            PositiveZ,
            NegativeZ,
        }

        /// <summary>
        /// Faces are compared by extrusion and side, so separately created instances for the same
        /// side are equal and hash alike.
        /// </summary>
        private class ExtrusionWallFace :
            PolygonWallFace,
            IWallFace
        {
            #region Fields
            private readonly IExtrusion Extrusion;
            private readonly ExtrusionSide Side;
            #endregion // Fields

            #region Constructors/destructor
            public ExtrusionWallFace(IExtrusion extrusion, ExtrusionSide side) : base(extrusion)
            {
                this.Extrusion = extrusion ?? throw new ArgumentNullException(nameof(extrusion));
                this.Side = side;
            }
            #endregion // Constructors/destructor

            #region Properties
            public override IOrientedPlane Plane
            {
                get
                {
                    var refPos = this.Extrusion.Position;
                    var refOrient = this.Extrusion.Orientation;
                    switch (this.Side)
                    {
                        case ExtrusionSide.PositiveZ:
                            // Top face: the extrusion's own frame moved by Height along Z.
                            return refOrient.AsPlaneAt(refPos.Offset(refOrient.Z, this.Extrusion.Height));
                        case ExtrusionSide.NegativeZ:
                            // Bottom face at the base position; X is reversed and Y is kept, so
                            // for a right-handed frame its normal points opposite the extrusion's
                            // Z.
                            return OrientationFactory.CreateWithXY(refOrient.X.Opposite(), refOrient.Y).AsPlaneAt(refPos);
                        default:
                            throw new InvalidOperationException("invalid side");
                    }
                }
            }

            /// <summary>
            /// Both sides use the same outline from ToPolygon.
            /// </summary>
            protected override IEnumerable<IXYPosition> PolygonVertices => this.Extrusion.ToPolygon();
            #endregion // Properties


            #region Methods
            public override string ToString() => $"{this.Side} of {this.Extrusion}";

            public override int GetHashCode() => this.Extrusion.GetHashCode() ^ this.Side.GetHashCode();

            public override bool Equals(object obj)
            {
                var other = obj as ExtrusionWallFace;
                if (other is null)
                {
                    return false;
                }
                return object.Equals(this.Extrusion, other.Extrusion) && this.Side == other.Side;
            }
            #endregion // Methods
        }
        #endregion // Inner classes
        #region Constructors

        public Extrusion(Aveva.Core.Database.DbElement element) : base(element, Aveva.Core.Database.DbElementTypeInstance.EXTRUSION) { }

        #endregion // Constructors

        #region Public Properties

        public double Height
        {
            get => this.DbElement.GetDouble(Aveva.Core.Database.DbAttributeInstance.HEIG);
            set => this.DbElement.SetAttribute(Aveva.Core.Database.DbAttributeInstance.HEIG, value);
        }
        #endregion // Public Properties

        #region IWallElement Impl
        /// <summary>
        /// Yields new face objects on each enumeration, bottom first.
        /// </summary>
        public IEnumerable<IWallFace> Faces
        {
            get
            {
                yield return new ExtrusionWallFace(this, ExtrusionSide.NegativeZ);
                yield return new ExtrusionWallFace(this, ExtrusionSide.PositiveZ);
            }
        }

        public PickedWallFace IntersectionOrNull(IUnboundedLine line)
        {
            var negative = new ExtrusionWallFace(this, ExtrusionSide.NegativeZ);
            var positive = new ExtrusionWallFace(this, ExtrusionSide.PositiveZ);
            // These are intersections with the unbounded face planes; whether a point lies inside
            // the polygon outline is not checked here.
            var negativePos = line.IntersectionOrNull(negative.Plane);
            var positivePos = line.IntersectionOrNull(positive.Plane);
            if (negativePos is null && positivePos is null)
            {
                return null;
            }
            if (negativePos is null)
            {
                return new PickedWallFace(positive, positivePos);
            }
            if (positivePos is null)
            {
                return new PickedWallFace(negative, negativePos);
            }
            // Hits within 0.1 of each other are treated as one point and reported on the bottom
            // face.
            if (negativePos.EqualsAlmost(positivePos, 0.1))
            {
                return new PickedWallFace(negative, negativePos);
            }
            // Now both positions are valid, different points.
            if (Math.Abs(negativePos.AsDirectionTo(positivePos).Angle(line.Direction, 1)) > 90)
            {
                // An angle above 90 means the line runs from the top hit toward the bottom hit, so
                // the top face is reached first.
                return new PickedWallFace(positive, positivePos);
            }
            else
            {
                // Example: with the line along the extrusion's +Z, the bottom hit is at z 0 and
                // the top hit at z Height. The direction between the hits matches the line, so the
                // angle is near 0 and the bottom face is returned.
                return new PickedWallFace(negative, negativePos);
            }
        }
        #endregion // IWallElement Impl
    }
}
