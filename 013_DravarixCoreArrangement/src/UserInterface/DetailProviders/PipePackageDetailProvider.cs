/*
 * Shows a package as its descriptions joined by hyphens, with one picture and no tooltip text.
 */
using Dravarix.Base.Catalog.Combination;
using Dravarix.Core.Arrangement.UserInterface.PictureProvider;
using Dravarix.Base.Utils;
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Dravarix.Core.Arrangement.UserInterface.DetailProviders
{
	public class PipePackageDetailProvider : AbstractParallelPicsDetailProvider<IPackage>
	{
		/// <summary>
		/// Without a tooltip height, the line height is used for the tooltip as well.
		/// </summary>
		public PipePackageDetailProvider(Control control, int lineHeight, int? tooltipHeight = null) : base(control, 1, lineHeight, tooltipHeight ?? lineHeight)
		{ }

		protected override string AsOneLiner(IPackage obj)
		{
			return obj.Id.Descriptions.GetWith("-");
		}

		protected override string AsTooltip(IPackage obj)
		{
			return null;
		}

		protected override Func<Image>[] GetPicturedObjects(IPackage obj)
		{
			// The picture is rendered only when the delegate is invoked, at the provider's
			// PicHeight.
			return new Func<Image>[] { () => SteelPackagePictureProvider.GetSinglePic(obj, PicHeight) };
		}
	}
}
