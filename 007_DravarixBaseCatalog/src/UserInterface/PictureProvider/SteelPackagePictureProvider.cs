/*
 * Renders package thumbnails as new bitmaps. GetSinglePic draws one square picture: the package's
 * own, else that of a central brick, else a placeholder. GetMultiPic draws a wider picture, with
 * the central brick on the left and the start and end connector pictures stacked in a half-size
 * column on the right. Each missing picture is logged as an error and replaced by the placeholder
 * resource, and every source image is disposed after drawing.
 */
using Dravarix.Base.Catalog.Combination;
using Dravarix.Base.Catalog.Steelwork;
using Dravarix.Base.Utils.App;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;

namespace Dravarix.Base.Catalog.UserInterface.PictureProvider
{
    public static class SteelPackagePictureProvider
    {
        /// <summary>
        /// Requires a non-null package; the result is a picHeight square owned by the caller.
        /// </summary>
        public static Image GetSinglePic(this IPackage package, int picHeight)
        {
            Bitmap bitmap = new Bitmap(picHeight, picHeight, PixelFormat.Format32bppArgb);
            using (Graphics graphics = Graphics.FromImage(bitmap))
            {
                graphics.InterpolationMode = InterpolationMode.HighQualityBicubic;
                // The package's own picture takes precedence over any brick picture.
                var image = package.GetPic?.Invoke();
                if (image == null)
                {
                    IPicturedBrick cBrick = null;
                    // Prefers the first IPicturedCentralBrick and stops there; otherwise keeps the
                    // first IDataBrick. For example, bricks [A:data, B:data, C:pictured central]
                    // give C, and [A:data, B:data] give A.
                    foreach (var brick in package.Bricks)
                    {
                        if (brick is IPicturedCentralBrick picturedCentralBrick)
                        {
                            cBrick = picturedCentralBrick;
                            break;
                        }

                        if (brick is IDataBrick centralBrick && cBrick == null)
                        {
                            cBrick = centralBrick;
                        }
                    }

                    // A data brick is accepted even without a picture function; that case falls
                    // back to the placeholder below.
                    if (cBrick == null)
                    {
                        DravarixLog.Error($"Missing Central Brick in `{package}`");
                        image = Properties.Resources.NoPic;
                    }
                    else if (cBrick.GetPic == null)
                    {
                        DravarixLog.Error($"Missing Picture for `{cBrick}`");
                        image = Properties.Resources.NoPic;
                    }
                    else
                    {
                        image = cBrick.GetPic();
                        if (image == null)
                        {
                            DravarixLog.Error($"Missing Picture for `{cBrick}`");
                            image = Properties.Resources.NoPic;
                        }
                    }
                }

                // Disposes whichever image was drawn, so picture functions must return images the
                // caller may dispose.
                using (image)
                {
                    graphics.DrawImage(image, new Rectangle(new Point(0, 0), new Size(picHeight, picHeight)),
                        new Rectangle(new Point(), image.Size), GraphicsUnit.Pixel);
                }
            }

            return bitmap;
        }

        /// <summary>
        /// Ignores the package's own picture and builds the composite only from its bricks.
        /// </summary>
        public static Image GetMultiPic(this IPackage steelPackage, int picHeight)
        {
            // For picHeight 80, the bitmap is 120×80 and each connector picture is 40×40.
            // Truncation at odd heights matters: 81 gives width 121 and small 40, leaving a
            // one-pixel strip.
            int wantedWidth = (int)(1.5 * picHeight);
            int smallPic = (int)(0.5 * picHeight);

            Bitmap bitmap = new Bitmap(wantedWidth, picHeight, PixelFormat.Format32bppArgb);
            using (Graphics graphics = Graphics.FromImage(bitmap))
            {
                graphics.InterpolationMode = InterpolationMode.HighQualityBicubic;
                IDataBrick startBrick = null;
                IDataBrick endBrick = null;
                IPicturedBrick sideBrick = null;
                // Later start or end connectors overwrite earlier ones. The side picture goes to
                // the first brick, in brick order, that is either a pictured central brick or a
                // data brick with a picture function. Unlike GetSinglePic, [A:data with picture,
                // B:pictured central] gives A.
                foreach (var brick in steelPackage.Bricks)
                {
                    switch (brick)
                    {
                        // The connector cases come first, so a connector brick never becomes the
                        // side picture.
                        case StartConnectorBrick sConBrick:
                            startBrick = sConBrick;
                            break;
                        case AssemblyStartConnectorBrick asConBrick:
                            startBrick = asConBrick;
                            break;
                        case EndConnectorBrick eConBrick:
                            endBrick = eConBrick;
                            break;
                        case IPicturedCentralBrick cBrickPicured:
                            if (sideBrick == null)
                            {
                                sideBrick = cBrickPicured;
                            }
                            break;
                        case IDataBrick cBrickWithPic:
                            if (cBrickWithPic.GetPic != null && sideBrick == null)
                            {
                                sideBrick = cBrickWithPic;
                            }
                            break;
                    }
                }
                
                // A missing start or end connector leaves its square in the right column empty.
                if (startBrick != null)
                {
                    Image startPic = startBrick.GetPic?.Invoke();
                    if (startPic == null)
                    {
                        DravarixLog.Error($"Missing Picture for `{startBrick}`");
                        startPic = Properties.Resources.NoPic;
                    }

                    using (startPic)
                    {
                        // The start picture fills the top half of the right column, at x =
                        // picHeight; the end picture sits directly below it, at y = smallPic.
                        graphics.DrawImage(startPic,
                            new Rectangle(new Point(picHeight, 0), new Size(smallPic, smallPic)),
                            new Rectangle(new Point(), startPic.Size), GraphicsUnit.Pixel);
                    }
                }

                if (endBrick != null)
                {
                    Image endPic = endBrick.GetPic?.Invoke();
                    if (endPic == null)
                    {
                        DravarixLog.Error($"Missing Picture for `{endBrick}`");
                        endPic = Properties.Resources.NoPic;
                    }

                    using (endPic)
                    {
                        graphics.DrawImage(endPic,
                            new Rectangle(new Point(picHeight, smallPic), new Size(smallPic, smallPic)),
                            new Rectangle(new Point(), endPic.Size), GraphicsUnit.Pixel);
                    }
                }

                Image image;
                // A data brick is only chosen when it has GetPic, so the next branch triggers only
                // for a pictured central brick without a picture function.
                if (sideBrick == null)
                {
                    DravarixLog.Error($"Missing Central Brick in `{steelPackage}`");
                    image = Properties.Resources.NoPic;
                }
                else if (sideBrick.GetPic == null)
                {
                    DravarixLog.Error($"Missing Picture for `{sideBrick}`");
                    image = Properties.Resources.NoPic;
                }
                else
                {
                    image = sideBrick.GetPic();
                    if (image == null)
                    {
                        DravarixLog.Error($"Missing Picture for `{sideBrick}`");
                        image = Properties.Resources.NoPic;
                    }
                }

                using (image)
                {
                    // The central picture fills the left picHeight square, stretched without
                    // keeping its aspect ratio.
                    graphics.DrawImage(image, new Rectangle(new Point(0, 0), new Size(picHeight, picHeight)),
                        new Rectangle(new Point(), image.Size), GraphicsUnit.Pixel);
                }
            }

            return bitmap;
        }
    }
}
