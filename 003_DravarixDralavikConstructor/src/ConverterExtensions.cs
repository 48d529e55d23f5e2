/*
 * Helpers that map DRALAVIK part data onto Habitus construction parts. Every SetPosition variant
 * goes through one method. That method adds up a Z value from the source part's Z, its E_Dim, an
 * optional design parameter and any template parameters, each weighted by a factor. It then stores
 * the negated sum as the part's Z and keeps X and Y. The orientation helpers rebuild an
 * orientation from swapped or mirrored axes, the RequestNut overloads forward to the shared nut
 * coordinator, and the string helpers read 1-based digit ranges or characters. IntermediatePart is
 * an IPart built from explicit values or from a parameter list, with unset measures defaulting to
 * 0 or NaN.
 */
namespace Dravarix.Dralavik.Constructor
{
    using System;
    using DRALAVIK.Support.Interface;
    using Dravarix.Habitus.Model.Catalogs;
    using System.Windows.Media.Media3D;
    using Dravarix.Habitus.Geometry;
    using System.Linq;

    /// <summary>
    /// Weight and index used by SetPosition: Factor multiplies the parameter found at Index, so a
    /// negative Factor subtracts that parameter.
    /// </summary>
    internal class Pair
    {
        public double Factor { get; }
        public int Index { get; }
        public Pair(double factor, int index)
        {
            this.Factor = factor;
            this.Index = index;
        }
    }
    internal static class ConverterExtensions
    {
        /// <summary>
        /// True only when the part is an IntermediatePart or derives from it.
        /// </summary>
        internal static bool IsSinglePart(this IPart part)
        {
            return part is IntermediatePart;
        }

        /// <summary>
        /// Worked case: Z = 100, eFactor = 1, E_Dim = 20, no desp, and one Pair(-1, 4) where
        /// template parameter 4 is 30, gives z = 100 + 20 - 30 = 90 and a position of (X, Y, -90).
        /// </summary>
        internal static void SetPosition(this ConstructionPart cPart, IPart part, double eFactor, Pair desp, params Pair[] paras)
        {
            double z = part.Position.Z;
            // An eFactor within 0.001 of zero counts as zero, so the plain Z variants never read
            // E_Dim.
            if (Math.Abs(eFactor) > 0.001)
            {
                z += eFactor * part.E_Dim;
            }
            if (desp != null)
            {
                // desp indexes this construction part's own DesignParameters, which must already
                // be filled, while paras below index the template's fixed Parameters.
                z += desp.Factor * cPart.DesignParameters[desp.Index];
            }
            foreach (Pair p in paras)
            {
                z += p.Factor * cPart.Template.Parameters[p.Index];
            }
            // Z is stored negated, while X and Y are copied from the source part unchanged.
            cPart.Position = new Point3D(part.Position.X, part.Position.Y, -z);
        }

        internal static void SetPositionAtZ(this ConstructionPart cPart, IPart part)
        {
            cPart.SetPosition(part, 0, null);
        }

        internal static void SetPositionAtZPlusE(this ConstructionPart cPart, IPart part)
        {
            cPart.SetPosition(part, 1, null);
        }

        internal static void SetPositionAtZPlusDesp(this ConstructionPart cPart, IPart part, int despId)
        {
            cPart.SetPosition(part, 0, new Pair(1, despId));
        }

        internal static void SetPositionAtZPlusPara(this ConstructionPart cPart, IPart part, int paraId, double factor = 1)
        {
            cPart.SetPosition(part, 0, null, new Pair(factor, paraId));
        }

        internal static void SetPositionAtZMinusPara(this ConstructionPart cPart, IPart part, int paraId, double factor = 1)
        {
            cPart.SetPosition(part, 0, null, new Pair(-factor, paraId));
        }

        internal static void SetPositionAtZAndParas(this ConstructionPart cPart, IPart part, params int[] paraIds)
        {
            // The sign of each int gives the direction: -5 becomes Pair(-1, 5) and subtracts
            // template parameter 5, while 5 adds it. Math.Sign(0) is 0, so index 0 always
            // contributes nothing through this overload.
            cPart.SetPosition(part, 0, null, paraIds.Select(p => new Pair(Math.Sign(p), Math.Abs(p))).ToArray());
        }

        internal static void SetPositionAtZAndParas(this ConstructionPart cPart, IPart part, params Pair[] paras)
        {
            cPart.SetPosition(part, 0, null, paras);
        }

        internal static void SetPositionAtZPlusDesp3AndParas(this ConstructionPart cPart, IPart part, double desp3Factor, params Pair[] paras)
        {
            // Design parameter 3 is where SupportBuilder stores the variant number, so this adds
            // that value scaled by desp3Factor.
            cPart.SetPosition(part, 0, new Pair(desp3Factor, 3), paras);
        }

        internal static void SwitchXAndYOrientation(this ConstructionPart part)
        {
            // Keeps the current Z axis and passes the old X axis as the Y direction, so X and Y
            // trade places.
            part.Orientation = Orientation.FromZAndAdjustedY(part.Orientation.Z, part.Orientation.X);
        }

        internal static void InvertZOrientation(this Construction part)
        {
            Dravarix.Habitus.Geometry.Orientation orient = part.Orientation;
            // Negates the Z component of the Z axis and the Y component of the Y axis, then
            // rebuilds. It takes a Construction, so SupportBuilder can apply it to a whole group.
            part.Orientation = Orientation.FromZAndAdjustedY(new Vector3D(orient.Z.X, orient.Z.Y, -orient.Z.Z), new Vector3D(orient.Y.X, -orient.Y.Y, orient.Y.Z));
        }

