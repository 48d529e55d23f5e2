/*
 * Gathers the short string codes for design parameters in one place, so code can refer to them by
 * name instead of repeating the literals.
 */
namespace Dravarix.Base.Catalog.Builder
{
    public static class DesignParameterKeys
    {
        public const string Cutback = "CUTB";
        public const string CutbackSize = "SIZE";
        public const string IsBracing = "BRAC";
        public const string BracingAngle = "BETA";
        /// <summary>
        /// Unlike the const keys, these three have public setters. Any code can reassign them at
        /// run time, and every later reader then sees the new key.
        /// </summary>
        public static string PipeShoePipeClearance { get; set; } = "PSPC";
        public static string PipeShoeCenterlineDistance { get; set; } = "PSCL";
        public static string LinkageStart { get; set; } = "LSDP";
        /// <summary>
        /// Get-only static properties cannot be changed, but unlike const values they are read at
        /// run time rather than compiled into calling code.
        /// </summary>
        public static string RodLength { get; } = "RODL";
        public static string RotationZ { get; } = "ROTZ";

        public const string AttachedWidth = "AWID";
        public const string AttachedInnerWidth = "IWID";
        public const string AttachedDepth = "ADEP";

        public const string OwningWidth = "OWID";
        public const string OwningHalfWidth = "OHWI";
        public const string OwningDepth = "ODEP";
        public const string OwningFlangeThickness = "OFLG";
        public const string SlidePad = "SPTK";

        public const string NominalBore = "NB";
        public const string OutsideDiameter = "POD";
        public static string PipewiseClampSpread { get; } = "GAPX";
        public const string PipeClearance = "PCDP";
        public const string CenterlineDistance = "CLDP";
        public const string PipewiseOffset = "OFFX";
        public const string OrthogonalOffset = "OFFY";
        public const string InlayThickness = "BADI";
        public const string InlayWidth = "BABR";
    }
}
