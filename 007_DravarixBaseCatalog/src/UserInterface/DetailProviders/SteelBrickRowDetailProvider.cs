/*
 * Shows a package as one row picture produced by a replaceable function. Its descriptions are
 * joined by " + " on one line, and by line breaks in summaries and tooltips.
 */
using Dravarix.Base.Catalog.Combination;
using Dravarix.Base.Utils;
using System;
using System.Drawing;
using System.Windows.Forms;
using IDataBrick = Dravarix.Base.Catalog.Combination.IDataBrick;

namespace Dravarix.Base.Catalog.UserInterface.DetailProviders
{
	public class SteelBrickRowDetailProvider : AbstractPicturedDetailProvider<IPackage>
	{
		/// <summary>
		/// The picture width is 1.5 times the height, truncated: 80 gives 120 and 75 gives 112.
		/// </summary>
		public SteelBrickRowDetailProvider(Control control, int picHeight = 80) : this(control, picHeight, (int)(1.5 * (double)picHeight)
			, (package, height) => Base.Catalog.UserInterface.PictureProvider.SteelPackagePictureProvider.GetMultiPic(package, height))
		{

		}

		public SteelBrickRowDetailProvider(Control control, int picHeight, int picWidth, Func<IPackage, int, Image> getPicFunc) : base(control, picWidth, picHeight)
		{
			GetPicFunc = getPicFunc;
		}
		/// <summary>
		/// This factory is static and settable, so replacing it changes the provider that every
		/// caller of it gets.
		/// </summary>
		public static Func<Control, int, SteelBrickRowDetailProvider> GetDefaultProvider { get; set; } = (control, picHeight) => new SteelBrickRowDetailProvider(control, picHeight);

		private Func<IPackage, int, Image> GetPicFunc { get; }

		protected override string AsOneLiner(IPackage chain)
			=> chain.Id.Descriptions.GetWith(" + ");

		public override string AsSummary(IPackage chain)
			=> chain.Id.Descriptions.GetWith("\n");

		protected override Image GetPic(IPackage obj, int height)
			=> GetPicFunc(obj, height);
	}
}
