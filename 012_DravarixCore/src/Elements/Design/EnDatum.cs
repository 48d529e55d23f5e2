/*
 * Wraps a datum element placed on a section. It reads and writes the positioning line, the
 * proportional and Z distances, the owner reference and a cached hanger position, and it can
 * create a fixing beneath itself. The positioning line is stored as a string that is resolved to
 * an identifier and looked up in the owning section's PLines. The cached position is kept in a
 * named attribute as a three-element double array in X, Y, Z order.
 */
namespace Dravarix.Core.Elements.Design
{
    using Dravarix.Base.Geometry;
    using System.Linq;

    internal class EnDatum : Element, IEnDatum
    {
        #region Static members
        /// <summary>
        /// Looked up by name once, when the type is first initialised, and shared by all instances.
        /// </summary>
        private static readonly Aveva.Core.Database.DbAttribute HangerInternalCachePositionAttribute = Aveva.Core.Database.DbAttribute.GetDbAttribute("HanICPosition");

        private static double[] PositionToDoubleArray(IPosition position) =>
        new double[] { position.X, position.Y, position.Z };

        /// <summary>
        /// Expects at least three entries; a shorter array throws IndexOutOfRangeException.
        /// </summary>
        private static IPosition DoubleArrayToPosition(double[] arr) => new Position(arr[0], arr[1], arr[2]);
        #endregion // Static members

        #region Constructors

        public EnDatum(Aveva.Core.Database.DbElement dbElement) : base(dbElement, Aveva.Core.Database.DbElementTypeInstance.ENDATUM) { }

        #endregion // Constructors

        #region Public methods
        public Helper.IPrimaryJointLike CreatePrimaryJointLikeFixing()
            => this.CreateAsLastMember<Helper.IPrimaryJointLike>(Aveva.Core.Database.DbElementTypeInstance.FIXING);
        #endregion // Public methods

        #region IEnDatum Impl
        Helper.ISectionLike IEnDatum.Owner => (Helper.ISectionLike)base.Owner;

        /// <summary>
        /// The first direct member of the fixing-like type, or null when there is none.
        /// </summary>
        public Helper.IPrimaryJointLike Fixing =>
        this.GetDirectMembersWithType<Helper.IPrimaryJointLike>().FirstOrDefault();

        public Base.Catalog.Elements.Helper.IPLine PositioningLine
        {
            get
            {
                var identifier = Dravarix.Core.Data.AvevaPLineResolver.Instance.GetPLineIdentifier(this.DbElement.GetString(Aveva.Core.Database.DbAttributeInstance.POSL));
                // The owner must be castable to both ISectionLike and IAddinSectionElement; the
                // setter writes only the PLineId, not the resolved line.
                return ((Base.Catalog.Elements.IAddinSectionElement)((IEnDatum)this).Owner).PLines[identifier];
            }
            set => this.DbElement.SetAttribute(Aveva.Core.Database.DbAttributeInstance.POSL, value.Identifier.PLineId);
        }

        IPosition IEnDatum.HangerInternalCachePosition
        {
            get => EnDatum.DoubleArrayToPosition(this.DbElement.GetDoubleArray(EnDatum.HangerInternalCachePositionAttribute));
            set => this.DbElement.SetAttribute(EnDatum.HangerInternalCachePositionAttribute, EnDatum.PositionToDoubleArray(value));
        }

        public double ProportionalDistance
        {
            get => this.DbElement.GetDouble(Aveva.Core.Database.DbAttributeInstance.PKDI);
            set => this.DbElement.SetAttribute(Aveva.Core.Database.DbAttributeInstance.PKDI, value);
        }

        public double ZDistance
        {
            get => this.DbElement.GetDouble(Aveva.Core.Database.DbAttributeInstance.ZDIS);
            set => this.DbElement.SetAttribute(Aveva.Core.Database.DbAttributeInstance.ZDIS, value);
        }

        public Helper.ISectionLike OwnerReference
        {
            get => AvevaElementFactory.GetOrNull<Helper.ISectionLike>(this.DbElement.GetElement(Aveva.Core.Database.DbAttributeInstance.OWNREF));
            set => this.DbElement.SetAttribute(Aveva.Core.Database.DbAttributeInstance.OWNREF, value);
        }
        #endregion // IEnDatum Impl
    }
}
