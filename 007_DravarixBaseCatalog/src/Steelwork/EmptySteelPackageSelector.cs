/*
 * A single shared selector, reached through Default, whose packages are combined from the counter
 * coupling brick alone.
 */
using Dravarix.Base.Catalog.Combination;
using Dravarix.Base.Catalog.Steelwork.Coupling;

namespace Dravarix.Base.Catalog.Steelwork
{
    public class EmptySteelPackageSelector : SteelPackageSelector
    {
        public static EmptySteelPackageSelector Default { get; } = new EmptySteelPackageSelector();

        private EmptySteelPackageSelector() : base(new IBrick[] { CounterCouplingBrick.Default })
        {

        }
    }
}
