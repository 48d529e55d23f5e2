/*
 * Base for combo-box and tooltip detail rendering that draws a picture from GetPic next to text
 * from AsOneLiner, AsSummary or AsTooltip. DrawItem, GetItemSize, PrintTooltip and
 * TryGetTooltipSize share the sizes fixed in the constructor. Each of them disposes the image
 * right after drawing it, so GetPic must return a new image on every call.
 */
using Dravarix.Base.Utils;
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Dravarix.Base.Catalog.UserInterface.DetailProviders
{
	public abstract class AbstractPicturedDetailProvider<T> : IDetailProvider<T>
		where T : class
	{
		protected AbstractPicturedDetailProvider(Control control, int picWidth, int picHeight, int? tooltipScale = null)
		{
			Control = control;
			FullSizeMode = ((Control as DetailedComboBox<T>)?.FullSizeMode ?? true);

			PicWidth = picWidth;
			PicHeight = picHeight;

			// The tooltip scale defaults to 2: picWidth 120 and picHeight 80 give a 240 by 160
			// tooltip picture.
			TooltipWidth = PicWidth * (tooltipScale ?? 2);
			TooltipHeight = PicHeight * (tooltipScale ?? 2);
		}

		private Control Control { get; }

		private bool FullSizeMode { get; }
		protected int PicHeight { get; }
		public int PicWidth { get; }

		protected int TooltipHeight { get; }

		protected int TooltipWidth { get; }

		public virtual string AsSummary(T obj)
			=> AsOneLiner(obj);

		public void DrawItem(T obj, DrawItemEventArgs e)
		{
			var flags = TextFormatFlags.NoPrefix
				| TextFormatFlags.VerticalCenter
				| TextFormatFlags.NoPadding;

			var textRectangle = e.Bounds;
			var text = obj?.ToString() ?? "";

			// With a null item only empty text is drawn, with no picture and no focus rectangle.
			if (obj != null)
			{
				// In the combo box edit area the picture fits the control height minus 6 pixels.
				// Text starts 2 pixels to its right and stays on one line unless full-size mode is
				// on.
				if (e.State.IsPartlyIn(DrawItemState.ComboBoxEdit))
				{
					var picHeight = Control.Size.Height - 6;
					using (var pic = GetPic(obj, picHeight))
					{
						e.Graphics.DrawImage(pic, e.Bounds.Left, e.Bounds.Top, pic.Size.Width, pic.Size.Height);
						textRectangle.X += pic.Size.Width + 2;
					}

					text = FullSizeMode ? AsSummary(obj) : AsOneLiner(obj);

					if (!FullSizeMode)
						flags |= TextFormatFlags.SingleLine;
				}
				else
				{
					using (var pic = GetPic(obj, PicHeight))
					{
						e.Graphics.DrawImage(pic, e.Bounds.Left, e.Bounds.Top, pic.Size.Width, pic.Size.Height);
						textRectangle.X += pic.Size.Width + 2;
					}
					text = AsSummary(obj);
				}

				e.DrawFocusRectangle();
			}


			TextRenderer.DrawText(e.Graphics, text, e.Font, textRectangle, e.ForeColor, flags);
		}

		public Size GetItemSize()
		{
			var width = (Control as ComboBox)?.DropDownWidth ?? Control.Width;
			return new Size(width, PicHeight);
		}

		public void PrintTooltip(T obj, DrawToolTipEventArgs e)
		{
			using (var pic = GetPic(obj, TooltipHeight))
			{
				e.Graphics.DrawImage(pic, e.Bounds.Left, e.Bounds.Top, TooltipWidth, TooltipHeight);
			}

			var textRectangle = e.Bounds;
			textRectangle.Y += TooltipHeight;

			TextRenderer.DrawText(e.Graphics, AsTooltip(obj), e.Font, textRectangle, SystemColors.InfoText,
				TextFormatFlags.NoPrefix | TextFormatFlags.NoPadding);
		}

		public bool TryGetTooltipSize(T obj, out Size size)
		{
			var text = AsTooltip(obj);
			var textSize = new Size(0, 0);
			// Text is measured in a fixed Arial 10 font. The picture area counts only when GetPic
			// returns an image.
			if (!string.IsNullOrEmpty(text))
				using (var font = new Font("Arial", 10))
					textSize = TextRenderer.MeasureText(text, font);

			var imageSize = new Size(0, 0);
			using (var pic = GetPic(obj, TooltipHeight))
			{
				if (pic != null)
					imageSize = new Size(TooltipWidth, TooltipHeight);
			}

			// Width is the wider part and height is the sum: text of 100 by 16 plus a picture of
			// 240 by 160 gives 240 by 176. A zero side returns false.
			size = new Size(Math.Max(textSize.Width, imageSize.Width), textSize.Height + imageSize.Height);
			return size.Height > 0 && size.Width > 0;
		}

		protected abstract string AsOneLiner(T obj);

		protected virtual string AsTooltip(T obj)
			=> AsSummary(obj);

		protected abstract Image GetPic(T obj, int height);
	}
}
