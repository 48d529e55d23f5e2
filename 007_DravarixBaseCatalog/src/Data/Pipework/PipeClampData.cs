/*
 * Holds pipe clamp dimensions and keeps every instance in two static lookups shared by the whole
 * process. Add builds an instance and registers it under its clamp identifier. LinkToItem then
 * looks that identifier up and maps an item identifier onto the same instance, so Add must run for
 * a clamp before any LinkToItem that names it. An unknown clamp identifier is logged as an error
 * and no link is made.
 */
using Dravarix.Base.Catalog.Pipework;
using Dravarix.Base.Catalog.Pipework.AssemblyKits;
using Dravarix.Base.Utils.App;
using Dravarix.Base.Utils.Extensions;
using Dravarix.Base.Utils.Registration;
using Dravarix.Base.Utils.Registration.Api;
using System;
using System.Collections.Generic;

namespace Dravarix.Base.Catalog.Data.Pipework
{
	public class PipeClampData : IPipeClampData
	{
		/// <summary>
		/// The key for each entry is read from the instance's own ClampDravarixId.
		/// </summary>
		private static readonly IRegistry<string, IPipeClampData> ViaClampDravarixIdRegistry = new StringPropertyRegistry<IPipeClampData>(clamp => clamp.ClampDravarixId);
		/// <summary>
		/// Keyed by item identifier and filled only by LinkToItem.
		/// </summary>
		private static readonly Mapper<string, IPipeClampData> ViaItemDravarixIdRegistry = new Mapper<string, IPipeClampData>();

		/// <summary>
		/// Private, so instances are created only through Add and are always registered.
		/// </summary>
		private PipeClampData(
			string clampDravarixId,
			double minClampingWidth,
			double maxClampingWidth,
			double bandWidth,
			double additionalClearance,
			bool inlayPossible,
			IEnumerable<RodSizeData> supportedRodSizes) {
		  this.ClampDravarixId = clampDravarixId;
		  this.MinClampingWidth = minClampingWidth;
		  this.MaxClampingWidth = maxClampingWidth;
		  this.BandWidth = bandWidth;
		  this.AdditionalClearance = additionalClearance;
		  this.InlayPossible = inlayPossible;
		  this.SupportedRodSizes = supportedRodSizes;
		}

		public static IReadonlyRegistry<string, IPipeClampData> ViaClampDravarixId => ViaClampDravarixIdRegistry;

		public static IReadonlyRegistry<string, IPipeClampData> ViaItemDravarixId => ViaItemDravarixIdRegistry;

		public string ClampDravarixId { get; }

		public double MinClampingWidth { get; }

		public double MaxClampingWidth { get; }

		public double BandWidth { get; }

		public double AdditionalClearance { get; }

		public bool InlayPossible { get; }

		public IEnumerable<RodSizeData> SupportedRodSizes { get; }

		public static void Add(
			string clampDravarixId,
			double minClampingWidth,
			double maxClampingWidth,
			double bandWidth,
			double additionalClearance,
			bool inlayPossible,
			params RodSizeData[] supportedRodSizeData)
		{
			// The params array reference is stored directly as SupportedRodSizes.
			PipeClampData element = new PipeClampData(clampDravarixId, minClampingWidth, maxClampingWidth, bandWidth, additionalClearance, inlayPossible, supportedRodSizeData);
			ViaClampDravarixIdRegistry.Register(element);
		}

		public static void LinkToItem(string clampDravarixId, string itemDravarixId)
		{

			IPipeClampData itemData;
			// The lookup goes through the read-only view, which exposes this same registry.
			if (!ViaClampDravarixId.TryGet(clampDravarixId, out itemData))
			{
				// Failure is only logged: the method returns normally and nothing is mapped.
				DravarixLog.Error("Cannot link clamp data for item '" + itemDravarixId + "', clamp DravarixId '" + clampDravarixId + "' is invalid");
			}
			else
			{
				ViaItemDravarixIdRegistry.Register(itemDravarixId, itemData);
			}
		}
	}
}
