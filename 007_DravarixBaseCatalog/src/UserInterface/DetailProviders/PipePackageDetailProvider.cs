/*
 * Shows a package as its descriptions joined by " + ". Its pictures are either one combined
 * package picture or one picture per data brick.
 */
using Dravarix.Base.Catalog.Combination;
using Dravarix.Base.Catalog.UserInterface.PictureProvider;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;


namespace Dravarix.Base.Catalog.UserInterface.DetailProviders
{
	public class PipePackageDetailProvider : AbstractParallelPicsDetailProvider<IPackage>
	{
		public PipePackageDetailProvider(Control control, int lineHeight, int picCount = 1, int? toolTipScale = null) : base(control, picCount, lineHeight, toolTipScale)
		{

		}

		protected override string AsOneLiner(IPackage obj)
			=> obj.Id.Descriptions.GetWith(" + ");

		protected override Func<Image>[] GetPicturedObjects(IPackage package)
		{
			// With PicCount 1 the whole package becomes one picture at PicHeight. Otherwise each
			// brick gets its own picture, and bricks that are not IDataBrick get none.
			if (PicCount == 1)
			{
				return new Func<Image> [1]{() => SteelPackagePictureProvider.GetSinglePic(package, PicHeight)};
			}

			var list = new List<Func<Image>>();

			foreach (var brick in package.Bricks)
			{
				if (brick is IDataBrick dataBrick)
					list.Add(dataBrick.GetPic);
			}
			return list.ToArray();
		}
	}
}
