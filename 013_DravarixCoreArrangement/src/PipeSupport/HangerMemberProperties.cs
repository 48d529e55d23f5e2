/*
 * Defines shared hanger-member configuration properties. Each one is created with a display label,
 * either as a DistanceRangeProperty exposed as IRangeProperty or as a PresentProperty exposed as
 * IPresentProperty. All are static, so each is built once when the class is initialized and then
 * shared by every user.
 */
using Dravarix.Core.Arrangement.Configuration;
using Dravarix.Base.Catalog.Configuration;

namespace Dravarix.Core.Arrangement.PipeSupport
{
	public static class HangerMemberProperties
	{
		public static IRangeProperty LeaveBore = new DistanceRangeProperty("Leave Bore");
		public static IRangeProperty LeaveBoreDelta = new DistanceRangeProperty("Leave Bore Delta");
		public static IRangeProperty OffsetCorrection = new DistanceRangeProperty("Offset Correction");
		public static IRangeProperty ScrewInDepth = new DistanceRangeProperty("Screw-In Depth");
		public static IRangeProperty LeaveThickness = new DistanceRangeProperty("Leave Thickness");
		public static IRangeProperty BaseHeight = new DistanceRangeProperty("Base Height");
		/// <summary>
		/// VariableHeight is a presence flag placed among distance ranges, so it records whether a
		/// feature applies rather than holding a measured range.
		/// </summary>
		public static IPresentProperty VariableHeight = new PresentProperty("Variable Height");
		public static IRangeProperty MaximumExtend = new DistanceRangeProperty("Maximum Extend");
		/// <summary>
		/// The spreads here are distance ranges, while ClampPair and RodPair below are presence
		/// flags with matching names.
		/// </summary>
		public static IRangeProperty ClampPairSpread = new DistanceRangeProperty("Clamp Pair Spread");
		public static IRangeProperty RodPairSpread = new DistanceRangeProperty("Rod Pair Spread");
		public static IPresentProperty ClampPair = new PresentProperty("Clamp Pair");
		public static IPresentProperty RodPair = new PresentProperty("Rod Pair");
		/// <summary>
		/// The two height modes are separate flags, not one enumerated value.
		/// </summary>
		public static IPresentProperty CenterlineDistanceHeightMode = new PresentProperty("Centerline Distance Height Mode");
		public static IPresentProperty PipeClearanceHeightMode = new PresentProperty("Pipe Clearance Height Mode");
		/// <summary>
		/// Unlike the public fields above, these are get-only auto-properties, so they cannot be
		/// reassigned after initialization.
		/// </summary>
		public static IPresentProperty UseSectionWidthAsLeaveBore { get; } = new PresentProperty("Use section width as leave bore");
		public static IPresentProperty UseDowelSpreadAsLeaveBore { get; } = new PresentProperty("Use dowel spread as leave bore");
	}
}
