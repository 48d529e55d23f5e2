using Aveva.Core.Database;
using Dravarix.Base.Addin.Elements;
using Dravarix.Base.Catalog.Elements;
using Dravarix.Core.Elements.Helper;

namespace Dravarix.Core.Elements.Design.Steelwork
{
    internal class JlPlDatumFixingSecondaryJoint : JlPlDatumFixingJoint, ISecondaryJointLike
    {
        public JlPlDatumFixingSecondaryJoint(DbElement dbElement) : base(dbElement)
        {
        }

        /// <summary>
        /// The section that owns this joint
        /// </summary>
        public ISectionLike OwningSection => Owner.Owner.Owner;

        /// <summary>
        /// Returns explicitly the owning from building, or the owning section 
        /// </summary>
        public override IAddinElement? OwningOrNull
        {
            get => base.OwningOrNull ?? OwningSection;
            set => base.OwningOrNull = value;
        }

        /// <summary>
        /// The section referenced by the connection reference.
        /// </summary>
        public override IAddinSectionElement Attached
        {
            get => DbElement.GetElement<ISectionLike>(DbAttributeInstance.CREF);
            protected set => DbElement.SetAttribute(DbAttributeInstance.CREF, (ISectionLike)value);
        }
    }
}
