/*
 * Holds pipe raiser clearances and shoe plate dimensions, with two static lookups shared by the
 * process. Add registers an instance under its raiser identifier. LinkToItem maps an item
 * identifier onto an instance that is already registered, and logs an error instead when the
 * raiser identifier is unknown. Add for a raiser therefore has to run before any LinkToItem that
 * names it.
 */
using Dravarix.Base.Utils.App;
using Dravarix.Base.Utils.Extensions;
using Dravarix.Base.Utils.Registration;
using Dravarix.Base.Utils.Registration.Api;
using System;

namespace Dravarix.Base.Catalog.Data.Pipework
{
	public class PipeRaiserData : IPipeRaiserData
	{
		private static readonly IRegistry<string, IPipeRaiserData> ViaRaiserDravarixIdRegistry = new StringPropertyRegistry<IPipeRaiserData>(raiser => raiser.RaiserDravarixId);
		private static readonly Mapper<string, IPipeRaiserData> ViaItemDravarixIdRegistry = new Mapper<string, IPipeRaiserData>();

		/// <summary>
		/// Private, so every instance goes through Add and ends up in the registry. A null
		/// clearance or drill width is kept as null, with no default filled in.
		/// </summary>
		private PipeRaiserData(string dravarixId, double minPipeClearance, double? maxPipeClearance, double? maxHangingPipeClearance, double shoePlateWidth, double? shoeDrillWidth, double shoePlateHeight, int shoeCount)
		{
			this.RaiserDravarixId = dravarixId;
			this.MinPipeClearance = minPipeClearance;
			this.MaxPipeClearance = maxPipeClearance;
			this.MaxHangingPipeClearance = maxHangingPipeClearance;
			this.ShoePlateWidth = shoePlateWidth;
			this.ShoeDrillWidth = shoeDrillWidth;
			this.ShoePlateHeight = shoePlateHeight;
			this.ShoeCount = shoeCount;
		}

		public static IReadonlyRegistry<string, IPipeRaiserData> ViaRaiserDravarixId => ViaRaiserDravarixIdRegistry;

		public static IReadonlyRegistry<string, IPipeRaiserData> ViaItemDravarixId => ViaItemDravarixIdRegistry;

		public string RaiserDravarixId { get; }

		public double MinPipeClearance { get; }

		public double? MaxPipeClearance { get; }

		public double? MaxHangingPipeClearance { get; }

		public double ShoePlateWidth { get; }

		public double? ShoeDrillWidth { get; }

		public double ShoePlateHeight { get; }

		public int ShoeCount { get; }

		/// <summary>
		/// The first argument is stored as RaiserDravarixId and becomes the registry key, whatever
		/// its parameter name says; item links come only from LinkToItem.
		/// </summary>
		public static void Add(string itemDravarixId, double minPipeClearance, double? maxPipeClearance, double? maxHangingPipeClearance, double shoePlateWidth, double? shoeDrillWidth, double shoePlateHeight, int shoeCount)
		{
			PipeRaiserData element = new PipeRaiserData(itemDravarixId, minPipeClearance, maxPipeClearance, maxHangingPipeClearance, shoePlateWidth, shoeDrillWidth, shoePlateHeight, shoeCount);

			ViaRaiserDravarixIdRegistry.Register(element);
		}

		public static void LinkToItem(string raiserDravarixId, string itemDravarixId)
		{
			IPipeRaiserData itemData;
			// Only a successful lookup creates a mapping; on failure nothing is registered and the
			// call returns normally.
			if (!ViaRaiserDravarixId.TryGet(raiserDravarixId, out itemData))
			{
				DravarixLog.Error("Cannot link raiser data for item '" + itemDravarixId + "', raiser DravarixId '" + raiserDravarixId + "' is invalid");
			}
			else
			{
				ViaItemDravarixIdRegistry.Register(itemDravarixId, itemData);
			}
		}
	}
}
