/*
 * Models threaded rod sizes as a bore, an id, a caption and a present property in the "Rod Size"
 * group. RodSizeData pairs a size with a base height. RodSizes lists the predefined sizes, and
 * some of them share a present property.
 */
using Dravarix.Base.Catalog.Configuration;

namespace Dravarix.Base.Catalog.Pipework
{

	public class RodSize
	{
		/// <summary>
		/// The caption falls back to the id, so M10 gets the caption "M10". Without a passed
		/// property, each size gets a new PresentProperty in the PipeSupportProperties.RodSize
		/// group.
		/// </summary>
		public RodSize(int bore, string id, string? caption = null, IPresentProperty? presentProperty = null)
		{
			Bore = bore;
			Id = id;
			Caption = caption ?? id;
			PresentProperty = presentProperty ?? new PresentProperty(Caption, PipeSupportProperties.RodSize);
		}

		public int Bore { get; }
		public string Id { get; }
		public string Caption { get; }
		public IPresentProperty PresentProperty { get; }

		/// <summary>
		/// Returns a new RodSizeData and leaves this RodSize unchanged.
		/// </summary>
		public RodSizeData WithBaseHeight(double baseHeight) => RodSizeData.Create(this, baseHeight);

		public override string ToString() => Caption;
	}

	public class RodSizeData
	{
		public static RodSizeData Create(RodSize rodSize, double baseHeight) => new RodSizeData(rodSize, baseHeight);
		public RodSizeData(RodSize rodSize, double baseHeight)
		{
			RodSize = rodSize;
			BaseHeight = baseHeight;
		}
		public RodSize RodSize { get; }
		public double BaseHeight { get; }
	}

	public static class RodSizes
	{
		/// <summary>
		/// These are public static fields that are not readonly, so they can be reassigned.
		/// </summary>
		public static RodSize M06 = new RodSize(6, "M06", "M6");
		public static RodSize M08 = new RodSize(8, "M08", "M8");
		public static RodSize M10 = new RodSize(10, "M10");
		public static RodSize M12 = new RodSize(12, "M12");
		public static RodSize M16 = new RodSize(16, "M16");
		public static RodSize M20 = new RodSize(20, "M20");
		public static RodSize M24 = new RodSize(24, "M24");

		public static RodSize G12 = new RodSize(21, "G12", "G1/2″");
		public static RodSize G34 = new RodSize(26, "G34", "G3/4″");

		/// <summary>
		/// AM16 reuses M16's PresentProperty, so a state or demand for M16 matches AM16 too. AG12
		/// does the same with G12.
		/// </summary>
		public static RodSize AM16 = new RodSize(16, "AM16", "M16 (A)", M16.PresentProperty);
		public static RodSize AG12 = new RodSize(21, "AG12", "G1/2″ (A)", G12.PresentProperty);
	}
}
