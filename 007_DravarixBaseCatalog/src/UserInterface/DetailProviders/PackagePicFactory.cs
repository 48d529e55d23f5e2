/*
 * Builds composite bitmaps from picture factories. GetParallelPics draws up to picCount pictures
 * as height-by-height squares from left to right. GetPicRow gives every factory its own
 * width-by-height slot in a bitmap sized to fit them all. A null factory or null image is logged
 * and replaced by the NoPic resource, and every drawn image is disposed after use.
 */
using Dravarix.Base.Utils;
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using App = Dravarix.Base.Utils.App;

namespace Dravarix.Base.Catalog.UserInterface.DetailProviders
{
	public static class PackagePicFactory
	{
		public static Image GetParallelPics(int width, int height, int picCount, params Func<Image>[] getPicFuncs)
		{
			var bitmap = new Bitmap(width, height, PixelFormat.Format32bppArgb);

			using (var g = Graphics.FromImage(bitmap))
			{
				g.InterpolationMode = InterpolationMode.HighQualityBicubic;

				if (getPicFuncs.Length == 0)
				{
					using (var noPic = Base.Catalog.Properties.Resources.NoPic)
					{
						g.DrawImage(noPic,
							new Rectangle(new Point(), new Size(height, height)),
							new Rectangle(new Point(), noPic.Size),
							GraphicsUnit.Pixel);
					}
				}

				// Factories beyond picCount are ignored: width 240, height 80, picCount 3 and five
				// factories draw squares at x 0, 80 and 160.
				for (var i = 0; i < Math.Min(picCount, getPicFuncs.Length); i++)
				{
					var image = getPicFuncs[i]?.Invoke();
					if (image == null)
					{
						App.DravarixLog.Error($"Missing Picture for `{getPicFuncs[i]}`");
						image = Base.Catalog.Properties.Resources.NoPic;
					}

					using (image)
					{
						g.DrawImage(image,
							new Rectangle(new Point(i * height, 0), new Size(height, height)),
							new Rectangle(new Point(), image.Size),
							GraphicsUnit.Pixel);
					}
				}
			}

			return bitmap;
		}

		public static Image GetPicRow(int width, int height, params Func<Image>[] getPicFuncs)
		{
			// Width scales with the factory count: width 120 and three factories give a bitmap 360
			// pixels wide, with slots at x 0, 120 and 240.
			var bitmap = new Bitmap(width * getPicFuncs.Length, height, PixelFormat.Format32bppArgb);

			using (var g = Graphics.FromImage(bitmap))
			{
				g.InterpolationMode = InterpolationMode.HighQualityBicubic;

				if (getPicFuncs.Length == 0)
				{
					using (var noPic = Base.Catalog.Properties.Resources.NoPic)
					{
						g.DrawImage(noPic,
							new Rectangle(new Point(), new Size(width, height)),
							new Rectangle(new Point(), noPic.Size),
							GraphicsUnit.Pixel);
					}
				}

				for (var i = 0; i < getPicFuncs.Length; i++)
				{
					var image = getPicFuncs[i]?.Invoke();
					if (image == null)
					{
						App.DravarixLog.Error($"Missing Picture for `{getPicFuncs[i]}`");
						image = Base.Catalog.Properties.Resources.NoPic;
					}

					using (image)
					{
						// Each image is stretched to fill its slot, whatever its own aspect ratio.
						g.DrawImage(image,
							new Rectangle(new Point(i * width, 0), new Size(width, height)),
							new Rectangle(new Point(), image.Size),
							GraphicsUnit.Pixel);
					}
				}
			}

			return bitmap;
		}
	}
}
