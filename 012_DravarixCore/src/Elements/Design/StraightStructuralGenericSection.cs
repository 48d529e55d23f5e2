/*
 * Wraps a straight GENSEC database element and derives its geometry from its SPINE member.
 * Direction, length, orientation and end positions come from the spine's start and end points,
 * falling back to the element position when there is no spine. End joints are read from the
 * JOIS/JOIE attributes or, failing that, from end-datum members lying near proportional distance 0
 * or 1. CreateJoint builds the datum-and-fixing chains that Reconstitute uses to rebuild missing
 * or secondary end joints. SetPosition moves the element origin, rewrites the spine points
 * relative to it and re-projects passing joints onto the new line. RotateTopTowards and RotateBy
 * reset the beta angle to zero and carry the rotation in the spine's Y direction instead.
 */
using Aveva.Core.Database;
using Aveva.Core.Database.Filters;
using Aveva.Core.Geometry;
using Aveva.Core.Utilities.CommandLine;
using Dravarix.Base.Addin.Attributes;
using Dravarix.Base.Addin.Elements;
using Dravarix.Base.Catalog;
using Dravarix.Base.Catalog.Elements;
using Dravarix.Base.Catalog.Elements.Helper;
using Dravarix.Base.Catalog.Girder;
using Dravarix.Base.Catalog.Profiles;
using Dravarix.Base.Geometry;
using Dravarix.Base.Utils;
using Dravarix.Base.Utils.App;
using Dravarix.Core.Attributes.Udas;
using Dravarix.Core.Attributes.Udas.Implementations;
using Dravarix.Core.Data;
using Dravarix.Core.Elements;
using Dravarix.Core.Elements.Design;
using Dravarix.Core.Elements.Design.Steelwork;
using Dravarix.Core.Elements.Helper;
using Dravarix.Core.Utils;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;

namespace Dravarix.Core.Elements.Design
{
    [Serializable]
    internal class StraightStructuralGenericSection : StructuralCatalogDefinedElement, IStraightStructuralGenericSection
    {

        public StraightStructuralGenericSection(DbElement element)
            : base(element, DbElementTypeInstance.GENSEC)
        {

        }

        /// <summary>
        /// Z is the section direction, and Y is the spine's Y direction (Up without a spine) turned
        /// about Z by the beta angle. A zero vector, or a Y parallel to Z, cannot form a frame, so
        /// a fixed East/Up frame is returned instead. Setting is not supported.
        /// </summary>
        public override IOrientation Orientation
        {
            get
            {
                var direction = Direction;
                var yDirection = Spine?.YDirection ?? Dravarix.Base.Geometry.Direction.Up;

                yDirection = yDirection?.RotateAbout(direction, BetaAngle);

                if (direction.Dot(direction) == 0 || yDirection.Dot(yDirection) == 0 || direction.IsSameOrOpposite(yDirection))
                {
                    return OrientationFactory.CreateWithZY(Dravarix.Base.Geometry.Direction.East, Dravarix.Base.Geometry.Direction.Up);
                }

                return OrientationFactory.CreateWithZY(direction, yDirection);
            }
            // ReSharper disable once ValueParameterNotUsed
            set => throw new NotSupportedException();
        }

        public string Description => DbElement.GetString(DbAttributeInstance.DESC);
        public ISpine Spine
        {
            get
            {
                // Only the first SPINE member is used; an invalid result means the section has no
                // spine, and callers then fall back to Position.
                var spineElement = DbElement.FirstMember(DbElementTypeInstance.SPINE);
                if (!spineElement.IsValid)
                    return null;
                return AvevaElementFactory.GetOrNull<ISpine>(spineElement);
            }
        }
        /// <summary>
        /// Without a spine both ends resolve to Position, so Length is zero and Direction takes its
        /// East fallback.
        /// </summary>
        public IPosition StartPosition => Spine?.Start?.Position ?? Position;
        public IPosition EndPosition => Spine?.End?.Position ?? Position;

