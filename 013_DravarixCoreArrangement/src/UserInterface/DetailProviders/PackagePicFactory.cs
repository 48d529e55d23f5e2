/*
 * Draws a row of square pictures side by side into a new 32-bit ARGB bitmap of the given width and
 * height.
 */
using Dravarix.Core.Arrangement.Properties;
using Dravarix.Base.Utils;
using System;
using System.Drawing;
using System.Drawing.Drawing2D;

namespace Dravarix.Core.Arrangement.UserInterface.DetailProviders
{
	public static class PackagePicFactory
	{
		public static Image GetParallelPics(int width, int height, int picCount, params Func<Image>[] getPicFuncs)
		{
			Bitmap returnPic = new Bitmap(width, height, System.Drawing.Imaging.PixelFormat.Format32bppArgb);

			using (Graphics graph = Graphics.FromImage(returnPic))
			{
				graph.InterpolationMode = InterpolationMode.HighQualityBicubic;

				// With no picture sources, the placeholder fills the first square instead.
				if (getPicFuncs.Length == 0)
				{
					using (Image noPic = Resources.NoPic)
					{
						graph.DrawImage(noPic,
											new Rectangle(new Point(0, 0), new Size(height, height)),
											new Rectangle(new Point(), noPic.Size),
											GraphicsUnit.Pixel);
					}
				}

				// Draws at most picCount pictures. Picture i goes into the height-by-height square
				// starting at x = i·height, so with a height of 40 the third picture lands at x
				// 80.
				for (int i = 0; i < Math.Min(picCount, getPicFuncs.Length); i++)
				{
					Image pic = getPicFuncs[i]?.Invoke();

					// A null source or a null result is logged and replaced by the placeholder.
					if (pic == null)
					{
						DravarixLog.Error($"Missing Picture for `{getPicFuncs[i]}`");
						pic = Resources.NoPic;
					}

					using (pic)
					{
						graph.DrawImage(pic,
										new Rectangle(new Point(i * height, 0), new Size(height, height)),
										new Rectangle(new Point(), pic.Size),
										GraphicsUnit.Pixel);
					}
				}
			}

			return returnPic;
		}
	}
}
