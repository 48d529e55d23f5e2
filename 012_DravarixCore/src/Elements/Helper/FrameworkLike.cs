/*
 * Wraps a framework-like container element and creates its structural children, each appended as
 * the last member. Purpose and description map to the PURP and DESC attributes. `CreateSection`
 * builds a straight generic section with its spine, end cut normals, optional end joints and
 * catalogue blueprint, in that order.
 */
using Aveva.Core.Database;
using Dravarix.Base.Addin.Elements;
using Dravarix.Base.Catalog.Infrastructure;
using Dravarix.Base.Geometry;
using Dravarix.Core.Elements.Design;

namespace Dravarix.Core.Elements.Helper
{
    internal class FrameworkLike : Element, IFrameworkLike
    {
        internal FrameworkLike(DbElement element, DbElementType expectedType)
            : base(element, expectedType)
        {}

        public string Purpose
        {
            get => DbElement.GetString(DbAttributeInstance.PURP);
            // PURP is written as a word attribute, while DESC below is written as a plain text
            // attribute.
            set => DbElement.SetWordAttribute(DbAttributeInstance.PURP, value);
        }

        public string Description
        {
            get => DbElement.GetString(DbAttributeInstance.DESC);
            set => DbElement.SetAttribute(DbAttributeInstance.DESC, value);
        }

        private IStraightStructuralGenericSection CreateStraightGenericSection(IPosition start, IPosition end, IDirection topDirection)
        {
            IStraightStructuralGenericSection genericSection = CreateAsLastMember<IStraightStructuralGenericSection>(DbElementTypeInstance.GENSEC);
            // The spine is created right away, so the section has start and end geometry before
            // cuts and joints are applied.
            genericSection.CreateSpine(start, end, topDirection);
            return genericSection;
        }

        public ISectionLike CreateSection(IPosition start, IPosition end, IDirection topDirection, IBlueprint blueprint, bool withJoints = true)
        {
            ISectionLike section = CreateStraightGenericSection(start, end, topDirection);
            var direction = start.AsDirectionTo(end);

            // Both cut normals point inward along the member. For start (0,0,0) and end
            // (1000,0,0), the start normal is +X and the end normal is -X.
            section.StartCutNormal = direction;
            section.EndCutNormal = direction.Opposite();

            if (withJoints) {
                // Each joint is created with a null first argument, one for the start mask and one
                // for the end mask.
                section.CreateJoint(null, Base.Catalog.Elements.Helper.ConnectionSide.StartMask);
                section.CreateJoint(null, Base.Catalog.Elements.Helper.ConnectionSide.EndMask);
            }

            // The blueprint is assigned last, after the geometry and joints exist.
            section.Blueprint = blueprint;
            return section;
        }

        public IText CreateText() => CreateAsLastMember<IText>(DbElementTypeInstance.TEXT);

        /// <summary>
        /// Creates a PNODE child first, then the primary joint inside that node.
        /// </summary>
        public IPrimaryJointLike CreatePrimaryJoint() => CreateAsLastMember<IPrimaryNode>(DbElementTypeInstance.PNODE).CreatePrimaryJoint();

        public IFreeDesignElement CreateFreeFixing() => CreateAsLastMember<IFreeDesignElement>(DbElementTypeInstance.FIXING);

        public IPanel CreatePanel() => CreateAsLastMember<IPanel>(DbElementTypeInstance.PANEL);
    }
}
