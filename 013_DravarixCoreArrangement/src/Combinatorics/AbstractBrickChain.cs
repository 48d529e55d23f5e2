/*
 * Builds an ordered chain of bricks and, once the chain ends in an EndBrick, derives its
 * identifier, family, requirements and validity in Finish. The brick array is never changed in
 * place: extending creates a new chain with a copied array plus the new brick, and copying is
 * allowed only for complete chains. Caption text depends on Id and is cached on first read.
 */
using System.Linq;
using System.Collections.Generic;
using Dravarix.Core.Arrangement.Configuration;
using Dravarix.Core.Arrangement.Identification;
using Dravarix.Core.Arrangement.Steelwork;
using Dravarix.Base.Catalog.Combination;
using Dravarix.Base.Catalog.Configuration;
using Dravarix.Base.Catalog.Identification;
using Dravarix.Base.Catalog.Steelwork;

namespace Dravarix.Core.Arrangement.Combinatorics
{
	public class AbstractBrickChain : IBrickChain
	{
		private string _information;

		protected AbstractBrickChain(IBrick startBrick = null)
		{
			Bricks = (startBrick == null) ? new IBrick[] {} : new[] {startBrick};
		}

		protected AbstractBrickChain(IBrickChain unfinishedBrickChain, IBrick newBrick)
		{
			Bricks = unfinishedBrickChain.Bricks.Concat(new[] {newBrick}).ToArray();
		}

		protected AbstractBrickChain(IBrickChain finishedBrickChain)
		{
			if (!finishedBrickChain.IsComplete())
			{
				throw new System.InvalidOperationException("Brick Row needs to be finished to be used for copy");
			}
			Bricks = finishedBrickChain.Bricks.ToArray();
		}

		public RowIdentifier Id { get; protected set; }
		public RowFamily Family { get; protected set; }
		public IBrick[] Bricks { get; }

		protected HashSet<IRequirement> Requirements { get; } = new HashSet<IRequirement>();
		protected HashSet<IRequirement> SoftRequirements { get; } = new HashSet<IRequirement>();

		public virtual string Caption
		{
			get
			{
				// Computed once; requirements or validity that change after the first read do not
				// show up, and Id must already have been set by Finish.
				if (_information == null)
				{
					var allRequirements = string.Join(", ", Requirements.Select(r => r.ToString()).ToArray());
					var allSoftRequirements = string.Join(", ", SoftRequirements.Select(r => r.ToString()).ToArray());
					_information = $"{Family} ## {Id.Keys} ## {Id} is {(IsValid ? "valid" : "invalid")} and requires {allRequirements}" +
					               (string.IsNullOrEmpty(allSoftRequirements) ? "" : " and recommends " + allSoftRequirements);
				}
				return _information;
			}
		}

		/// <summary>
		/// The chain itself acts as the requirement that others can demand.
		/// </summary>
		public IRequirement Require => this;

		IEnumerable<IRequirement> IDemander.Requirements => Requirements;
		IEnumerable<IRequirement> IBrickChain.SoftRequirements => SoftRequirements;

		public void Demand(IRequirable requirable)
		{
			Requirements.Add(requirable.Require);
		}

		public void Recommend(IRequirable requirable)
		{
			SoftRequirements.Add(requirable.Require);
		}

		public bool IsValid { get; protected set; }

		public bool IsFulfilledBy(StateSet states)
		{
			// Only hard requirements are checked; soft ones recorded by Recommend never affect the
			// result.
			return Requirements.All(r => r.IsFulfilledBy(states));
		}

		public virtual bool IsComplete()
		{
			return Bricks.LastOrDefault() is EndBrick;
		}

		protected virtual void CollectRequirements()
		{
			foreach (var brick in Bricks)
			{
				this.Demand(brick.Requirements.Cast<IRequirable>());
			}
		}

		public virtual void Finish()
		{
			// Only bricks implementing IIdentifiable contribute to the identifier, in chain order.
			Id = new RowIdentifier(Bricks.OfType<IIdentifiable>().Select(b => b.IdentifierOrNull),
				!IsSpecialPackage());
			Family = Id.RowFamily;

			CollectRequirements();
			// The states of every brick, plus all proxy properties, form the set against which the
			// combined successor requirements of every brick are checked; IsValid is true only if
			// all of them are met.
			var catalogStates = new StateSet(Bricks.Select(b => b.ProvidedStates));
			catalogStates.Add(Steelwork.ProxyProperties.All);

			var seriesRequirements = new RequirementSet(Bricks.Select(b => b.SuccessorRequirements));
			IsValid = seriesRequirements.AreFulfilledBy(catalogStates);
		}

		public override string ToString()
		{
			return Caption;
		}

		private bool IsSpecialPackage()
		{
			// The package type is tested on the concrete chain; any other kind of chain is not
			// special.
			if (this is SteelPackage)
			{
				return SteelPackage.IsSpecialRow(this) || SteelPackage.IsEmptyRow(this);
			}

			if (this is PipeSupport.PipePackage)
			{
				return PipeSupport.PipePackage.IsSpecial(this);
			}

			return false;
		}
	}
}
