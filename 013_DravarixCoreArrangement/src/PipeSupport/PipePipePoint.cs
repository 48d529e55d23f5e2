/*
 * Pipe point for a pipe atta grouped with its related attas. It reports bore, diameter and
 * orientation from the atta, can rotate the atta and flip its direction, and builds a row
 * identifier from the catalogue identifiers of the whole group.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Dravarix.Base.Addin.Elements;
using Dravarix.Base.Catalog;
using Dravarix.Base.Catalog.Elements;
using Dravarix.Base.Catalog.Identification;
using Dravarix.Base.Catalog.Pipework.Build;
using Dravarix.Base.Catalog.Pipework.Inlay;
using Dravarix.Base.Catalog.PipeSupport;
using Dravarix.Base.Geometry;
using Dravarix.Core.Arrangement.Identification;
using Dravarix.Core.Elements.Helper;
using pack = Dravarix.Base.Catalog.Pipework.Build.EmptyPackages;

namespace Dravarix.Core.Arrangement.PipeSupport
{
    internal class PipePipePoint : AvevaPipePoint
    {
        private IPipeAttaLike Atta { get; }

        public override double Bore => Atta.NominalDiameter;
        public override double PipeOutsideDiameter => Atta.OutsideDiameter;

        public override IOrientation? Orientation => Atta.Orientation;

        public override IBoundedLine? TubingLineOrNull => Atta.GetContainingTubingOrNull()?.AsBoundedLine();

        /// <summary>
        /// Falls back to the atta's own position when p-point 1 is absent; the tail has no fallback
        /// and is null without p-point 111.
        /// </summary>
        public override IPosition HeadPosition => Atta.PPoints.Contains(1) ? Atta.PPoints[1].Position : Atta.Position;

        public override IPosition TailPosition => Atta.PPoints.Contains(111) ? Atta.PPoints[111].Position : null;

        internal PipePipePoint(IPipeAttaLike atta) : base(atta)
        {
            Atta = atta;
            // Fills AllAttas with this atta first, then the related ones from AttaCollector.
            RecollectAttas();
            InlayCategory = AvevaInlay.Reconstruct(atta);
        }

        private void RecollectAttas()
        {
            AllAttas.Clear();
            AllAttas.Add(Atta);
            foreach (var atta in AttaCollector.GetRelatedAttas(Atta))
            {
                AllAttas.Add(atta);
            }
        }

        public override void RotateTowards(IDirection? direction)
        {
            if (direction == null) throw new ArgumentNullException(nameof(direction));
            var orientation = Orientation!;
            // Rotation keeps the current X axis and uses the direction as the Z hint; a direction
            // parallel to X cannot define that plane, so the orientation is left unchanged.
            if (!orientation.X.IsAlmostSameOrOpposite(direction))
            {
                Atta.Orientation = OrientationFactory.CreateWithXZ(orientation.X, direction);
            }
        }

        public override void InvertDirection()
        {
            // Swaps the arrive and leave numbers, then negates Y in both the orientation and the
            // local axes while keeping Z, so both frames flip the same way.
            Atta.SetArriveAndLeavePointNumbers(Atta.LeavePoint.Number, Atta.ArrivePoint.Number);
            var orientation = Atta.Orientation;
            Atta.Orientation = OrientationFactory.CreateWithYZ(orientation.Y.Opposite(), orientation.Z);
            orientation = Atta.LocalAxes;
            Atta.LocalAxes = OrientationFactory.CreateWithYZ(orientation.Y.Opposite(), orientation.Z);
        }

        public override RowIdentifier? GetIdOrNull()
        {
            var packParts = new List<IIdentifier>();
            // A lone atta without a catalogue spec cannot be identified, so it falls through to
            // the empty package.
            var canIdentify = AllAttas.Count != 1
                              || AllAttas[0] is ICatalogueDefinedElement { CatSpec: { } };

            if (canIdentify)
            {
                var peers = AllAttas.OfType<ICatalogueDefinedElement>().ToList();

                foreach (var atta in AllAttas)
                {
                    if (atta is ICatalogueDefinedElement catElem)
                    {
                        // Each catalogue-defined atta is identified in the context of all its
                        // catalogue-defined peers; attas that yield no identifier are skipped.
                        var part = AvevaIdentificationRegistry.GetIdentifierOrNull(catElem, peers);
                        if (part != null)
                        {
                            packParts.Add(part);
                        }
                    }
                }
            }

            return packParts.Count > 0
                ? new RowIdentifier(packParts)
                : pack.GetEmptyPackageOrNull(CatalogConfiguration.GetRoutingType(Element))?.Id;
        }
    }
}
