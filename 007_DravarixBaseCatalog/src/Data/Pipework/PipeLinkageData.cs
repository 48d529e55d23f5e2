/*
 * Holds the geometry and connection settings of a pipe linkage. Each instance created by Add is
 * registered in one static registry keyed by LinkageDravarixId. The constructor is public, so an
 * instance built directly is not registered. There is no step that links a linkage to an item.
 */
using Dravarix.Base.Catalog.Configuration;
using Dravarix.Base.Catalog.Pipework;
using Dravarix.Base.Catalog.Pipework.AssemblyKits;
using Dravarix.Base.Utils.Registration;
using Dravarix.Base.Utils.Registration.Api;
using System;

namespace Dravarix.Base.Catalog.Data.Pipework
{
	public class PipeLinkageData : IPipeLinkageData
	{
		private static readonly IRegistry<string, IPipeLinkageData> ViaLinkageDravarixIdRegistry = new StringPropertyRegistry<IPipeLinkageData>(linkage => linkage.LinkageDravarixId);

		/// <summary>
		/// Stores every argument as given, without checks; rodProvider is kept as an untyped
		/// object.
		/// </summary>
		public PipeLinkageData(string linkageDravarixId, double baseHeight, RodSize supportedRodSize, double minimumRodLength, ConnectionType connectionType, IPresentProperty orientation, IPresentProperty fixation, object rodProvider, PipeEndBrick successor)
		{
			this.LinkageDravarixId = linkageDravarixId;
			this.BaseHeight = baseHeight;
			this.SupportedRodSize = supportedRodSize;
			this.MinimumRodLength = minimumRodLength;
			this.ConnectionType = connectionType;
			this.Orientation = orientation;
			this.Fixation = fixation;
			this.RodProvider = rodProvider;
			this.Successor = successor;
		}

		public static IReadonlyRegistry<string, IPipeLinkageData> ViaLinkageDravarixId => ViaLinkageDravarixIdRegistry;

		public string LinkageDravarixId { get; }

		public double BaseHeight { get; }

		public RodSize SupportedRodSize { get; }

		public double MinimumRodLength { get; }

		public ConnectionType ConnectionType { get; }

		public IPresentProperty Orientation { get; }

		public IPresentProperty Fixation { get; }

		public object RodProvider { get; }

		public PipeEndBrick Successor { get; }

		public static void Add(string linkageDravarixId, double baseHeight, RodSize supportedRodSize, double minimumRodLength, ConnectionType connectionType, IPresentProperty orientation, IPresentProperty fixation, object rodProvider, PipeEndBrick successor)
		{
			PipeLinkageData element = new PipeLinkageData(linkageDravarixId, baseHeight, supportedRodSize, minimumRodLength, connectionType, orientation, fixation, rodProvider, successor);
			// No existing entry is checked for here; what a duplicate key does is up to the
			// registry.
			ViaLinkageDravarixIdRegistry.Register(element);
		}
	}
}