        /// <summary>
        /// Setting a non-zero value still writes BANG but logs a warning. The rotating methods
        /// below always write 0 here.
        /// </summary>
        private double BetaAngle
        {
            get => DbElement.GetDouble(DbAttributeInstance.BANG);
            set
            {
                if (value != 0)
                {
                    DravarixLog.Warning($@"Beta Angle of a GENSEC is set to `{value}` instead of 0. Rotation of GENSECs should be done through setting the Y-Direction of the Spine");
                }
                DbElement.SetAttribute(DbAttributeInstance.BANG, value);
            } 
        }

        public bool IsLocallyMirrored => DbElement.GetBool(DbAttributeInstance.LMIRR);
        public IDirection Direction
        {
            get
            {
                var direction = StartPosition.AsDirectionTo(EndPosition);
                // Coincident start and end give a zero vector; East is returned so callers never
                // receive a zero direction.
                if (direction.X == 0 && direction.Y == 0 && direction.Z == 0)
                {
                    return Dravarix.Base.Geometry.Direction.East;
                }
                return direction;
            }
        }
        public double Length => StartPosition.Distance(EndPosition);

        public string GenericType
        {
            get => DbElement.GetString(DbAttributeInstance.GTYP);
            // Written only through OnSpecificationComponentSet when the catalogue specification
            // changes.
            private set => DbElement.SetAttribute(DbAttributeInstance.GTYP, value);
        }

        public IPLine JustificationLine
        {
            get
            {
                // The JUSL string is resolved to an identifier and looked up in PLines; the setter
                // stores only the PLine id.
                var nameIdentifier = AvevaPLineResolver.Instance.GetPLineIdentifier(DbElement.GetString(DbAttributeInstance.JUSL));
                return PLines[nameIdentifier];
            }
            set => DbElement.SetAttribute(DbAttributeInstance.JUSL, value.Identifier.PLineId);
        }

        public IDirection StartCutNormal
        {
            // A FixingJoint's cut plane takes precedence over the spine's plane normal. The setter
            // writes both, so the two stay in agreement.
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
            // Same precedence and dual write as StartCutNormal, applied at the end of the section.
            get => (EndJoint as FixingJoint)?.Cutplane
                ?? Spine.PlaneNormalAtEnd;
            set
            {
                if (EndJoint is FixingJoint endfixing)
                    endfixing.Cutplane = value;
                Spine.PlaneNormalAtEnd = value;
            }
        }

        /// <summary>
        /// A new GenSecPLines is built on each access, so it reflects the current database state.
        /// </summary>
        public IPLines PLines => new GenSecPLines(DbElement, this);

        public IAddinJointElement StartJoint
        {
            get
            {
                // An explicit JOIS reference wins. Otherwise the first end datum within 0.01 of
                // proportional distance 0 is used, e.g. 0.005 qualifies but 0.02 does not. Its
                // fixing is skipped when it equals the explicit end joint, so one joint is not
                // reported at both ends.
                var element = DbElement.GetElement<IJointLike>(DbAttributeInstance.JOIS);
                if (element != null)
                    return element;
                var endJoint = DbElement.GetElement<IJointLike>(DbAttributeInstance.JOIE);
                //Check if related to datum at start:
                foreach (var member in this.GetDirectMembersWithType<IEnDatum>())
                {
                    if (Math.Abs(member.ProportionalDistance) < 0.01 && member.Fixing != null && !member.Fixing.Equals(endJoint))
                        return member.Fixing;
                }
                return null;
            }
            set => DbElement.SetAttribute(DbAttributeInstance.JOIS, value as IJointLike);
        }

