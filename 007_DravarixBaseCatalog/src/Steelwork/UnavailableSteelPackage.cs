/*
 * Provides one shared steel package through Instance. Its caption also names a fallback identifier
 * that uses the no-item picture, and the package wraps that identifier in a row identifier.
 */
using Dravarix.Base.Catalog.Combination;
using Dravarix.Base.Catalog.Identification;
using Dravarix.Base.Utils;

namespace Dravarix.Base.Catalog.Steelwork
{
    public class UnavailableSteelPackage : SteelPackage
    {
        public static IPackage Instance { get; } = new UnavailableSteelPackage();

        private UnavailableSteelPackage()
            : base()
        {
            Caption = "UnavailableSteelBrickRowInfo";
            Id = new RowIdentifier(
                Identification.Identification.AddFallbackIdentifier(Caption, Picturing.GetNoItem)
            );
        }

        public override string Caption { get; }
    }
}
