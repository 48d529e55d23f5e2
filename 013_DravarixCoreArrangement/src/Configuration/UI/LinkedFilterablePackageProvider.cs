/*
 * A filterable package provider that copies its available packages and selection into a linked
 * PackageComboBox after each refresh. This happens while AutoComboUpdate is on, which it is from
 * construction.
 */
namespace Dravarix.Core.Arrangement.Configuration.UI
{
    using System;
    using Dravarix.Base.Catalog.Combination;
    using Dravarix.Base.Catalog.Configuration;
    using Dravarix.Core.Arrangement.Combinatorics;
    using Dravarix.Core.Arrangement.UserInterface;

    public class LinkedFilterablePackageProvider<T> : FilterablePackageProvider<T>
        where T : IPackage
    {
        public bool AutoComboUpdate { get; set; }
        
        public PackageComboBox LinkedComboBox { get; }
        
        public LinkedFilterablePackageProvider(PackageComboBox linkedComboBox)
        {
            AutoComboUpdate = true;
            LinkedComboBox = linkedComboBox;
        }

        public override void RefillWith(System.Collections.Generic.IEnumerable<T> brickRows)
        {
            // Layout on the combo box is suspended around the base refill and resumed afterwards
            // with a forced layout pass.
            LinkedComboBox.SuspendLayout();
            base.RefillWith(brickRows);
            LinkedComboBox.ResumeLayout(true);
        }

        public override void Refresh()
        {
            // Refreshes are skipped entirely while connections are being made, while a refill is
            // running or while the provider is on hold.
            if (FilterStateManager.Connecting || Refilling || OnHold)
            { return; }

            base.Refresh();

            if (AutoComboUpdate)
            {
                LinkedComboBox.RefillWith(Array.ConvertAll(AvailablePackages, p => (IPackage)p), SelectedPackage);
            }
        }
    }
}