        public IAddinJointElement EndJoint
        {
            get
            {
                // Mirrors StartJoint: after JOIE, an end datum within 0.01 of proportional
                // distance 1 (e.g. 0.995) qualifies, unless its fixing is the explicit start
                // joint.
                var element = DbElement.GetElement<IJointLike>(DbAttributeInstance.JOIE);
                if (element != null)
                    return element;
                var startJoint = DbElement.GetElement<IJointLike>(DbAttributeInstance.JOIS);
                //Check if related to datum at end:
                foreach (var member in this.GetDirectMembersWithType<IEnDatum>())
                {
                    if (Math.Abs(member.ProportionalDistance - 1) < 0.01 && member.Fixing != null && !member.Fixing.Equals(startJoint))
                        return member.Fixing;
                }
                return null;
            }
            set => DbElement.SetAttribute(DbAttributeInstance.JOIE, value as IJointLike);
        }
        public IAddinJointElement MasterJointOrNull
        {
            // The getter repairs the stored reference before returning it; when no usable master
            // is found it returns null.
            get => ConstructionUdas.MasterUda(this).GetOrNullAfterRepair();
            set => ConstructionUdas.MasterUda(this).Set(value);
        }

        public IEnumerable<IAddinJointElement> PassingJoints
        {
            get => ConstructionUdas.LinksUda(this).GetValidAfterRepair();
            set
            {
                // On a non-writable element the new list is dropped and only a warning is logged,
                // so callers cannot assume the write happened.
                if (IsWritable)
                    ConstructionUdas.LinksUda(this).SetOrClear(value?.ToArray());
                else
                    DravarixLog.Warning(@"Missing write rights on " + Name + @". Some functions might not as expected.");
            }
        }

        public IEnumerable<IAddinAttaElement> ConnectedAttas
        {
            get => ConstructionUdas.AttasUda(this).GetValidAfterRepair();
            set
            {
                if (IsWritable)
                    ConstructionUdas.AttasUda(this).SetOrClear(value?.ToArray());
                else
                    DravarixLog.Warning(@"Missing write rights on " + Name + @". Some functions might not as expected.");
            }
        }

        public IAddinSupportElement Support
            => CatalogConfiguration.GetSupportOrNull(this, true);

        public IAddinShapeElement ShapeOrNull
            => CatalogConfiguration.GetShapeOrNull(this);

        /// <summary>
        /// Both properties read TCTL through the same correction; neither one suppresses anything
        /// extra.
        /// </summary>
        public double TrueCutLength => DbElement.GetDouble(DbAttributeInstance.TCTL).FixNoTrueCutLengthBug();
        public double TrueCutLengthWithoutWarnings => DbElement.GetDouble(DbAttributeInstance.TCTL).FixNoTrueCutLengthBug();

        public double Depth => this.GetDepth();
        public double Width => this.GetWidth();
        public double FlangeThickness => this.GetFlangeThickness();
        public double WebThickness => this.GetWebThickness();

        public NormProfileType NormProfileType => this.GetNormProfileType();

        public IEnumerable<IFittingLike> AvevaFittings
            => this.GetAllMembersOfType<IFittingLike>();

        /// <summary>
        /// The spine is appended with two points before SetPosition runs, because SetPosition
        /// writes Spine.Start and Spine.End and needs the spine to exist.
        /// </summary>
        public ISpine CreateSpine(IPosition start, IPosition end, IDirection topDirection)
        {
            var spine = CreateAsLastMember<ISpine>(DbElementTypeInstance.SPINE);
            spine.CreatePointOnSpine(); spine.CreatePointOnSpine();
            SetPosition(start, end, topDirection);
            return spine;
        }

