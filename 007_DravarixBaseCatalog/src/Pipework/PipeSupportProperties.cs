/*
 * Declares the static catalog of properties that pipe support configuration reads and demands:
 * support types, catalog dimensions, orientation flags, specification ranges, groups, height modes
 * and clamp offsets. Present properties passed a group become members of that group. Those passed
 * null stand alone. The last two members are mutable static state shared by every user of the
 * class.
 */
using System.Collections.Generic;
using Dravarix.Base.Catalog.Configuration;
using Dravarix.Base.Catalog.Pipework.Build;
using Dravarix.Base.Utils;

namespace Dravarix.Base.Catalog.Pipework
{
	public static class PipeSupportProperties
	{
		// supportType
		public static readonly IPropertyGroup RoutingSupportTypes = new PropertyGroup("Support Types");
		/// <summary>
		/// These four support types share the RoutingSupportTypes group. PipeSupportStartBrick
		/// demands PipeSupport unless the caller supplies another type.
		/// </summary>
		public static readonly IPresentProperty PipeSupport = new PresentProperty("Pipe Support", RoutingSupportTypes);
		public static readonly IPresentProperty HvacSupport = new PresentProperty("HVAC Support", RoutingSupportTypes);
		public static readonly IPresentProperty CableTraySupport = new PresentProperty("Cable Tray Support", RoutingSupportTypes);
		public static readonly IPresentProperty CableWaySupport = new PresentProperty("Cable Way Support", RoutingSupportTypes);
		// catalog
		public static readonly IRangeProperty Bore = new DistanceRangeProperty("Bore");
		/// <summary>
		/// Outside diameter with and without inlay are separate ranges, so a requirement can target
		/// either one.
		/// </summary>
		public static readonly IRangeProperty OutsideDiameter = new DistanceRangeProperty("Outside Diameter");
		public static readonly IRangeProperty OutsideDiameterWithInlay = new DistanceRangeProperty("Outside Diameter with Inlay");
		/// <summary>
		/// Unlike the plain ranges, these create SupportHeightProperty objects. Requirements on
		/// them can set separate upper limits for hanging and standing supports.
		/// </summary>
		public static readonly ISupportHeightProperty PipeClearance = new SupportHeightProperty("Pipe Clearance");
		public static readonly ISupportHeightProperty Centerline = new SupportHeightProperty("Centerline Distance");
		// parameter
		public static readonly IPresentProperty IsHanging = new PresentProperty("Is Hanging (± 5 degree)", null);
		/// <summary>
		/// The degree tolerances appear only in these captions. The code here assigns no angle
		/// values.
		/// </summary>
		public static readonly IPresentProperty IsStanding = new PresentProperty("Is Standing (± 20 degree)", null);
		public static readonly IPresentProperty IsDownpipe = new PresentProperty("Is Downpipe (± 20 degree)", null);
		public static readonly IPresentProperty IsUnusual = new PresentProperty("Is neither hanging nor standing nor downpipe", null);
		public static readonly IPresentProperty BaseIsEmpty = new PresentProperty("Base is Empty", null);
		public static readonly IPresentProperty OrthogonalOriented = new PresentProperty("Tubing is orthogonal to steel", null);
		public static readonly IPresentProperty ParallelOriented = new PresentProperty("Tubing is parallel to steel", null);
		public static readonly IPresentProperty CanHaveInlay = new PresentProperty("Can have inlay", null);
		// specification
		public static readonly IRangeProperty BandWidth = new DistanceRangeProperty("Clamp band width");
		/// <summary>
		/// This is a NumberRangeProperty, not a distance, unlike the
		/// AssemblyKitProperties.ClampCount group with the same caption.
		/// </summary>
		public static readonly IRangeProperty ClampCount = new NumberRangeProperty("Clamp Count");
		public static readonly IRangeProperty WidthOnBase = new DistanceRangeProperty("Width on Base");
		// additionalSupportType
		public static readonly IPropertyGroup AddinSupportTypes = new PropertyGroup("Addin Support Type");
		// family
		public static readonly IPropertyGroup Families = new PropertyGroup("Families");
		public static readonly IPropertyGroup Fixations = new PropertyGroup("Fixations");
		public static readonly IPropertyGroup Insulations = new PropertyGroup("Insulations");
		// rod works
		public static readonly IPropertyGroup RodSize = new PropertyGroup("Rod Size");
		// Mode for Height of Support
		public static readonly IPresentProperty CenterlineDistanceHeightMode = new PresentProperty("Centerline Distance Height Mode", null);
		/// <summary>
		/// The two height modes are ungrouped present properties, so nothing here stops both from
		/// being present.
		/// </summary>
		public static readonly IPresentProperty PipeClearanceHeightMode = new PresentProperty("Pipe Clearance Height Mode", null);
		// others
		public static readonly IRangeProperty PipewiseClampSpread = new DistanceRangeProperty("Pipewise Clamp Spread");
		/// <summary>
		/// This sits under "others" but belongs to the AddinSupportTypes group, not
		/// RoutingSupportTypes.
		/// </summary>
		public static readonly IPresentProperty InstrumentSupport = new PresentProperty("Instrument Support", AddinSupportTypes);
		// Clamp Dependency
		public static readonly IRangeProperty SupportShift = new DistanceRangeProperty("Support Shift from Steel Side");
		public static readonly IRangeProperty OrthogonalOffset = new DistanceRangeProperty("Orthogonal Offset");
		// Slide Pad
		public static readonly IList<IPresentProperty> NonSlidePadProperties = new List<IPresentProperty>();
		/// <summary>
		/// A settable static with a default of 0. Every caller shares it, as they do the
		/// NonSlidePadProperties list above.
		/// </summary>
		public static double SlidePadThickness { get; set; } = 0;
	}
}
