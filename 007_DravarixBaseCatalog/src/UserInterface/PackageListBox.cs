/*
 * Package list box that inherits all behaviour from the masked variant.
 */
namespace Dravarix.Base.Catalog.UserInterface
{
    public class PackageListBox : MaskedPackageListBox
    {
    }
}