        /// <summary>
        /// Works only on sections based on the add-in catalogue. Unusable end joints are created
        /// fresh with no owner. Writable secondary joints are deleted and recreated as primary
        /// end-datum joints, keeping their owner, master and cut setting. Finally, each usable
        /// primary end joint is given the NA joining line.
        /// </summary>
        public void Reconstitute()
        {
            if (!CatalogConfiguration.IsBasedOnAddinCatalog(this))
                return;

            //Startjoint:
            if (!StartJoint.IsUsable())
                CreateJoint(null, ConnectionSide.Start);
            else if (StartJoint is ISecondaryJointLike startSecJoint && startSecJoint.IsWritable)
            {
                //Copy:
                var oldOwner = startSecJoint.OwningSection;
                // Owner, master and cut setting are captured before Delete, since the joint cannot
                // be read afterwards.
                var oldMaster = startSecJoint.MasterJointOrNull;
                var oldCutSetting = startSecJoint.CutSetting;
                startSecJoint.Delete();
                // The Start side takes CreateJoint's end-datum branch, which also assigns JOIS to
                // the new joint.
                var newStartJoint = CreateJoint(oldOwner, ConnectionSide.Start);
                newStartJoint.MasterJointOrNull = oldMaster;
                newStartJoint.CutSetting = oldCutSetting;
            }

            //Endjoint:
            if (!EndJoint.IsUsable())
                CreateJoint(null, ConnectionSide.End);
            else if (EndJoint is ISecondaryJointLike endSecJoint && endSecJoint.IsWritable)
            {
                //Copy:
                var oldOwner = endSecJoint.OwningSection;
                var oldMaster = endSecJoint.MasterJointOrNull;
                var oldCutSetting = endSecJoint.CutSetting;
                endSecJoint.Delete();
                // The End side takes the end-datum branch and assigns JOIE.
                var newEndJoint = CreateJoint(oldOwner, ConnectionSide.End);
                newEndJoint.MasterJointOrNull = oldMaster;
                newEndJoint.CutSetting = oldCutSetting;
            }

            //Set Zero
            if (StartJoint.IsUsableAs(out IPrimaryJointLike primaryLike))
                primaryLike.JoiningLine = PLines.NA;
            // The out variable is reused; it is reassigned whenever the end joint is usable as a
            // primary joint.
            if (EndJoint.IsUsableAs(out primaryLike))
                primaryLike.JoiningLine = PLines.NA;
        }

        public void SetPosition(IPosition start, IPosition end, IDirection topDirection = null)
        {
            // World positions of passing primary joints are recorded before anything moves, so
            // they can be projected onto the new line afterwards.
            var movedJoints = new Dictionary<IAddinJointElement, IPosition>();
            foreach (var primaryJointLike in this.GetAllMembersOfType<IPrimaryJointLike>().Where(j => j.IsJlPlFixingPassingJoint()))
                movedJoints[primaryJointLike] = primaryJointLike.Position;

            // The origin must move first: every WorldToElement call below converts into the frame
            // of the new position.
            Position = start;
            if (StartJoint is IJointLike startJoint && startJoint.Owner is IEnDatum startDatum)
            {
                // End datums holding a start or end joint get their cached position in
                // element-local coordinates.
                var localTarget = start.WorldToElement(DbElement);
                startDatum.HangerInternalCachePosition = localTarget;
            }
            if (EndJoint is IJointLike endJoint && endJoint.Owner is IEnDatum endDatum)
            {
                var localTarget = end.WorldToElement(DbElement);
                endDatum.HangerInternalCachePosition = localTarget;
            }

            // The spine start sits at the element origin, and the end is expressed relative to it.
            // For example, start (100,0,0) and end (100,500,0) give a local end of (0,500,0) when
            // the element frame is unrotated.
            Spine.Start.LocalPosition = Dravarix.Base.Geometry.Position.Origin;
            Spine.End.LocalPosition = end.WorldToElement(DbElement);

            if (topDirection != null)
                RotateTopTowards(topDirection);

            // Each recorded joint moves to the nearest point on the bounded segment start→end, so
            // a joint that lay beyond the new end is placed at that end.
            var highline = start.AsBoundedLineTo(end);
            foreach (var movedJoint in movedJoints)
                movedJoint.Key.SetPosition((highline.NearestPointTo(movedJoint.Value)));
        }

        protected override void OnSpecificationComponentSet(ICatSpec value)
        {
            // A null specification, or one without a generic type, clears GTYP to an empty string.
            GenericType = value?.GenericTypeOrEmpty ?? @"";
        }

