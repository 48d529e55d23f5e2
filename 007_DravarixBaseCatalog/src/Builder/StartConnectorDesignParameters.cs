/*
 * Holds string keys for start connector design parameters. Each is const, so its value is compiled
 * into every assembly that uses it, and changing it means rebuilding them.
 */
using Dravarix.Base.Catalog.Elements.Helper;
using Dravarix.Base.Catalog.Identification.Reconstruction;
using Dravarix.Base.Catalog.Identification.Reconstruction.Reconstructor;
using Dravarix.Base.Catalog.Profiles;
using Dravarix.Base.Geometry;

namespace Dravarix.Base.Catalog.Builder
{
    public static class StartConnectorDesignParameters
    {
        public const string AttachedWidth = "AWID";
        public const string AttachedDepth = "ADEP";
        public const string AttachedFlange = "AFLG";
        public const string PlateThickness = "PLTK";
        public const string LengthA = "LENA";
        public const string LengthB = "LENB";
        public const string LengthC = "LENC";
        /// <summary>
        /// Same key text as DepreciatedAttaDataset.AttachedWidth, so a dictionary holding both key
        /// sets treats them as one entry.
        /// </summary>
        public const string OuterConnectorSpan = "SPAN";
        public const string OffsetX = "OFFX";
    }
}
