/*
 * Base for catalogue bricks: each brick keeps an ordered list of possible successors, the states
 * it provides and the requirements it places on successors, and a brick chain gathers these when
 * it is finished.
 */
using Dravarix.Core.Utils;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using Dravarix.Core.Arrangement.Catalog;
using Dravarix.Core.Arrangement.Configuration;

namespace Dravarix.Core.Arrangement.Combinatorics
{
	public abstract class Brick : Demander, IBrick
	{
		public string ShortInfo { get; set; }

		public IEnumerable<IBrick> Successors => succ;

		/// <summary>
		/// Appends in order without removing duplicates.
		/// </summary>
		public void AddSuccessors(IEnumerable<IBrick> successors)
		{
			succ.AddRange(successors);
		}

		public void AddSuccessors(params IBrick[] successors)
		{
			this.AddSuccessors(successors.AsEnumerable());
		}

		private List<IBrick> succ = new List<IBrick>();
		public StateSet ProvidedStates { get; } = new StateSet();
		public RequirementSet SuccessorRequirements { get; } = new RequirementSet();
		public RequirementSet SoftRequirements { get; } = new RequirementSet();

		protected Brick(string caption)
			: base(caption)
		{
			
		}

		public virtual System.Func<Image> GetPic { get; set; }
	}
}
