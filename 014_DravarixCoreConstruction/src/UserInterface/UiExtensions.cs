using System.Linq;
using System.Windows.Forms;
using Dravarix.Base.Catalog.Combination;
using Dravarix.Base.Catalog.UserInterface;
using Dravarix.Base.Catalog.ConnectionPoint;

namespace Dravarix.Core.Construction.UserInterface
{
    /// <summary>
    /// Provides extension methods for pml forms.
    /// </summary>
    public static class UiExtensions
    {
        /// <summary>
        /// Refreshes elements of the <paramref name="combo"/> box with respect to passed <paramref name="point"/>.
        /// </summary>
        /// <param name="combo">The ComboBox to refresh.</param>
        /// <param name="point">The anchor connection point.</param>
        public static void RefreshWith(this PackageComboBox combo, IConnectionPoint point)
        {
            if (point is null)
            {
                combo.RefillWith(new IPackage[] { }, null);
            }
            else
            {
                combo.RefillWith(point.Data.AvailableUserPackages.Cast<IPackage>().ToArray(), point.Data.SelectedPackage as IPackage);
            }

            combo.Enabled = combo.Items.Count > 0;
        }

        /// <summary>
        /// Hook for a duplicate check in the <paramref name="combo"/>; currently does nothing.
        /// </summary>
        /// <param name="combo">The ComboBox to check.</param>
        public static void CheckForDuplicates(this PackageComboBox combo)
        {
        }

    }
}
