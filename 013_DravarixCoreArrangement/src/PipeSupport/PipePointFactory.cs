/*
 * Creates pipe points in two ways: new attas placed on a pipe tubing or cableway at the spot
 * nearest a picked line, or wrappers around existing attas, chosen by the type of the group's
 * first atta. TryAdjustPipePointCentrally then moves and rotates a pipe point so it sits on its
 * tubing facing the best outer P-line of a section, or on the face of a wall below a hint
 * position.
 */
using System;
using System.Linq;
using Dravarix.Base.Addin.Elements;
using Dravarix.Base.Addin.Naming;
using Dravarix.Base.Catalog.Elements;
using Dravarix.Base.Catalog.Elements.Helper;
using Dravarix.Base.Catalog.PipeSupport;
using Dravarix.Base.Catalog.Profiles;
using Dravarix.Base.Geometry;
using Dravarix.Base.Utils;
using Dravarix.Core.Elements;
using Dravarix.Core.Elements.Design;
using Dravarix.Core.Elements.Design.Cabling;
using Dravarix.Core.Elements.Helper;
using Dravarix.Core.Hierarchy;
using Dravarix.Core.Utils;
using Dravarix.Base.Utils.App;

namespace Dravarix.Core.Arrangement.PipeSupport
{
    public static class PipePointFactory
    {
        public static IPipePoint CreateAttachmentPipePoint(ITubing tubing, IUnboundedLine pickLine,
            IAddinSupportElement support)
        {
            var projectedPoint = tubing.AsBoundedLine().NearestPointTo(pickLine);
            var pipeAtta = SupportFinder.CreatePipeAttaLike(tubing, projectedPoint, support);
            // A new pipe atta is its own master, and both it and its support are named before the
            // pipe point is built around it.
            pipeAtta.MasterAtta = pipeAtta;
            Namer.TryName(pipeAtta, onlyIfUnnamed: false);
            Namer.TryName(support, onlyIfUnnamed: false);
            var pipePoint = new PipePipePoint(pipeAtta);
            // Turns the new point towards Up unless its X axis is already parallel to Up.
            pipePoint.RotateTowards(Direction.Up);
            return pipePoint;
        }

        public static IPipePoint CreateRoutingAttachmentPipePoint(
            ICablingPositioningElement positioningElement, IUnboundedLine pickLine)
        {
            var projectedPoint = positioningElement.ArrivePoint.Position.AsUnboundedLine(
                positioningElement.LeavePoint.Position).NearestPointTo(pickLine);
            var routeAtta = SupportFinder.CreateRoutingAttaLike(positioningElement, projectedPoint);
            Namer.TryName(routeAtta, onlyIfUnnamed: false);
            return new CablewayPipePoint(routeAtta);
        }

        public static IPipePoint GetFor(IAddinAttaElement someAtta)
        {
            // Any atta of a group yields a point built from the first ordered atta, so the type of
            // that atta decides the subclass.
            var firstAtta = AttaCollector.GetOrderedAttas(someAtta).First();
            return firstAtta switch
            {
                IPipeAttaLike pipeAtta => new PipePipePoint(pipeAtta),
                IRouteAttachmentPoint routingAtta => new CablewayPipePoint(routingAtta),
                _ => throw new InvalidOperationException(
                    $"Element of type {firstAtta.GetAvevaType()} is not a supported pipe point.")
            };
        }

        /// <summary>
        /// Returns false when the point has no tubing line or no wall face is found. Otherwise it
        /// returns true, also when the element is neither a section nor a wall and nothing is
        /// moved.
        /// </summary>
        public static bool TryAdjustPipePointCentrally(IPipePoint pipePoint, IAddinElement element,
            IPosition hintPosition)
        {
            var tubing = pipePoint.TubingLineOrNull;
            if (tubing == null)
            {
                return false;
            }

            if (element is IAddinSectionElement section)
            {
                var bestCenterlineLine = section.AsBoundedCenterline();
                // For a section parallel to the tubing, the hint picks the spot along it;
                // otherwise the point on the centerline closest to the tubing line is used.
                var projectedPoint = bestCenterlineLine.Direction.IsAlmostSameOrOpposite(tubing.Direction)
                    ? bestCenterlineLine.NearestPointTo(hintPosition)
                    : bestCenterlineLine.NearestPointTo(tubing.ToUnboundedLine());
                var innerPoint = tubing.NearestPointTo(projectedPoint);
                var outerPoint = bestCenterlineLine.ToUnboundedLine().NearestPointTo(innerPoint);
                // Direction from the section centerline towards the tubing; the outer P-line whose
                // connection direction has the smallest angle to it is the one facing the pipe.
                var bestPLineDirection = outerPoint.AsDirectionTo(innerPoint);
                var bestPLine = ProfileProvider.GetProfileOrNull(section)!.PLines.GetAllOuter()
                    .Select(p => section.PLines[p])
                    .MinimumBy(p => bestPLineDirection.Angle(p.ConnectionDirection));
                var position = bestPLine.ToUnboundedLine().NearestPointTo(projectedPoint);
                // The point is placed on the tubing nearest the chosen P-line and rotated towards
                // that P-line's connection direction.
                var adjustedInnerPoint = tubing.NearestPointTo(position);
                var ppDirection = bestPLine.ConnectionDirection;
                pipePoint.MoveTo(adjustedInnerPoint);
                pipePoint.RotateTowards(ppDirection);
            }
            else if (element.AsWall() is { } wall)
            {
                IWallFace bestFace;
                IPosition adjustedInnerPoint;
                try
                {
                    bestFace = wall.FindFaceBelow(hintPosition);
                    adjustedInnerPoint = bestFace.Plane.NearestPointTo(hintPosition);
                }
                catch (InvalidOperationException)
                {
                    DravarixLog.Warning(
                        $"Could not find a proper connection from `{pipePoint.Element}` to wall element `{wall}`. Please try to select the wall again.");
                    return false;
                }

                var innerPoint = tubing.NearestPointTo(adjustedInnerPoint);
                var direction = bestFace.Plane.NormalDirection;
                pipePoint.MoveTo(innerPoint);
                pipePoint.RotateTowards(direction);
            }

            return true;
        }
    }
}
