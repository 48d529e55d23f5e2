/*
 * Section owning for a pipe point, with Side fixed to PipeSupport. The touch point is the pipe
 * point's position projected onto the requested pLine.
 */
using Dravarix.Base.Catalog.Elements;
using Dravarix.Base.Catalog.Elements.Helper;
using Dravarix.Base.Catalog.PipeSupport;
using Dravarix.Base.Geometry;
using System;

namespace Dravarix.Base.Catalog.Owning
{
    internal class SectionPipeOwning : SectionOwning, IPipeOwning
    {
        public SectionPipeOwning(IPipePoint pipePoint, IAddinSectionElement owning)
            : base(owning)
        {
            PipePoint = pipePoint;
            Side = ConnectionSide.PipeSupport;
        }

        private IPipePoint PipePoint { get; }

        public override IPosition GetTouchOn(IPLineIdentifier identifier)
        {
            // Sections need a pLine, so a null identifier throws.
            if (identifier is null)
            {
                throw new ArgumentException($"For Owning Sections, a valid pLine is required, not »{identifier}«");
            }

            // The pLine is extended without bounds, so the projected point may lie beyond its
            // start or end.
            return PLines[identifier].ToUnboundedLine().NearestPointTo(PipePoint.Position);
        }
    }
}
