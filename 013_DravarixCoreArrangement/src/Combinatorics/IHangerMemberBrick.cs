/*
 * Defines hanger bricks, which link a brick in the combination graph to a cached pipework item and
 * its identifier, and supply build actions for a pipe support. Bricks created from pipework
 * register themselves with the identification registry in their constructor, using either a simple
 * reconstructor or one that is passed in. Build actions are deferred: nothing is built until a
 * returned action is invoked.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using Dravarix.Core.Arrangement.Builder;
using Dravarix.Core.Arrangement.Cache;
using Dravarix.Core.Arrangement.Configuration;
using Dravarix.Core.Arrangement.Identification;
using Dravarix.Core.Arrangement.PipeSupport;
using Dravarix.Core.Utils;
using Dravarix.Core.Elements.Helper;
using Dravarix.Base.Catalog.Combination;
using Dravarix.Base.Catalog.Configuration;
using Dravarix.Base.Catalog.Identification;
using IdentificationRegistry = Dravarix.Core.Arrangement.Identification.IdentificationRegistry;
using Dravarix.Base.Catalog.Identification.Reconstruction.Reconstructor;
using Dravarix.Base.Catalog.Pipework.Build;

namespace Dravarix.Core.Arrangement.Combinatorics
{
	public class HangerBrick : Brick, IHangerBrick
	{
		public IIdentifier IdentifierOrNull { get; protected set; }
		public override Func<Image> GetPic => IdentifierOrNull?.GetPic;

		private ICachedPipework CachedPipeworkOrNull { get; }
		public ICatSpec CatSpec => CachedPipeworkOrNull?.CatSpec;
		/// <summary>
		/// A caption-only brick has no pipework, so its heights are 0 and CatSpec and CachedStates
		/// are null.
		/// </summary>
		public double PhysicalHeight => CachedPipeworkOrNull?.PhysicalHeight ?? 0;
		public virtual double RoutingHeight => CachedPipeworkOrNull?.RoutingHeight ?? 0;
		public StateSet CachedStates => CachedPipeworkOrNull?.ProvidedStates;

		public HangerBrick(string caption) : base(caption)
		{
			IdentifierOrNull = null;
			CachedPipeworkOrNull = null;
		}

		/// <summary>
		/// The caption comes from identifier.Description, so a null identifier fails before
		/// registration.
		/// </summary>
		public HangerBrick(ICachedPipework cachedPipework, IIdentifier identifier) : base(identifier.Description)
		{
			IdentifierOrNull = identifier;
			CachedPipeworkOrNull = cachedPipework;
			IdentificationRegistry.RegisterWithSimpleReconstructor(CachedPipeworkOrNull, IdentifierOrNull, this);
		}

		public HangerBrick(ICachedPipework cachedPipework, IIdentifier identifier, IReconstructor reconstructor) :
			base(identifier.Description)
		{
			IdentifierOrNull = identifier;
			CachedPipeworkOrNull = cachedPipework;
			IdentificationRegistry.Register(cachedPipework, identifier, this, reconstructor);
		}

		public virtual IEnumerable<Action> GetBuildActions(IPipeSupportBuildContext context)
		{
			yield return () => new HangerMemberBuilder(context, this).Build();
		}
	}

	public class HeleBrick : HangerBrick
	{
		public HeleBrick(ICachedPipework cachedRod, IIdentifier identifier) : base(cachedRod, identifier)
		{
			// Adds a fixed maximum extend state of 3000 to the states this brick provides.
			ProvidedStates.Add(HangerMemberProperties.MaximumExtend.GetState(3000));
		}

		public override IEnumerable<Action> GetBuildActions(IPipeSupportBuildContext context)
		{
			// Replaces the member builder by creating a rod from the spec at the context's
			// adjusting height.
			yield return () => context.RestraintBuilder.CreateRod(CatSpec, context.PostData.AdjustingHeight);
		}
	}
}
