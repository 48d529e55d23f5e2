/*
 * A profile combo box that, once Initialize runs, gets a ProfileDetailProvider sized by ItemHeight
 * and the shared available profiles. In design mode it does nothing.
 */
using System.Windows.Forms;
using Dravarix.Base.Catalog.Profiles;
using Dravarix.Core.Interop.WindowsForms;

namespace Dravarix.Core.Arrangement.UserInterface
{
    public class MaskedProfileComboBox : DetailedComboBox<IProfile>
    {
    }

    public class ProfileComboBox : MaskedProfileComboBox
    {
        /// <summary>
        /// Call after ProfileListContent.Initialize, or only the initial empty array is added.
        /// Items are appended, so a second call duplicates them.
        /// </summary>
        public void Initialize()
        {
            if (WindowsFormsExtensions.InDesignMode(this)) return;

            DetailProvider = new ProfileDetailProvider(this, this.ItemHeight);
            Items.AddRange(ProfileListContent.AvailableProfiles);
        }
    }
}
