/*
 * Describes a profiled section between a start joint and an end joint. It belongs to a support and
 * optionally to a shape, and exposes its direction, length, profile dimensions, P-lines and
 * settable cut normals. Its members let callers place it, rotate it, create joints for a given
 * ConnectionSide and read its cut length. The internal variant adds the raw start and end
 * positions to this public contract.
 */
using Dravarix.Base.Addin.Elements;
using Dravarix.Base.Catalog.Elements.Helper;
using Dravarix.Base.Catalog.Infrastructure;
using Dravarix.Base.Catalog.Profiles;
using Dravarix.Base.Geometry;
using System.Collections.Generic;

namespace Dravarix.Base.Catalog.Elements
{
    /// <summary>
    /// Holders of only IAddinSectionElement see Length and Direction but not the end points; this
    /// interface adds them.
    /// </summary>
    public interface IInternalAddinSectionElement : IAddinSectionElement
    {
        IPosition StartPosition { get; }

        IPosition EndPosition { get; }
    }

    public interface IAddinSectionElement : IAddinDesignElement, IAddinOrientedElement
    {
        IAddinSupportElement Support { get; }

        IAddinShapeElement ShapeOrNull { get; }

        IDirection Direction { get; }

        double Length { get; }

        bool IsLocallyMirrored { get; }

        string Description { get; }

        IDirection StartCutNormal { get; set; }

        IDirection EndCutNormal { get; set; }

        IPLines PLines { get; }

        double Depth { get; }

        double Width { get; }

        double FlangeThickness { get; }

        double WebThickness { get; }

        NormProfileType NormProfileType { get; }

        IAddinJointElement StartJoint { get; }

        IAddinJointElement EndJoint { get; }

        IAddinJointElement MasterJointOrNull { get; set; }

        IEnumerable<IAddinJointElement> PassingJoints { get; set; }

        IEnumerable<IAddinAttaElement> ConnectedAttas { get; set; }

        void Reconstitute();

        /// <summary>
        /// topDirection is optional, so a call without it passes null.
        /// </summary>
        void SetPosition(IPosition start, IPosition end, IDirection topDirection = null);

        /// <summary>
        /// side chooses which end or kind of connection the new joint represents; owning is the
        /// element it joins to.
        /// </summary>
        IAddinJointElement CreateJoint(IAddinElement owning, ConnectionSide side);

        double GetCutLength();

        void RotateTopTowards(IDirection direction);

        void RotateBy(double rotation);
    }

}
