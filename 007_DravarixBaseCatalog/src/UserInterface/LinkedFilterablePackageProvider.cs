/*
 * Package provider that mirrors its filtered result into a PackageComboBox. Refresh does nothing
 * while FilterStateManager is connecting, while a refill is running or while on hold. Otherwise it
 * filters and, if AutoComboUpdate is set, refills the combo box with the available packages,
 * keeping the selection when it is among them.
 */
using Dravarix.Base.Catalog.Combinatorics;
using Dravarix.Base.Catalog.Configuration;
using System;
using System.Collections.Generic;

namespace Dravarix.Base.Catalog.UserInterface
{
    public class LinkedFilterablePackageProvider : FilterablePackageProvider
    {
        public LinkedFilterablePackageProvider(PackageComboBox linkedComboBox)
        {
            AutoComboUpdate = true;
            LinkedComboBox = linkedComboBox;
        }

        public bool AutoComboUpdate { get; set; }

        public PackageComboBox LinkedComboBox { get; }

        public override void RefillWith(IEnumerable<Combination.IPackage> brickRows)
        {
            // Combo box layout is suspended for the whole refill, so it is laid out once at the
            // end.
            LinkedComboBox.SuspendLayout();
            base.RefillWith(brickRows);
            LinkedComboBox.ResumeLayout(true);
        }

        public override void Refresh()
        {
            if (FilterStateManager.Connecting || Refilling || OnHold)
            {
                return;
            }

            base.Refresh();

            if (AutoComboUpdate)
            {
                LinkedComboBox.RefillWith(
                    Array.ConvertAll(AvailablePackages, p => p),
                    SelectedPackage);
            }
        }
    }
}
