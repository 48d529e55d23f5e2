/*
 * Builds package thumbnails from brick pictures. GetSinglePic draws one square picture, preferring
 * the package's own GetPic and otherwise a chosen brick. GetMultiPic draws a central brick on the
 * left with the start and end connectors stacked in a half-height column to its right. Each
 * missing picture is logged and replaced by NoPic, and each method returns a new bitmap the caller
 * must dispose.
 */
using System.Drawing;
using Dravarix.Base.Catalog.Combination;
using Dravarix.Base.Utils;
using Dravarix.Core.Arrangement.Properties;
using Dravarix.Core.Arrangement.Steelwork;

namespace Dravarix.Core.Arrangement.UserInterface.PictureProvider
{
	public static class SteelPackagePictureProvider
	{
		/// <summary>
		/// Any non-null picture from the package's own delegate skips the brick search entirely.
		/// </summary>
		public static Image GetSinglePic(this IPackage package, int picHeight)
		{
			var pic = new Bitmap(picHeight, picHeight);

			using (var g = Graphics.FromImage(pic))
			{
				g.InterpolationMode = System.Drawing.Drawing2D.InterpolationMode.HighQualityBicubic;

				var image = package.GetPic?.Invoke();
				if (image == null)
				{
					IBrick centralBrick = null;
					// A central brick ends the search; if none exists, the first brick that has a
					// picture is used.
					foreach (var brick in package.Bricks)
					{
						if (brick is ICentralBrick)
						{
							centralBrick = brick;
							break;
						}
						if (brick.GetPic != null && centralBrick == null)
						{
							centralBrick = brick;
						}
					}
					// No central brick and no brick with a picture leaves this null, e.g. an empty
					// Bricks sequence.
					if (centralBrick == null)
					{
						DravarixLog.Error($"Missing Central Brick in `{package}`");
						image = Resources.NoPic;
					}
					else if (centralBrick.GetPic == null)
					{
						DravarixLog.Error($"Missing Picture for `{centralBrick}`");
						image = Resources.NoPic;
					}
					else
					{
						image = centralBrick.GetPic();

						if (image == null)
						{
							DravarixLog.Error($"Missing Picture for `{centralBrick}`");
							image = Resources.NoPic;
						}
					}
				}
				using (image)
				{
					// Whatever the source size, it is stretched to picHeight by picHeight.
					g.DrawImage(image, new Rectangle(new Point(0, 0), new Size(picHeight, picHeight)), new Rectangle(default(Point), image.Size), GraphicsUnit.Pixel);
				}
			}
			return pic;
		}

		/// <summary>
		/// For picHeight 80: the bitmap is 120x80 and sidePicHeight is 40. The central picture
		/// fills (0,0) to 80x80, the start connector sits at (80,0) and the end connector at
		/// (80,40), each 40x40.
		/// </summary>
		public static Image GetMultiPic(this IPackage steelPackage, int picHeight)
		{
			var pic = new Bitmap((int)(1.5 * picHeight), picHeight);
			using (var g = Graphics.FromImage(pic))
			{
				g.InterpolationMode = System.Drawing.Drawing2D.InterpolationMode.HighQualityBicubic;

				int sidePicHeight = (int)(0.5 * picHeight);

				IBrick startConnector = null;
				IBrick endConnector = null;
				IBrick central = null;
				// The last start or end connector wins. Connectors are never central candidates.
				// The first ICentralBrick replaces any earlier picture-bearing fallback, and later
				// ICentralBricks are ignored.
				foreach (var brick in steelPackage.Bricks)
				{
					if(brick is StartConnectorBrick)
					{
						startConnector = brick;
					}
					else if(brick is EndConnectorBrick)
					{
						endConnector = brick;
					}
					else if (brick is ICentralBrick && !(central is ICentralBrick))
					{
						central = brick;
					}
					else if (brick.GetPic != null && central == null)
					{
						central = brick;
					}
				}

				// A missing connector leaves its 40x40 quarter of the example bitmap undrawn.
				if (startConnector != null)
				{
					Image image = startConnector.GetPic != null ? startConnector.GetPic() : null;
					if(image == null)
					{
						DravarixLog.Error($"Missing Picture for `{startConnector}`");
						image = Resources.NoPic;
					}
					using(image)
					{
						g.DrawImage(image, new Rectangle(new Point(picHeight, 0), new Size(sidePicHeight, sidePicHeight)), new Rectangle(default(Point), image.Size), GraphicsUnit.Pixel);
					}
				}

				if(endConnector != null)
				{
					Image image = endConnector.GetPic != null ? endConnector.GetPic() : null;
					if (image == null)
					{
						DravarixLog.Error($"Missing Picture for `{endConnector}`");
						image = Resources.NoPic;
					}
					using (image)
					{
						g.DrawImage(image, new Rectangle(new Point(picHeight, sidePicHeight), new Size(sidePicHeight, sidePicHeight)), new Rectangle(default(Point), image.Size), GraphicsUnit.Pixel);
					}
				}

				Image central2;
				if (central == null)
				{
					DravarixLog.Error($"Missing Central Brick in `{steelPackage}`");
					central2 = Resources.NoPic;
				}
				else if (central.GetPic == null)
				{
					DravarixLog.Error($"Missing Picture for `{central}`");
					central2 = Resources.NoPic;
				}
				else
				{
					central2 = central.GetPic();

					if (central2 == null)
					{
						DravarixLog.Error($"Missing Picture for `{central}`");
						central2 = Resources.NoPic;
					}
				}
				// The central picture always appears, falling back to NoPic, unlike the optional
				// connector slots.
				using (central2)
				{
					g.DrawImage(central2, new Rectangle(new Point(0, 0), new Size(picHeight, picHeight)), new Rectangle(default(Point), central2.Size), GraphicsUnit.Pixel);
				}
			}
			return pic;
		}
	}
}
