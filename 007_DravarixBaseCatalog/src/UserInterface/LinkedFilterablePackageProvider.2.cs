using System;
using Dravarix.Base.Catalog.Combination;
using Dravarix.Base.Catalog.Combinatorics;
using Dravarix.Base.Catalog.Configuration;

namespace Dravarix.Base.Catalog.UserInterface
{
    /// <summary>
    /// Extended version of <see cref="FilterablePackageProvider{T}"/> that keeps updating related
    /// <see cref="LinkedComboBox"/> by its available content.
    /// </summary>
    /// <typeparam name="T"> Type of packages of this provider. </typeparam>
    public class LinkedFilterablePackageProvider<T> : FilterablePackageProvider<T> where T : IPackage
    {
        /// <summary>
        /// Gets or sets whether the <see cref="LinkedComboBox"/> is updated on every refresh.
        /// </summary>
        public bool AutoComboUpdate { get; set; }

        /// <summary>
        /// The combo box to update by this filterable provider.
        /// </summary>
        public PackageComboBox LinkedComboBox { get; }

        /// <summary>
        /// Initializes a new instance and specifies the combo box to keep updated.
        /// </summary>
        /// <param name="linkedComboBox"> The combo box to update on refresh and refill operations. </param>
        public LinkedFilterablePackageProvider(PackageComboBox linkedComboBox)
            : base()
        {
            this.AutoComboUpdate = true;
            LinkedComboBox = linkedComboBox;
        }

        /// <summary>
        /// Fills the template with the given row set and sets the appropriate properties according to
        /// the new content.
        /// </summary>
        /// <param name="brickRows"> The rows to put into the template. </param>
        public override void RefillWith(System.Collections.Generic.IEnumerable<T> brickRows)
        {
            LinkedComboBox.SuspendLayout();
            base.RefillWith(brickRows);
            LinkedComboBox.ResumeLayout();
        }

        /// <summary>
        /// Updates this provider's selected system, <see cref="LinkedComboBox"/>'s content and properties.
        /// </summary>
        public override void Refresh()
        {
            if (FilterStateManager.Connecting || Refilling || this.OnHold)
                return;
            // We have to guarantee that the available packages correspond to the fulfilled requirements:
            base.Refresh();
            // We can now update LinkedComboBox's content. It will not refresh this linked object again.
            if (this.AutoComboUpdate)
                LinkedComboBox.RefillWith(Array.ConvertAll(this.AvailablePackages, p => (IPackage)p),
                    this.SelectedPackage);
        }
    }
}
