/*
 * Framework element with a purpose and a description that creates its contents: sections, texts,
 * primary joints, free fixings and panels.
 */
namespace Dravarix.Core.Elements.Helper
{
    public interface IFrameworkLike : IElement
    {
        string Purpose { get; set; }

        string Description { get; set; }

        /// <summary>
        /// A section is given by start and end positions, a top direction and a blueprint;
        /// withJoints stays false unless the caller passes true.
        /// </summary>
        ISectionLike CreateSection(
            Dravarix.Base.Geometry.IPosition start,
            Dravarix.Base.Geometry.IPosition end,
            Dravarix.Base.Geometry.IDirection topDirection,
            Dravarix.Base.Catalog.Infrastructure.IBlueprint blueprint,
            bool withJoints = false
            );

        Dravarix.Core.Elements.Design.IText CreateText();

        IPrimaryJointLike CreatePrimaryJoint();

        Dravarix.Core.Elements.Design.IFreeDesignElement CreateFreeFixing();

        Dravarix.Core.Elements.Design.IPanel CreatePanel();
    }
}
