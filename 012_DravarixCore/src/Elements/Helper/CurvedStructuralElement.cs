/*
 * Models a structural section that may follow a curve, described by a SPINE child element. Start
 * position comes from the element's POS attribute, and end position and the Y axis come from the
 * spine. Orientation is derived from these rather than stored, and only the spine end is writable
 * through `EndPosition`. Generic type (GTYP) has a private setter and is written only when the
 * catalogue spec changes, through the base class hook. Helpers create the spine (at most one) and
 * justification line datums as child members and turn the section into a bounded line.
 */
using Aveva.Core.Database;
using Dravarix.Base.Addin.Elements;
using Dravarix.Base.Geometry;
using Dravarix.Core.Elements.Design;

namespace Dravarix.Core.Elements.Helper
{
    internal abstract class CurvedStructuralElement : StructuralCatalogDefinedElement, ICurvedStructuralElement
    {
        protected CurvedStructuralElement(DbElement dbElement, DbElementType expectedType) 
            : base(dbElement, expectedType)
        {
        }

        public ISpine Spine
        {
            get
            {
                // Only the first SPINE member is used. An invalid result means the section has no
                // spine, and null is returned.
                var spineElement = DbElement.FirstMember(DbElementTypeInstance.SPINE);
                if (spineElement.IsValid == false)
                    return null;

                return (ISpine)AvevaElementFactory.GetOrNull(spineElement);
            }
        }

        /// <summary>
        /// A section without a spine counts as not a single straight line.
        /// </summary>
        public bool IsSingleStraightLine => Spine?.IsSingleStraightLine ?? false;

        public override IOrientation Orientation 
        { 
            // Z follows the start-to-end chord and Y comes from the spine's Y direction. The
            // setter is unsupported because orientation is always derived.
            get => OrientationFactory.CreateWithYZ(new Direction(StartPosition, EndPosition), Spine.YDirection); 
            set => throw new System.NotSupportedException();
        }

        #region Position
        public IPosition StartPosition
        {
            get => DbElement.GetWorldPosition(DbAttributeInstance.POS);
            set => DbElement.SetWorldPosition(DbAttributeInstance.POS, value);
        }

        public IPosition EndPosition
        {
            // Falls back to the element's own `Position` when there is no spine or the spine has
            // no end.
            get => Spine?.End?.Position ?? Position;
            // The world position is converted into the element's local frame before it is stored
            // on the spine end.
            set => Spine.End.LocalPosition  = value.WorldToElement(DbElement);
        }
        #endregion

        public string GenericType 
        {
            get => DbElement.GetString(DbAttributeInstance.GTYP);
            // Private setter. It is reached only from `OnSpecificationComponentSet`.
            private set => DbElement.SetAttribute(DbAttributeInstance.GTYP, value);
        }

        public Base.Catalog.Elements.Helper.IPLines PLines => throw new System.NotSupportedException("PLines for Curved Sections not available, since a proper implementation of orientations is required");

        public IJointLike StartJoint 
        { 
            get => DbElement.GetElement<IJointLike>(DbAttributeInstance.JOIS);
            set => DbElement.SetAttribute(DbAttributeInstance.JOIS, value);
        }

        public IJointLike EndJoint 
        { 
            get => DbElement.GetElement<IJointLike>(DbAttributeInstance.JOIE); 
            set => DbElement.SetAttribute(DbAttributeInstance.JOIE, value);
        }


        public ISpine CreateOnlySpine() 
        {
            // Guards against a second spine, because `Spine` and the position properties read only
            // the first one.
            if (DbElement.FirstMember(DbElementTypeInstance.SPINE).IsValid)
                throw new System.InvalidOperationException("The GENSEC already has a SPINE member");
            return CreateAsLastMember<ISpine>(DbElementTypeInstance.SPINE);
        }

        public IJustificationLineDatum CreateJustificationLineDatum()
        {
            return CreateAsLastMember<IJustificationLineDatum>(DbElementTypeInstance.JLDATUM);
        }

        public IBoundedLine ToBoundedLine()
        {
            var spine = Spine;
            // Without a usable straight spine line, a zero-length line from `Position` to itself
            // is returned.
            var line = spine?.AsStraightLine
                ?? (Position.AsBoundedLineTo(Position));
            
            // The fallback direction is set only when a spine exists, because `Orientation` reads
            // `Spine.YDirection`.
            if (spine != null)
                line.FallbackDirection = Orientation.Z;
            return line;
        }

        protected override void OnSpecificationComponentSet(ICatSpec value)
        {
            // Keeps GTYP in step with the spec. A null spec, or one without a generic type, stores
            // an empty string.
            GenericType = value?.GenericTypeOrEmpty ?? "";
        }
    }
}
