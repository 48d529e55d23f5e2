/*
 * Presents an SJOINT database element as a secondary joint, with most properties reading and
 * writing its attributes directly. The joint touches two sections: the attached section (CREF),
 * which supplies the joining line and the fittings, and the owning section two levels up, which
 * supplies the positioning line. Its position is not stored on the joint. It lives as the
 * ZDistance of the owning secondary node and is measured along the positioning line, so moving a
 * joint changes its node. Reconstitute records the joint in the passing-joint lists of both
 * sections.
 */
using System;
using System.Linq;
using Aveva.Core.Database;
using Dravarix.Base.Addin.Elements;
using Dravarix.Base.Catalog.Builder;
using Dravarix.Base.Catalog.ConnectionPoint;
using Dravarix.Base.Catalog.Girder;
using Dravarix.Base.Catalog.Elements;
using Dravarix.Base.Catalog.Elements.Helper;
using Dravarix.Base.Geometry;
using Dravarix.Core.Attributes.Udas.Implementations;
using Dravarix.Core.Data;
using Dravarix.Core.Elements.Helper;

namespace Dravarix.Core.Elements.Design
{
    /// <summary>
    /// An AVEVA SJOINT. Secondary joints are tap-off points on a <see cref="SectionLike"/>.
    /// </summary>
    internal class SecondaryJoint : StructuralCatalogDefinedElement, ISecondaryJointLike
    {
        /// <summary>
        /// Direct instanciation.
        /// </summary>
        /// <param name="dbElement">The dbelement.</param>
        public SecondaryJoint(DbElement dbElement) : base(dbElement, DbElementTypeInstance.SJOINT)
        {
        }

        /// <inheritdoc/>
        public string GenericType
        {
            get => DbElement.GetString(DbAttributeInstance.GTYP);
            // The setter is private and is called only from OnSpecificationComponentSet, so the
            // generic type follows the catalogue specification.
            private set => DbElement.SetAttribute(DbAttributeInstance.GTYP, value);
        }

        /// <inheritdoc/>
        public IPLine JoiningLine
        {
            get
            {
                // JLIN holds a pline id string. It is resolved against the attached section's
                // PLines, not the owning section's, unlike PositioningLine.
                var plineIdentifier = AvevaPLineResolver.Instance.GetPLineIdentifier(DbElement.GetString(DbAttributeInstance.JLIN));
                return Attached.PLines[plineIdentifier];
            }
            set => DbElement.SetAttribute(DbAttributeInstance.JLIN, value.Identifier.PLineId);
        }

        /// <inheritdoc/>
        public bool JFree
        {
            get => DbElement.GetBool(DbAttributeInstance.JFRE);
            set => DbElement.SetAttribute(DbAttributeInstance.JFRE, value);
        }

        /// <summary>
        /// Parent section.
        /// </summary>
        public ISectionLike OwningSection => OwningOrNull as ISectionLike;

        /// <inheritdoc/>
        public string Description
        {
            get => DbElement.GetString(DbAttributeInstance.DESC);
            set => DbElement.SetAttribute(DbAttributeInstance.DESC, value);
        }

        /// <inheritdoc/>
        public double BetaAngle
        {
            get => DbElement.GetDouble(DbAttributeInstance.BANG);
            // Angles above 180 are shifted down by 360, so 270 is stored as -90 and 180 stays 180.
            // Smaller values are written unchanged, with no lower bound applied.
            set => DbElement.SetAttribute(DbAttributeInstance.BANG, value > 180 ? value - 360 : value);
        }

        /// <inheritdoc/>
        public void Reconstitute()
        {
            // Appending and then calling Distinct keeps the joint listed once, even when
            // Reconstitute runs more than once.
            Attached.PassingJoints = Attached.PassingJoints.Concat(Enumerable.Repeat(this, 1)).Distinct();

            // When the owner is not a section element, only the attached section's list is
            // updated.
            if (OwningOrNull is IAddinSectionElement section)
            {
                section.PassingJoints = section.PassingJoints.Concat(Enumerable.Repeat(this, 1)).Distinct();
            }
        }

        /// <inheritdoc/>
        public void AdjustToSide(bool withOrientationCorrection)
        {
            // The start joint snaps to distance 0 and the end joint to the full length of the
            // positioning line. Any other joint keeps its current distance.
            if (Equals(Attached.StartJoint))
            {
                Owner.ZDistance = 0;
                return;
            }

            if (Equals(Attached.EndJoint))
            {
                Owner.ZDistance = PositioningLine.ToBoundedLine().Length;
            }
        }

