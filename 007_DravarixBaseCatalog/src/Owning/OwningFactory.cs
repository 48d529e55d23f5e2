/*
 * Builds owning objects that describe what a pipe point or a steel joint is attached to. Both
 * GetFor overloads inspect the owning element. A section gives a section owning, an element that
 * AsWall turns into a wall gives a wall owning, and anything else gives an empty owning. For a
 * pipe point in the empty case, the tail position, pipe base type and clamping width are resolved
 * from registered packages, the fallbacks and the point's attas.
 */
using Dravarix.Base.Addin.Elements;
using Dravarix.Base.Catalog.Combination;
using Dravarix.Base.Catalog.Elements;
using Dravarix.Base.Catalog.Elements.Helper;
using Dravarix.Base.Catalog.PipeSupport;
using Dravarix.Base.Catalog.Pipework;
using System;
using System.Linq;

namespace Dravarix.Base.Catalog.Owning
{
    public static class OwningFactory
    {
        public static IPipeOwning GetFor(IPipePoint pipePoint, double? fallbackPipeClearance, PipeBaseType fallbackPipeBase)
        {
            // An unusable element is reported as an ArgumentNullException on pipePoint.
            if (!pipePoint.Element.IsUsable())
            {
                throw new ArgumentNullException(nameof(pipePoint));
            }

            var owningElement = GetOwningElementOrNull(pipePoint);

            if (owningElement is IAddinSectionElement section)
            {
                return new SectionPipeOwning(pipePoint, section);
            }

            if (owningElement.AsWall() is { } wall)
            {
                return new WallPipeOwning(pipePoint, wall);
            }

            // A stored tail position wins. Otherwise it is calculated with the given clearance, or
            // 150 if none is given.
            var tailPosition = pipePoint.TailPosition ?? pipePoint.CalculateTailPosition(fallbackPipeClearance ?? 150);
            var id = pipePoint.GetIdOrNull();
            // Candidate packages are the filterable packages whose Id equals the pipe point's id.
            var packages = PipePackageRegistry.AllFilterablePackages.Where(p => p.Id.Equals(id)).ToArray();

            IPackage? package = null;
            PipeEndBrick? endBrick = null;
            PipeBaseType? pipeBaseType = null;

            // First pass: keep fallbackPipeBase if some candidate's first PipeEndBrick belongs to
            // it, and take that candidate.
            foreach (var candidate in packages)
            {
                endBrick = candidate.Bricks.OfType<PipeEndBrick>().FirstOrDefault();
                if (endBrick != null && fallbackPipeBase.PipeEndBricks.Contains(endBrick))
                {
                    package = candidate;
                    pipeBaseType = fallbackPipeBase;
                    break;
                }
            }

            // Second pass, when no candidate matched: take the first package and use the base type
            // in PipeBaseTypes.All that lists its end brick. If no base type is found, use
            // fallbackPipeBase with its first end brick, or DefaultFallback's first end brick if
            // that yields none.
            if (package == null)
            {
                package = packages.FirstOrDefault();
                endBrick = package?.Bricks.OfType<PipeEndBrick>().FirstOrDefault();

                if (endBrick != null)
                {
                    pipeBaseType = PipeBaseTypes.All.FirstOrDefault(bt => bt.PipeEndBricks.Contains(endBrick));
                }

                if (pipeBaseType == null)
                {
                    pipeBaseType = fallbackPipeBase;
                    endBrick = pipeBaseType?.PipeEndBricks?.FirstOrDefault() ?? PipeBaseTypes.DefaultFallback.PipeEndBricks.First();
                }
            }

            double? clampingWidth = null;
            // There is no break, so the last atta with a "WIDT" design parameter sets the width.
            foreach (var atta in pipePoint.AllAttas)
            {
                if (atta.DesignParameter.TryGetValue("WIDT", out var width))
                {
                    clampingWidth = width;
                }
            }

            // Without any "WIDT" parameter, the end brick's fallback clamping width is used.
            clampingWidth ??= endBrick.FallbackClampingWidth;

            return new EmptyPipeOwning(pipePoint, tailPosition, pipeBaseType, clampingWidth.Value);
        }

        public static ISteelOwning GetFor(IAddinJointElement joint, IAddinSectionElement? attached = null)
        {
            // The joint's own attached section is used when none is passed in.
            attached ??= joint.Attached;

            // Only attached is checked, even though the message names both the joint and the
            // attached section.
            if (!attached.IsUsable())
            {
                throw new ArgumentNullException($"Neither joint »{joint}« nor attached »{attached}« is usable.");
            }

            // The owner is taken from the joint, not from the attached section.
            var owningElement = joint.OwningOrNull;

            if (owningElement is IAddinSectionElement section)
            {
                return new SectionSteelOwning(attached, section, joint);
            }

            if (owningElement.AsWall() is { } wall)
            {
                return new WallSteelOwning(attached, wall, joint);
            }

            return new EmptySteelOwning(attached, joint);
        }

        private static IAddinElement? GetOwningElementOrNull(IPipePoint pipePoint)
        {
            // Null when the pipe point has no element or that element has no owner.
            return pipePoint.Element?.OwningOrNull;
        }

        /// <summary>
        /// Resolved once, when the type is initialised, from the "WALL" identifier.
        /// </summary>
        public static IPLineIdentifier WallPLine { get; } = CatalogConfiguration.PLineResolver.GetPLineIdentifier("WALL");
    }
}
