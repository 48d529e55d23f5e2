/*
 * An end brick whose requirement is met either when the support base is empty and this brick's own
 * present property holds, or when all requirements passed to the constructor hold.
 */
using System.Windows.Forms;
using Dravarix.Core.Arrangement.Catalog;
using Dravarix.Core.Arrangement.Configuration;
using Dravarix.Core.Arrangement.Identification;
using Dravarix.Core.Arrangement.PipeSupport;
using Dravarix.Core.Arrangement.Steelwork;

namespace Dravarix.Core.Arrangement.Combinatorics
{
	public class PipeEndBrick : EndBrick
	{
		public IPresentProperty BrickProperty { get; }

		public PipeEndBrick(string caption, params IRequirable[] requirements)
			: base(caption)
		{
			BrickProperty = new PresentProperty(caption);
			Demand(new OneOfManyRequirement(new AllOfManyRequirement(PipeSupportProperties.BaseIsEmpty.Require, BrickProperty.Require),
				                      new AllOfManyRequirement(requirements)));
		}
	}
}
