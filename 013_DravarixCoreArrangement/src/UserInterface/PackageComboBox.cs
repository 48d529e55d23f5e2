/*
 * Fixes DetailedComboBox to IPackage items; PackageComboBox adds nothing further.
 */
using Dravarix.Base.Catalog.Combination;

namespace Dravarix.Core.Arrangement.UserInterface
{
    public class MaskedPackageComboBox : DetailedComboBox<IPackage>
    {
    }

    public class PackageComboBox : MaskedPackageComboBox
    {
    }
}
