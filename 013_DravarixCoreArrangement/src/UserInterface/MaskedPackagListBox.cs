/*
 * Binds the owner-drawn list box to IPackage items. PackageListBox derives from it without adding
 * members, so both behave as DetailedListBox<IPackage>.
 */
using Dravarix.Base.Utils;
using Dravarix.Base.Catalog.Combination;
using Dravarix.Base.Catalog.UserInterface.DetailProviders;
using Dravarix.Base.Catalog.UserInterface.PictureProvider;
using Dravarix.Core.Interop.WindowsForms;
using System.Windows.Forms;
using Dravarix.Base.Catalog.UserInterface;

namespace Dravarix.Core.Arrangement.UserInterface
{
    public class MaskedPackagListBox : Dravarix.Core.Arrangement.UserInterface.DetailedListBox<Dravarix.Base.Catalog.Combination.IPackage>
    {
    }
    public class PackageListBox : MaskedPackagListBox
	{
	}
}