        /// <inheritdoc/>
        public void SetPosition(IPosition position)
        {
            if (position == null)
            {
                throw new ArgumentException(@"Position needs to be specified.", nameof(position));
            }

            // DirectedDistance is signed along the bounded positioning line. The result is written
            // to the owning node, which moves every joint under that node.
            Owner.ZDistance = PositioningLine.ToBoundedLine().DirectedDistance(position);
        }

        /// <inheritdoc/>
        public IAddinFittingElement CreateFitting(IAddinFittingData data)
        {
            // The cast throws InvalidCastException if the attached element is not an ISectionLike.
            var fitting = ((ISectionLike) Attached).CreateFittingLike();
            fitting.ApplyData(this, data);
            return fitting;
        }

        /// <inheritdoc/>
        protected override void OnSpecificationComponentSet(ICatSpec value)
        {
            // A null specification clears the generic type to an empty string instead of leaving
            // the old value.
            GenericType = value?.GenericTypeOrEmpty ?? "";
        }

        /// <inheritdoc/>
        public override void Delete()
        {
            DeleteWithOwnerIfEmpty();
        }

        /// <inheritdoc/>
        public override IPosition Position
        {
            // The unbounded line is used so that distances beyond either end still map to a
            // position, and positions off the ends get a distance.
            get => PositioningLine.ToUnboundedLine().GetPosition(ZDistance);
            set => ZDistance = PositioningLine.ToUnboundedLine().DirectedDistance(value);
        }

        private double ZDistance
        {
            get => Owner.ZDistance;
            set => Owner.ZDistance = value;
        }

        /// <inheritdoc/>
        public IPLine PositioningLine
        {
            get
            {
                var plineIdentifier = AvevaPLineResolver.Instance.GetPLineIdentifier(DbElement.GetString(DbAttributeInstance.POSL));
                // If the owner two levels up is not a section, OwningSection is null and this line
                // throws NullReferenceException.
                return OwningSection.PLines[plineIdentifier];
            }
            set => DbElement.SetAttribute(DbAttributeInstance.POSL, value.Identifier.PLineId);
        }

        /// <summary>
        /// Hides the base Owner with a cast that throws if the parent is not an ISecondaryNode.
        /// </summary>
        internal ISecondaryNode Owner => (ISecondaryNode) base.Owner;

        /// <inheritdoc />
        public ISectionLike ConnectedStructualSection => Attached as ISectionLike;

        public IAddinSectionElement Attached
        {
            get => DbElement.GetElement<ISectionLike>(DbAttributeInstance.CREF);
            set => DbElement.SetAttribute(DbAttributeInstance.CREF, (ISectionLike) value);
        }

        /// <inheritdoc/>
        public IAddinElement OwningOrNull
        {
            // Skips the immediate owner (the secondary node) and wraps the element above it as a
            // section.
            get => AvevaElementFactory.GetOrNull<ISectionLike>(DbElement.Owner.Owner);
            // Assignments are ignored, so ownership cannot be changed through this property.
            set { }
        }

        /// <inheritdoc/>
        public IAddinJointElement MasterJointOrNull
        {
            // The master joint is held in a construction UDA and is read through its repairing
            // getter.
            get => ConstructionUdas.MasterUda(this).GetOrNullAfterRepair();
            set => ConstructionUdas.MasterUda(this).Set(value);
        }

        /// <inheritdoc/>
        public System.Collections.Generic.IEnumerable<IAddinFittingElement> Fittings
        {
            // Scans every fitting member of the attached section and keeps those whose master
            // joint equals this joint.
            get => Attached
                .GetAllMembersOfType<IFittingLike>()
                .AsEnumerable()
                .Where(f => Equals(f.MasterJoint));
            set
            {
                // Only assigns this joint as master to the given fittings. Fittings that already
                // point here but are missing from the value are left untouched.
                foreach (var fitting in value)
                {
                    fitting.MasterJoint = this;
                }
            }
        }

        /// <inheritdoc/>
        public CutSetting CutSetting
        {
            // The cut mode is stored in the UDA as a double array, and CutProvider converts it in
            // both directions.
            get => CutProvider.GetSettingOrNull(ConstructionUdas.CutmodeUda(this).GetOrNull());
            set => ConstructionUdas.CutmodeUda(this).ReplaceWith(CutProvider.ToDoubleArray(value));
        }
    }
}
