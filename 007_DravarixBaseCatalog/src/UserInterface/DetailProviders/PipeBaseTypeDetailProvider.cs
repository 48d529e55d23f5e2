/*
 * Shows a pipe base type as its caption on one line, with one picture from its GetPic.
 */
using Dravarix.Base.Catalog.Pipework;
using Dravarix.Base.Catalog.UserInterface.DetailProviders;
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Dravarix.Base.Catalog.UserInterface.DetailProviders
{
	public class PipeBaseTypeDetailProvider : AbstractParallelPicsDetailProvider<PipeBaseType>
	{
		/// <summary>
		/// Passes 1 in the position where PipePackageDetailProvider passes its picCount.
		/// </summary>
		public PipeBaseTypeDetailProvider(Control control, int picHeight) : base(control, 1, picHeight)
		{

		}

		protected override string AsOneLiner(PipeBaseType pipeBase)
			=> pipeBase.Caption.Replace("\n", " ");

		protected override Func<Image>[] GetPicturedObjects(PipeBaseType pipeBase)
		{
			Func<Image>[] funcs = { pipeBase.GetPic };
			return funcs;
		}
	}
}
