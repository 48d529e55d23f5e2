/*
 * Wraps a GENSEC (or another given element type) as a curved structural element. Direction and
 * Length are taken from the straight chord between the start and end positions. SetPosition writes
 * both positions and then optionally orients the top. Rotation is held only in the spine's Y
 * direction; RotateBy accepts only quarter turns, set absolutely from the current orientation
 * axes.
 */
using Aveva.Core.Database;
using Aveva.Core.Geometry;
using Dravarix.Base.Addin.Attributes;
using Dravarix.Base.Catalog;
using Dravarix.Base.Catalog.Elements.Helper;
using Dravarix.Base.Catalog.Profiles;
using Dravarix.Base.Geometry;
using Dravarix.Base.Utils;
using Dravarix.Base.Utils.App;
using Dravarix.Core.Data;
using Dravarix.Core.Elements.Design.Steelwork;
using Dravarix.Core.Elements.Helper;
using Dravarix.Core.Utils;
using System;
using System.Collections.Generic;

namespace Dravarix.Core.Elements.Design
{
    [AddinCategory(typeof(GeometricalCategory))]
    [Serializable]
    internal class StructuralGenericSection : CurvedStructuralElement
    {
        /// <summary>
        /// A null element type defaults to GENSEC.
        /// </summary>
        public StructuralGenericSection(DbElement element, DbElementType elementType = null)
            : base(element, elementType ?? DbElementTypeInstance.GENSEC)
        {
        }

        public string Description => DbElement.GetString(DbAttributeInstance.DESC);
        /// <summary>
        /// Unlike Orientation-based code elsewhere, no fallback is applied here; coincident start
        /// and end yield whatever AsDirectionTo returns.
        /// </summary>
        public IDirection Direction => StartPosition.AsDirectionTo(EndPosition);

        public double Length => StartPosition.Distance(EndPosition);

        public IPLine JustificationLine
        {
            get
            {
                var nameIdentifier = AvevaPLineResolver.Instance.GetPLineIdentifier(DbElement.GetString(DbAttributeInstance.JUSL));
                return PLines[nameIdentifier];
            }
            set => DbElement.SetAttribute(DbAttributeInstance.JUSL, value.Identifier.PLineId);
        }

        public IDirection StartCutNormal
        {
            // A fixing joint's cut plane is preferred over the spine normal; the setter writes
            // both.
            get => (StartJoint as FixingJoint)?.Cutplane
                ?? Spine.PlaneNormalAtStart;
            set
            {
                if (StartJoint is FixingJoint startjoint)
                    startjoint.Cutplane = value;
                Spine.PlaneNormalAtStart = value;
            }
        }
        public IDirection EndCutNormal
        {
            get => (EndJoint as FixingJoint)?.Cutplane
                ?? Spine.PlaneNormalAtEnd;
            set
            {
                if (EndJoint is FixingJoint endfixing)
                    endfixing.Cutplane = value;
                Spine.PlaneNormalAtEnd = value;
            }
        }

        public double TrueCutLength => DbElement.GetDouble(DbAttributeInstance.TCTL).FixNoTrueCutLengthBug();
        public double TrueCutLengthWithoutWarnings => DbElement.GetDouble(DbAttributeInstance.TCTL).FixNoTrueCutLengthBug();

        public IEnumerable<IFittingLike> AvevaFittings
            => this.GetAllMembersOfType<IFittingLike>();

        public void SetPosition(IPosition start, IPosition end, IDirection topDirection = null)
        {
            // The top is oriented only after both ends are set, because RotateTopTowards checks
            // orthogonality against the resulting Direction.
            StartPosition = start;
            EndPosition = end;
            if (topDirection != null)
                RotateTopTowards(topDirection);
        }

        public IFittingLike CreateFittingLike()
        {
            var fitting = CreateAsLastMember<IJustificationLineDatum>(DbElementTypeInstance.JLDATUM)
                .CreatePositioningLineDatum().CreateFittingLikeFixing();
            fitting.PositioningLine = PLines.NA;
            return fitting;
        }
        public void RotateTopTowards(IDirection direction)
        {
            if (direction == null) throw new ArgumentNullException(nameof(direction));

            // Non-orthogonal input within the given tolerance is rejected with a warning, and the
            // spine is left unchanged.
            if (!Direction.IsOrthogonalTo(direction, 0.5))
            {
                DravarixLog.Warning(@"Direction should be orthogonal to section direction");
                return;
            }

            Spine.YDirection = direction;
        }

        /// <summary>
        /// The angle is wrapped into 0..360, then snapped to a quarter turn within 0.1 degrees. For
        /// example, -90 becomes 270, which sets Y to Orientation.X. A value of 0 or 360 does
        /// nothing. Any other angle throws.
        /// </summary>
        public void RotateBy(double rotation)
        {
            while (rotation > 360)
            {
                rotation -= 360;
            }

            while (rotation < 0)
            {
                rotation += 360;
            }

            //Small rotations are ignored:
            var rot = rotation % 360;
            // 360 survives the loop unchanged (only values above 360 are reduced) and then becomes
            // 0 here; the second test catches values such as 359.95.
            if (Math.Abs(rot) < 0.1 || Math.Abs(rot - 360) < 0.1)
                return;

            if (Math.Abs(rot - 90) < 0.1)
            {
                // A quarter turn makes the top face the opposite of the current X axis, using the
                // orientation as it is before this write.
                Spine.YDirection = Orientation.X.Opposite();
                return;
            }
            if (Math.Abs(rot - 180) < 0.1)
            {
                // A half turn flips the top to the opposite of the current Y axis.
                Spine.YDirection = Orientation.Y.Opposite();
                return;
            }

            if (Math.Abs(rot - 270) < 0.1)
            {
                Spine.YDirection = Orientation.X;
                return;
            }

            throw new ArgumentException("Only rotations to multiples of 90 degree are supported, yet");
        }
    }
}
