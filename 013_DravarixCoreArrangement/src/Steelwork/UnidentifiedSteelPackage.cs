/*
 * Singleton placeholder package reached through Instance, which the private constructor keeps the
 * only object of this class. Its fixed caption also yields its single fallback row identifier.
 */
using Dravarix.Core.Arrangement.Identification;

namespace Dravarix.Core.Arrangement.Steelwork
{
    public class UnidentifiedSteelPackage : SteelPackage
    {
        public static SteelPackage Instance { get; } = new UnidentifiedSteelPackage();

        public override string Caption { get; }

        private UnidentifiedSteelPackage()
            : base(null)
        {
            Caption = "UnidentifiedSteelBrickRowInfo";

            Id = new RowIdentifier(new IIdentifier[] { Identification.Identification.AddFallbackIdentifier(Caption) });
        }
    }
}
