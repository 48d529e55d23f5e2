/*
 * Renders a profile's picture into a new square bitmap whose side equals the requested height.
 * When the profile, its GetPic delegate or that delegate's result is null, it logs an error and
 * draws the NoPic resource instead.
 */
using System.Drawing;
using Dravarix.Base.Catalog.Profiles;
using Dravarix.Base.Utils;

namespace Dravarix.Core.Arrangement.UserInterface.PictureProvider
{
    public static class ProfilePictureProvider
    {
        public static Image GetSinglePic(this IProfile profile, int picHeight)
        {
            var pic = new Bitmap(picHeight, picHeight);

            using (var g = Graphics.FromImage(pic))
            {
                g.InterpolationMode = System.Drawing.Drawing2D.InterpolationMode.HighQualityBicubic;

                Image image = null;
                if (profile == null)
                {
                    DravarixLog.Error("Missing Profile`");
                    image = Properties.Resources.NoPic;
                }
                else if (profile.GetPic == null)
                {
                    DravarixLog.Error($"Missing Picture for `{profile}`");
                    image = Properties.Resources.NoPic;
                }
                else
                {
                    image = profile.GetPic();

                    if (image == null)
                    {
                        DravarixLog.Error($"Missing Picture for `{profile}`");
                        image = Properties.Resources.NoPic;
                    }
                }
                // The source image is disposed after drawing, while the returned bitmap belongs to
                // the caller.
                using (image)
                {
                    // Stretches the whole source into the square regardless of its aspect ratio: a
                    // 200x100 image at height 80 becomes 80x80.
                    g.DrawImage(image, new Rectangle(new Point(0, 0), new Size(picHeight, picHeight)), new Rectangle(default(Point), image.Size), GraphicsUnit.Pixel);
                }
            }
            return pic;
        }
    }
}
