/*
 * Linked package provider that is also an IPipePackageProvider, so pipe-support code can drive a
 * PackageComboBox through the same filtering and refresh path.
 */
using Dravarix.Base.Catalog.Combinatorics;
using Dravarix.Base.Catalog.Identification;
using Dravarix.Base.Catalog.PipeSupport;

namespace Dravarix.Base.Catalog.UserInterface
{
    public class LinkedFilterablePipePackageProvider : LinkedFilterablePackageProvider, IPipePackageProvider
    {
        public LinkedFilterablePipePackageProvider(PackageComboBox linkedComboBox)
            : base(linkedComboBox)
        {
        }

        public void InitializeWith(RowIdentifier packageId)
        {
        }
    }
}
