/*
 * Holds string keys for design parameters. Each is const, so its value is compiled into every
 * assembly that uses it, and changing a value means rebuilding those assemblies.
 */
using Dravarix.Base.Geometry;
using Dravarix.Base.Catalog.Configuration;
using Dravarix.Base.Catalog.Identification;

namespace Dravarix.Base.Catalog.Builder
{
    public static class DepreciatedAttaDataset
    {
        public const string NominalBore = "DN";
        public const string OwningWidth = "WIDT";
        public const string OwningAltWidth = "BIDT";
        public const string OwningHalfWidth = "FGAP";
        public const string OwningFlangeThickness = "THIC";
        public const string OwningDepth = "DEPT";
        /// <summary>
        /// Same key text as StartConnectorDesignParameters.OuterConnectorSpan, so in one shared
        /// dictionary both names address the same entry.
        /// </summary>
        public const string AttachedWidth = "SPAN";
        public const string ClampCount = "SCNU";
        public const string ClampMaxWidth = "SCBR";
        public const string ClampTotalLength = "SCGL";
        public const string PipeClearance = "HEIG";
        public const string PipewiseOffset = "MOVE";
        public const string OrthogonalOffset = "OFF";
    }
}
