/*
 * Starts a pipe support combination. Construction ties the catalog data to a family identifier and
 * a registry entry, then states and demands one support-type property. Build forwards to the
 * global main pipework builder.
 */
using System;
using System.Drawing;
using Dravarix.Base.Catalog.Combination;
using Dravarix.Base.Catalog.Configuration;
using Dravarix.Base.Catalog.Identification;
using Dravarix.Base.Catalog.Infrastructure;
using Dravarix.Base.Catalog.Pipework.Build;

namespace Dravarix.Base.Catalog.Pipework
{
	public class PipeSupportStartBrick : StartBrick, IBuildablePipeBrick
	{
		/// <summary>
		/// The steps run in order. First the identifier is created from the family. Next the
		/// blueprint is registered against this brick. Last, the support type becomes both an
		/// information state and a demand, defaulting to PipeSupportProperties.PipeSupport when no
		/// other type is given.
		/// </summary>
		public PipeSupportStartBrick(IBaseData data, IFamily family, IConfigEntry configEntry, IPresentProperty? otherSupportTypeThanPipeSupport = null) : base(data.Caption)
		{
			Data = data;
			IdentifierOrNull = data.AddIdentifier(family);
			IdentificationRegistry.Register(data.Blueprint, this);
			ConfigEntry = configEntry;
			var requirement = otherSupportTypeThanPipeSupport ?? PipeSupportProperties.PipeSupport;
			InformationStates.Add(requirement);
			Demand(requirement);
		}

		public IBaseData Data { get; }
		public IConfigEntry ConfigEntry { get; }
		public IIdentifier? IdentifierOrNull { get; protected set; }

		public Func<Bitmap?>? GetPic => Data?.GetPic;

		/// <summary>
		/// Uses whatever builder CatalogConfiguration.MainPipeworkBuilder holds at call time.
		/// </summary>
		public void Build(IPipeSupportBuildContext context) => CatalogConfiguration.MainPipeworkBuilder.Build(this, context);
	}
}