        internal static void RequestNut(this ConstructionPart cPart, int size, double zOffset, int shiftFactor = 0, bool rotateBy90Degree = false)
        {
            // Passes the part itself as the reference for zOffset. The overload below passes an
            // absolute position and does not use cPart.
            Dravarix.Dralavik.Constructor.Coordination.Coordinators.Nuts.RequestNutAt(size, cPart, zOffset, shiftFactor, rotateBy90Degree);
        }

        internal static void RequestNut(this ConstructionPart cPart, int size, Point3D position, int shiftFactor = 0)
        {
            Dravarix.Dralavik.Constructor.Coordination.Coordinators.Nuts.RequestNutAt(size, position, shiftFactor);
        }

        internal static int GetDigit(this string orderNumber, int from, int? to = null)
        {
            int digit;
            try
            {
                // Positions are 1-based and inclusive, and with to omitted a single digit is read.
                // For "421005", GetDigit(1, 2) parses Substring(0, 2) = "42" and returns 42.
                // Out-of-range positions, non-numeric text or a null string all throw here and
                // give -1.
                digit = Int32.Parse(orderNumber.Substring(from - 1, (to ?? from) - from + 1));
            }
            catch
            {
                digit = -1;
            }
            return digit;
        }

        internal static char GetChar(this string orderNumber, int position)
        {
            // Also 1-based, but unlike GetDigit an out-of-range position throws to the caller.
            return orderNumber[position - 1];
        }
    }

    internal class IntermediatePart : IPart
    {
        /// <summary>
        /// Point whose coordinates are all 0, so Position and Offset3DFromPipeCenter are never null
        /// and add nothing in SetPosition.
        /// </summary>
        class DralavikDummyPoint : IPoint
        {
            public double X { get; }
            public double Y { get; }
            public double Z { get; }
        }
        public string Dimension { get; } = "";
        public IPoint Position { get; } = new DralavikDummyPoint();
        public string PartNo { get; }
        public string OrderPartNo => this.PartNo;
        public double E_Dim { get; }
        public string Description { get; } = "";
        public double Length { get; }
        public double Width { get; }
        public bool UseExtension { get; }
        public int Ori { get; }
        public int Ori_Bottom { get; }
        public int Rot90 { get; }
        public int No { get; }
        public ICoorSys CoorSys { get; }
        public double Weight { get; }
        public string Material { get; }
        public int TopCon { get; }
        public int BotCon { get; }
        public double PipeDiameter { get; }
        public double Preset { get; }
        public double ActTrvl { get; }
        public bool WithLug { get; }
        public IPoint Offset3DFromPipeCenter { get; } = new DralavikDummyPoint();
        public CatalogItem CatalogItem { get; }
        /// <summary>
        /// Always NaN for intermediate parts.
        /// </summary>
        public double DB_Width => Double.NaN;

        public IntermediatePart(string partNo, double? eDim, double? length, double? width)
        {
            // A missing eDim becomes 0, so it adds nothing to Z. A missing length or width becomes
            // NaN, which TryGetCatalogItem treats as absent.
            this.PartNo = partNo ?? throw new ArgumentNullException("partNo");
            this.E_Dim = eDim ?? 0;
            this.Length = length ?? Double.NaN;
            this.Width = width ?? Double.NaN;
        }
        public IntermediatePart(SingleParts.IDralavikPart part, System.Collections.Generic.IEnumerable<SingleParts.IParameter> parameters)
        {
            // Materialized once because the list is searched many times below.
            var lparams = parameters.ToList();
            this.PartNo = part.Caption;
            // Only the first parameter of each type is used, and a missing E gives 0.
            this.E_Dim = lparams.FirstOrDefault(p => p.Type == SingleParts.ParameterType.E)?.Value ?? 0;
            // The sign flips whenever any InvertE parameter is present, whatever its value.
            if (lparams.Any(p => p.Type == SingleParts.ParameterType.InvertE))
            {
                this.E_Dim = -1 * this.E_Dim;
            }
            this.Length = lparams.FirstOrDefault(p => p.Type == SingleParts.ParameterType.Length)?.Value ?? Double.NaN;
            this.Width = lparams.FirstOrDefault(p => p.Type == SingleParts.ParameterType.Width)?.Value ?? Double.NaN;
            // True only when a UseExtension parameter exists with a value above 0. A missing one
            // compares null > 0, which is false.
            this.UseExtension = lparams.FirstOrDefault(p => p.Type == SingleParts.ParameterType.UseExtension)?.Value > 0;
            // SupportBuilder uses this item directly when it is non-null and then skips the
            // catalog name lookup.
            this.CatalogItem = part.GetItemFor(lparams);
            // The cast truncates toward zero, so 2.7 becomes 2.
            this.Ori = (int)(lparams.FirstOrDefault(p => p.Type == SingleParts.ParameterType.Ori)?.Value ?? 0);
            this.Ori_Bottom = (int)(lparams.FirstOrDefault(p => p.Type == SingleParts.ParameterType.OriBottom)?.Value ?? 0);
            this.Rot90 = (int)(lparams.FirstOrDefault(p => p.Type == SingleParts.ParameterType.Rot90)?.Value ?? 0);
            this.No = (int)(lparams.FirstOrDefault(p => p.Type == SingleParts.ParameterType.No)?.Value ?? 0);
        }
    }
}
