/*
 * Shows a pipe base type as a one-line caption with its single picture.
 */
using Dravarix.Core.Arrangement.PipeSupport;
using System.Drawing;
using System.Windows.Forms;

namespace Dravarix.Core.Arrangement.UserInterface.DetailProviders
{
	public class PipeBaseTypeDetailProvider : AbstractParallelPicsDetailProvider<PipeBaseType>
	{
		public PipeBaseTypeDetailProvider(Control control, int picHeight) : base(control, 1, picHeight)
		{ }

		protected override string AsOneLiner(PipeBaseType pipeBase)
		{
			// Line breaks in the caption become spaces so that it fits on one line.
			return pipeBase.Caption.Replace("\n", " ");
		}

		protected override System.Func<Image>[] GetPicturedObjects(PipeBaseType pipeBase)
		{
			return new System.Func<Image>[] { pipeBase.GetPic };
		}
	}
}
