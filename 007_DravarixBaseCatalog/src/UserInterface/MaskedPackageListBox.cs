/*
 * Specializes the detailed list box to list packages, adding nothing else.
 */
using Dravarix.Base.Catalog.Combination;

namespace Dravarix.Base.Catalog.UserInterface
{
    public class MaskedPackageListBox : DetailedListBox<IPackage>
    {
    }
}
