/*
 * Profile combo box that, when Initialize runs outside the designer, draws each profile as one
 * picture plus caption. It fills itself from ProfileListContent and preselects the default
 * profile.
 */
using Dravarix.Base.Addin.UserInterface;
using Dravarix.Base.Catalog.Profiles;
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Dravarix.Base.Catalog.UserInterface
{
    public class MaskedProfileComboBox : DetailedComboBox<IProfile>
    {
    }
    public class ProfileComboBox : MaskedProfileComboBox
    {
        public void Initialize()
        {
            if (this.InDesignMode())
            {
                return;
            }

            // ProfileListContent.Initialize must run first; otherwise the allowed list is still
            // empty.
            DetailProvider = new ProfileDetailProvider(this, ItemHeight);
            IProfile[] profiles = ProfileListContent.AllowedProfiles;
            RefillWith(profiles, ProfileListContent.DefaultProfile);
        }
    }


    public class ProfileDetailProvider : Catalog.UserInterface.DetailProviders.AbstractParallelPicsDetailProvider<IProfile>
    {
        /// <summary>
        /// One picture slot per row, so the picture area is a single square of the item height.
        /// </summary>
        public ProfileDetailProvider(Control control, int picHeight) : base(control, 1, picHeight) { }
        protected override string AsOneLiner(IProfile profile)
        {
            return profile.Caption;
        }

        protected override Func<Image>[] GetPicturedObjects(IProfile profile) => new Func<Image>[]{ profile.GetPic };
    }
}
