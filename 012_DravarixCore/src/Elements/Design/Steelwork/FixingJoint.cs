/*
 * Provides the shared behaviour of FIXING joints that join a steel section to others. The owning
 * building, master joint and cut mode live in construction UDAs, while generic type, description,
 * cut plane, joining line and the free flag are database attributes. Subclasses decide which
 * section the joint is attached to and how it is positioned. When a section becomes the owner, or
 * on Reconstitute, the joint adds itself to that section's passing joints, so sections and joints
 * refer to each other.
 */
using System.Collections.Generic;
using System.Linq;
using Aveva.Core.Database;
using Dravarix.Base.Addin.Elements;
using Dravarix.Base.Catalog.Builder;
using Dravarix.Base.Catalog.ConnectionPoint;
using Dravarix.Base.Catalog.Elements;
using Dravarix.Base.Catalog.Elements.Helper;
using Dravarix.Base.Catalog.Girder;
using Dravarix.Base.Catalog.Profiles;
using Dravarix.Base.Geometry;
using Dravarix.Core.Attributes.Udas.Implementations;
using Dravarix.Core.Data;
using Dravarix.Core.Elements.Helper;

namespace Dravarix.Core.Elements.Design.Steelwork
{
    internal abstract class FixingJoint : StructuralCatalogDefinedElement, IJointLike
    {
        protected FixingJoint(DbElement dbElement) : base(dbElement, DbElementTypeInstance.FIXING)
        {
        }

        public abstract IAddinSectionElement Attached { get; protected set; }
        /// <summary>
        /// Null when the attached section is not an ISectionLike.
        /// </summary>
        public ISectionLike ConnectedStructualSection => Attached as ISectionLike;
        public abstract IPLine PositioningLine { get; set; }

        public virtual IAddinElement? OwningOrNull
        {
            get => ConstructionUdas.BuildingUda(this).GetOrNullAfterRepair();
            set
            {
                ConstructionUdas.BuildingUda(this).Set(value);
                // Adding to PassingJoints through Distinct keeps the list free of duplicates when
                // the same owner is set twice.
                if (value.IsUsableAs(out IAddinSectionElement section))
                    section.PassingJoints = section.PassingJoints.Concat(new[] {this}).Distinct();
            }
        }

        public IAddinJointElement? MasterJointOrNull
        {
            get => ConstructionUdas.MasterUda(this).GetOrNullAfterRepair();
            set => ConstructionUdas.MasterUda(this).Set(value);
        }

        public IEnumerable<IAddinFittingElement> Fittings
        {
            // Scans all fitting members of the attached section and keeps those whose master UDA
            // points back to this joint.
            get => Attached
                .GetAllMembersOfType<IFittingLike>()
                .AsEnumerable()
                .Where(f => Equals(ConstructionUdas.MasterUda(f).GetOrNullAfterRepair()));
            // Only assigns this joint as master of the given fittings; fittings left out keep
            // their existing master.
            set
            {
                foreach (IAddinFittingElement fittingElement in value)
                    fittingElement.MasterJoint = this;
            }
        }

        public CutSetting CutSetting
        {
            // The cut mode UDA stores the setting as a double array, which CutProvider converts in
            // both directions.
            get => CutProvider.GetSettingOrNull(ConstructionUdas.CutmodeUda(this).GetOrNull());
            set => ConstructionUdas.CutmodeUda(this).ReplaceWith(CutProvider.ToDoubleArray(value));
        }

        public abstract void AdjustToSide(bool withOrientationCorrection);
        public abstract void SetPosition(IPosition position);

        public string GenericType
        {
            get => DbElement.GetString(DbAttributeInstance.GTYP);
            set => DbElement.SetAttribute(DbAttributeInstance.GTYP, value);
        }

        public string Description
        {
            get => DbElement.GetString(DbAttributeInstance.DESC);
            set => DbElement.SetAttribute(DbAttributeInstance.DESC, value);
        }

        internal IDirection? Cutplane
        {
            get => DbElement.GetWorldDirection(DbAttributeInstance.CUTP);
            set => DbElement.SetWorldDirection(DbAttributeInstance.CUTP, value);
        }

        public IPLine JoiningLine
        {
            get
            {
                // JLIN stores a p-line id string, which is resolved to an identifier and then
                // looked up among the attached section's p-lines.
                IPLineIdentifier identifier = AvevaPLineResolver.Instance.GetPLineIdentifier(
                    DbElement.GetString(DbAttributeInstance.JLIN));

                return Attached.PLines[identifier];
            }
            set => DbElement.SetAttribute(DbAttributeInstance.JLIN, value.Identifier.PLineId);
        }
        
        public bool JFree
        {
            get => DbElement.GetBool(DbAttributeInstance.JFRE);
            set => DbElement.SetAttribute(DbAttributeInstance.JFRE, value);
        }

        /// <summary>
        /// Overridden with an empty body, so assigning a specification component runs no extra step
        /// for fixing joints.
        /// </summary>
        protected override void OnSpecificationComponentSet(ICatSpec? value)
        {
        }

        public override void Delete() => DeleteWithOwnerIfEmpty();

        /// <summary>
        /// Re-registers the joint with the attached section and, when the owner is a section, with
        /// that section as well. Distinct makes repeated calls add nothing new.
        /// </summary>
        public void Reconstitute()
        {
            Attached.PassingJoints = Attached.PassingJoints.Concat(new[] {this}).Distinct();
            if (OwningOrNull is IAddinSectionElement section)
                section.PassingJoints = section.PassingJoints.Concat(new[] {this}).Distinct();
        }

        public IAddinFittingElement CreateFitting(IAddinFittingData data)
        {
            // The fitting is created on the attached section, which must be an ISectionLike or the
            // cast throws, and is then filled from this joint and the data.
            IFittingLike fittingLike = ((ISectionLike)Attached).CreateFittingLike();
            fittingLike.ApplyData(this, data);
            return fittingLike;
        }
    }
}