        public IAddinJointElement CreateJoint(IAddinElement owning, ConnectionSide side)
        {
            IJointLike joint;
            // Off-start sides produce a passing joint on a new JLDATUM, appended to PassingJoints.
            // The Start and End sides produce an end datum, which is also assigned to JOIS or
            // JOIE. Any other side still gets an end datum but no end assignment. All joints
            // receive the default cutback blueprint and the given owner, which may be null.
            if (side.IsPartlyIn(ConnectionSide.OffstartLeft | ConnectionSide.OffstartRight))
            {
                //It is passing joint, even if it is the master at the given connection point:
                joint =
                    CreateAsLastMember<IJustificationLineDatum>(DbElementTypeInstance.JLDATUM)
                        .CreatePositioningLineDatum()
                        .CreatePrimaryJointLikeFixing();
                //Set passing joint:
                PassingJoints = PassingJoints.Concat(Enumerable.Repeat(joint, 1));
            }
            else
            {
                //It is a endDatum joint:
                var endDatum = CreateAsLastMember<IEnDatum>(DbElementTypeInstance.ENDATUM);
                endDatum.PositioningLine = PLines.NA;
                joint = endDatum.CreatePrimaryJointLikeFixing();
                joint.JoiningLine = PLines.NA;
                // End joints start with the fallback cut setting; Reconstitute overwrites it when
                // it recreates a secondary joint.
                joint.CutSetting = CutProvider.FallbackSetting;
                if (side.IsPartlyIn(ConnectionSide.Start))
                    StartJoint = joint;
                else if (side.IsPartlyIn(ConnectionSide.End))
                    EndJoint = joint;
            }

            joint.Blueprint = CutbackJointProvider.DefaultCutbackBlueprint;
            joint.OwningOrNull = owning;

            return joint;
        }

        public IFittingLike CreateFittingLike()
        {
            // The fitting sits on a new JLDATUM whose positioning line is set to NA.
            var fitting = CreateAsLastMember<IJustificationLineDatum>(DbElementTypeInstance.JLDATUM)
                .CreatePositioningLineDatum().CreateFittingLikeFixing();
            fitting.PositioningLine = PLines.NA;
            return fitting;
        }

        /// <summary>
        /// Delegates to the FastTrueCutLength extension rather than reading TCTL as TrueCutLength
        /// does.
        /// </summary>
        public double GetCutLength()
        {
            return this.FastTrueCutLength();
        }

        public void RotateTopTowards(IDirection direction)
        {
            if (direction == null) throw new ArgumentNullException(nameof(direction));

            // A direction that is not orthogonal to the section within the given tolerance is
            // rejected with a warning, and nothing changes.
            if (!Direction.IsOrthogonalTo(direction, 0.5))
            {
                DravarixLog.Warning(@"Direction should be orthogonal to section direction");
                return;
            }
            // The beta angle is cleared first so that the spine Y direction alone defines the top.
            BetaAngle = 0;
            Spine.YDirection = direction;
        }

        public void RotateBy(double rotation)
        {
            // The requested rotation is added to the current beta angle and wrapped by whole
            // turns. For example, -30 with beta 0 becomes 330, and 370 becomes 10. A sum of
            // exactly 360 is not reduced, but the modulo check below treats it as 0.
            var newAngle = rotation + BetaAngle;
            while (newAngle > 360)
            {
                newAngle -= 360;
            }

            while (newAngle < 0)
            {
                newAngle += 360;
            }

            //Small rotations are ignored:
            if (Math.Abs(newAngle % 360) < 0.1)
            {
                BetaAngle = 0;
                return;
            }

            // Beta is zeroed and the full angle is applied to the spine Y direction about
            // Direction, which moves the rotation out of BANG and into the spine.
            BetaAngle = 0;
            Spine.YDirection = Spine.YDirection.RotateAbout(Direction, newAngle);
        }
    }
}
