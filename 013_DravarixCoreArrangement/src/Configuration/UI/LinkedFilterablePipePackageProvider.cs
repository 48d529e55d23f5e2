/*
 * Binds the linked, combo-box-driven package provider to pipe packages so it can serve as an
 * IPipePackageProvider.
 */
namespace Dravarix.Core.Arrangement.Configuration.UI
{
    using Dravarix.Base.Catalog.Identification;
    using Dravarix.Base.Catalog.Pipework;
    using Dravarix.Core.Arrangement.PipeSupport;
    using Dravarix.Core.Arrangement.UserInterface;

    public class LinkedFilterablePipePackageProvider : LinkedFilterablePackageProvider<PipePackage>, IPipePackageProvider
    {
        public LinkedFilterablePipePackageProvider(PackageComboBox linkedComboBox) : base(linkedComboBox)
        {
        }

        public void InitializeWith(RowIdentifier packageId)
        { }
    }
}
