/*
 * Shows a profile as one picture next to its caption. With picCount 1, the picture strip is square
 * at picHeight, and the only image factory is the profile's own GetPic.
 */
using System.Drawing;
using System.Windows.Forms;
using Dravarix.Base.Catalog.Profiles;
using Dravarix.Core.Arrangement.UserInterface.DetailProviders;
using Dravarix.Core.Arrangement.UserInterface.PictureProvider;

namespace Dravarix.Core.Arrangement.UserInterface
{
    public class ProfileDetailProvider : AbstractParallelPicsDetailProvider<IProfile>
    {
        public ProfileDetailProvider(Control control, int picHeight) : base(control, 1, picHeight)
        {
        }

        protected override string AsOneLiner(IProfile profile)
        {
            // Summary and tooltip text also use this caption, since neither is overridden.
            return profile.Caption;
        }

        protected override System.Func<Image>[] GetPicturedObjects(IProfile profile)
        {
            return new System.Func<Image>[] { profile.GetPic };
        }
    }
}
