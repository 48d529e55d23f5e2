/*
 * Shows a package as its joined descriptions and a picture made by a replaceable function. The
 * summary puts each description on its own line.
 */
using Dravarix.Base.Catalog.Combination;
using Dravarix.Core.Arrangement.UserInterface.PictureProvider;
using Dravarix.Base.Utils;
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Dravarix.Core.Arrangement.UserInterface.DetailProviders
{
	public class SteelBrickRowDetailProvider : AbstractPicturedDetailProvider<IPackage>
	{
		/// <summary>
		/// A settable factory, so code that creates providers through it can be given a different
		/// way of constructing them.
		/// </summary>
		public static Func<Control, int, SteelBrickRowDetailProvider> GetDefaultProvider { get; set; } =
			(Control control, int picHeight) => new SteelBrickRowDetailProvider(control, picHeight);

		private Func<IPackage, int, Image> GetPicFunc { get; }

		/// <summary>
		/// The width is 1.5 times the height, truncated: 80 gives 120 and 81 gives 121.
		/// </summary>
		public SteelBrickRowDetailProvider(Control control, int picHeight = 80) :
			this(control, picHeight, (int)(1.5 * picHeight), (package, height) => SteelPackagePictureProvider.GetMultiPic(package, height))
		{ }

		public SteelBrickRowDetailProvider(Control control, int picHeight, int picWidth, Func<IPackage, int, Image> getPicFunc) :
			base(control, picWidth, picHeight)
		{
			this.GetPicFunc = getPicFunc;
		}

		protected override string AsOneLiner(IPackage chain)
		{
			return chain.Id.Descriptions.GetWith(" - ");
		}

		protected override string AsSummary(IPackage chain)
		{
			return chain.Id.Descriptions.GetWith("\n");
		}

		protected override Image GetPic(IPackage obj, int height)
		{
			return GetPicFunc(obj, height);
		}
	}
}
