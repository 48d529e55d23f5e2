/*
 * Inserts a brick that only adds requirements in front of an existing brick, so any chain passing
 * through it must also meet those requirements.
 */
using System.Linq;
using Dravarix.Core.Arrangement.Configuration;
using Dravarix.Core.Arrangement.Identification;
using Dravarix.Core.Arrangement.Steelwork;
using Dravarix.Base.Catalog.Combination;
using Dravarix.Base.Catalog.Combinatorics;
using Dravarix.Base.Catalog.Configuration;
using Dravarix.Base.Catalog.Identification;
using Dravarix.Base.Catalog.Steelwork;

namespace Dravarix.Core.Arrangement.Combinatorics
{
	public static class HelperBricks
	{

		public static IBrick WithParallelNaZ(this IBrick brick)
		{
			return new DemandBrick(brick, CentralConnectorProperties.OwningZIsSameOrOppositeToAttachedNa);
		}
	}

	public class DemandBrick : Brick
	{
		/// <summary>
		/// The caption lists the captions of all demanded requirements, and the wrapped brick
		/// becomes the only successor.
		/// </summary>
		public DemandBrick(IBrick successor, params IRequirable[] requirables):
			base("Demand `" + string.Join(", ", requirables.Select(r => r.Require.Caption).ToArray()) + "`")
		{
			this.Demand(requirables);
			this.AddSuccessors(successor);
		}
	}
}
