/*
 * Base for panels whose height and surface justification live on a child loop element, while the
 * panel itself holds position and orientation. Both values go through the first direct loop
 * member, which is looked up again on each access. Without a loop, reads fall back to defaults and
 * writes only log an error. CreateLoop builds that loop from 2D vertices in the panel's plane, and
 * IntersectionOrNull chooses between the front and back faces the panel exposes.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Aveva.Core.Database;
using Aveva.Core.Maths.Geometry.ExtensionMethods;
using Aveva.Core.Utilities.Messaging;
using Dravarix.Base.Catalog.Elements;
using Dravarix.Base.Geometry;
using Dravarix.Base.Utils.App;
using Dravarix.Core.Attributes;
using Dravarix.Core.Elements.Design;
using Dravarix.Core.Exceptions;
using Dravarix.Core.Geometry;

namespace Dravarix.Core.Elements.Helper
{
    internal abstract class PanelLike : OrientedElement, IPanelLike, IAddinWallElement
    {
        protected PanelLike(DbElement element, DbElementType expectedType) : base(element, expectedType)
        {
        }

        private IPanelLoop Loop => this.GetDirectMembersWithType<IPanelLoop>().FirstOrDefault();

        public double Height
        {
            get
            {
                try
                {
                    return DbElement.GetDouble(DbAttributeInstance.LOHE);
                }
                catch (PdmsException e)
                {
                    // Only an invalid-attribute error triggers the fallback, which uses the loop
                    // height, or 0 when there is no loop. Any other error is rethrown.
                    if (!AvevaExceptionHandling.IsInvalidAttributeError(e)) throw;

                    return Loop?.Height ?? 0;
                }
            }
            set
            {
                var loop = Loop;
                if (loop != null)
                    loop.Height = value;
                else
                    DravarixLog.Error(
                        $"Cannot set loop height for »{Name}«: No Panel Loop (PLOO) element exists.");
            }
        }

        public SurfaceJustification SurfaceJustification
        {
            // With no loop, the getter reports DownwardsAtBottom, the same value CreateLoop
            // stores.
            get => Loop?.SurfaceJustification ?? SurfaceJustification.DownwardsAtBottom;
            set
            {
                var loop = Loop;
                if (loop != null)
                    loop.SurfaceJustification = value;
                else
                    DravarixLog.Error(
                        $"Cannot set surface justification for »{Name}«: No Panel Loop (PLOO) element exists.");
            }
        }

        public IEnumerable<IWallFace> Faces
        {
            get
            {
                yield return new PanelWallFace(this, PanelSide.Front);
                yield return new PanelWallFace(this, PanelSide.Back);
            }
        }

        public void CreateLoop(double height, params IXYPosition[] vertices)
        {
            var loop = this.CreateAsLastMember<IPanelLoop>(DbElementTypeInstance.PLOOP);
            loop.Height = height;
            loop.SurfaceJustification = SurfaceJustification.DownwardsAtBottom;

            var position = Position;
            var orientation = Orientation;
            foreach (var vertex in vertices)
            {
                // Vertex coordinates are local to the panel. For example, vertex (1000, 500)
                // becomes the panel position moved 1000 along orientation X and 500 along
                // orientation Y.
                var p = position.Offset(orientation.X, vertex.X).Offset(orientation.Y, vertex.Y);
                loop.CreateVertex(p);
            }
        }

        public PickedWallFace IntersectionOrNull(IUnboundedLine line)
        {
            var frontFace = new PanelWallFace(this, PanelSide.Front);
            var backFace = new PanelWallFace(this, PanelSide.Back);

            var frontPosition = line.IntersectionOrNull(frontFace.Plane);
            var backPosition = line.IntersectionOrNull(backFace.Plane);
            if (frontPosition == null && backPosition == null) return null;
            if (frontPosition == null) return new PickedWallFace(backFace, backPosition);
            if (backPosition == null) return new PickedWallFace(frontFace, frontPosition);
            // When both planes are hit at almost the same point, the front face is returned.
            if (frontPosition.EqualsAlmost(backPosition)) return new PickedWallFace(frontFace, frontPosition);
            // Otherwise the face the line reaches first along its own direction is returned. An
            // angle above 90 between the front-to-back vector and the line direction means the
            // back point comes before the front point.
            if (Math.Abs(frontPosition.AsDirectionTo(backPosition).Angle(line.Direction)) > 90)
                return new PickedWallFace(backFace, backPosition);
            return new PickedWallFace(frontFace, frontPosition);
        }
    }
}
