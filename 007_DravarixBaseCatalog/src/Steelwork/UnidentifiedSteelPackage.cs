/*
 * Provides one shared steel package through Instance. Its caption doubles as the name of a
 * fallback identifier with the no-item picture, and that identifier is wrapped as the package's
 * row identifier.
 */
using Dravarix.Base.Catalog.Combination;
using Dravarix.Base.Catalog.Identification;
using Dravarix.Base.Utils;

namespace Dravarix.Base.Catalog.Steelwork
{
    public class UnidentifiedSteelPackage : SteelPackage
    {
        public static IPackage Instance { get; } = new UnidentifiedSteelPackage();

        private UnidentifiedSteelPackage()
            : base()
        {
            Caption = "UnidentifiedSteelBrickRowInfo";
            Id = new RowIdentifier(
                Identification.Identification.AddFallbackIdentifier(Caption, Picturing.GetNoItem)
            );
        }

        public override string Caption { get; }
    }
}
