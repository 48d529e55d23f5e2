/*
 * Renders a profile's picture into a new square bitmap of the given height with bicubic scaling. A
 * missing profile, picture function or picture is logged, and the placeholder resource is drawn
 * instead.
 */
using Dravarix.Base.Catalog.Profiles;
using Dravarix.Base.Utils.App;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;

namespace Dravarix.Base.Catalog.UserInterface.PictureProvider
{
    public static class ProfilePictureProvider
    {
        public static Image GetSinglePic(this IProfile profile, int picHeight)
        {
            // Square, picHeight on each side; the caller owns the bitmap and must dispose it.
            Bitmap bitmap = new Bitmap(picHeight, picHeight, PixelFormat.Format32bppArgb);
            using (Graphics graphics = Graphics.FromImage(bitmap))
            {
                graphics.InterpolationMode = InterpolationMode.HighQualityBicubic;
                Image image;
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

                // The drawn image is disposed here, so GetPic must return an image the caller may
                // dispose.
                using (image)
                {
                    // The whole source is stretched into the square, so a 200×100 picture is
                    // squashed, not letterboxed.
                    graphics.DrawImage(image, new Rectangle(new Point(0, 0), new Size(picHeight, picHeight)),
                        new Rectangle(new Point(), image.Size), GraphicsUnit.Pixel);
                }
            }

            return bitmap;
        }
    }
}
