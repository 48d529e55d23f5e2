/*
 * Declares the property keys that steel bricks and packages share, and extension methods that
 * write plate thickness, hole distances, spans and movements as states. The attached-side helpers
 * add to an IBaseData's States: either once through the ForAll properties, mirrored for Top and
 * Bottom or for Left and Right, or for one given positioning. The owning-side helpers add to a
 * buildable brick's ProvidedStates through the gap and end-connector properties. Every helper adds
 * the plate thickness unconditionally and adds each optional value only when it is supplied. The
 * two profile keys are read back by the package extensions, which take the first brick that
 * provides a non-null profile.
 */
using System;

using Dravarix.Base.Addin.Infrastructure;
using Dravarix.Base.Catalog.Configuration;
using Dravarix.Base.Catalog.Infrastructure;
using Dravarix.Base.Catalog.Profiles;
using Dravarix.Base.Geometry;

namespace Dravarix.Base.Catalog.Steelwork
{
    /// <summary>
    /// Holds the shared property instances, each created once when the class is first used and
    /// named by the caption passed to its constructor.
    /// </summary>
    public static class SteelPackageProperties
    {
        /// <summary>
        /// GetRequiredAttachedSubProfileOrNull reads this key from each brick's provided states and
        /// returns the first non-null profile in brick order.
        /// </summary>
        public static IObjectProperty<IProfileData> RequiredAttachedProfile = new ObjectProperty<IProfileData>("Required profile for attached");
        /// <summary>
        /// Read the same way by GetRequiredOwningSubProfileOrNull, so only the first brick that
        /// provides a non-null profile counts.
        /// </summary>
        public static IObjectProperty<IProfileData> RequiredOwningProfile = new ObjectProperty<IProfileData>("Required profile for owning");
        public static IPresentProperty AlwaysUnfulfilledProperty { get; } = new PresentProperty("Unfulfillable Condition");
        public static IRangeProperty Cutback { get; } = new DistanceRangeProperty("Cutback");
        public static IPresentProperty OwningPLineCutplane { get; } = new PresentProperty("Cutplane is Owning PLine");
        /// <summary>
        /// AllowsMultiRequirement returns true as soon as any brick of a package provides this
        /// present property; a value is never read.
        /// </summary>
        public static IPresentProperty AllowMultiProfileRequirement { get; } = new PresentProperty("Required profile can be multiple required");
        public static IPresentProperty EndOnOuterPosline { get; } = new PresentProperty("Attached ends on outer posline");
        public static IPresentProperty EndOnInnerPosline { get; } = new PresentProperty("Attached ends on inner posline");
        public static IPresentProperty MustNotBeLonely { get; } = new PresentProperty("Must not be lonely.");
    }
    
    /// <summary>
    /// Groups the helpers that turn plain numbers into states, so a catalogue entry can describe
    /// its connector geometry in one call.
    /// </summary>
    public static class ConnectorExtensions
    {
        /// <summary>
        /// Extension of <see cref="IBaseData"/> for adding first hole distance, second hole distance and span distance.
        /// </summary>
        /// <param name="data">This object.</param>
        /// <param name="plateThickness">The plate thickness added to <paramref name="data"/>.</param>
        /// <param name="firstHoleDistance">Optional; the first hole distance added to <paramref name="data"/>.</param>
        /// <param name="secondHoleDistance">Optional; the second hole distance added to <paramref name="data"/>.</param>
        /// <param name="thirdHoleDistance">Optional; the third hole distance added to <paramref name="data"/>.</param>
        /// <param name="spanDistance">Optional; the span distance added to <paramref name="data"/>.</param>
        /// <param name="additionalSpanDistance">Optional; the addtional span distance added to <paramref name="data"/>.</param>
        public static void AddAttachedConnectorPositions(this IBaseData data, double plateThickness, double? firstHoleDistance = null, double? secondHoleDistance = null, double? thirdHoleDistance = null, double? spanDistance = null, double? additionalSpanDistance = null)
        {
            // Uses the ForAll properties, so one state covers every positioning instead of one
            // state per side as in the other attached helpers.
            data.States.Add(AttachedProperties.PlateThicknessForAll.GetState(plateThickness));
            // A null argument adds nothing, so the number of states grows only with the values
            // passed. For example, plate thickness 10 with firstHoleDistance 35 gives exactly two
            // states: thickness 10 and first distance 35.
            if (firstHoleDistance.HasValue) data.States.Add(StartConnectorProperties.DistanceToFirstForAll.GetState(firstHoleDistance.Value));
            if (secondHoleDistance.HasValue) data.States.Add(StartConnectorProperties.DistanceToSecondForAll.GetState(secondHoleDistance.Value));
            if (thirdHoleDistance.HasValue) data.States.Add(StartConnectorProperties.DistanceToThirdForAll.GetState(thirdHoleDistance.Value));
            if (spanDistance.HasValue) data.States.Add(StartConnectorProperties.ExplicitSpanForAll.GetState(spanDistance.Value));
            // Only this ForAll variant accepts an additional span; the per-side helpers below have
            // no parameter for it.
            if (additionalSpanDistance.HasValue) data.States.Add(StartConnectorProperties.AdditionalSpanForAll.GetState(additionalSpanDistance.Value));
        }

        /// <summary>
        /// Extension of <see cref="IBaseData"/> for adding first hole distance, second hole distance and span distance attached from Top or Bottom.
        /// </summary>
        /// <param name="data">This object.</param>
        /// <param name="plateThickness">The plate thickness added to <paramref name="data"/>.</param>
        /// <param name="firstHoleDistance">Optional; the first hole distance added to <paramref name="data"/>.</param>
        /// <param name="secondHoleDistance">Optional; the second hole distance added to <paramref name="data"/>.</param>
        /// <param name="thirdHoleDistance">Optional; the third hole distance added to <paramref name="data"/>.</param>
        /// <param name="spanDistance">Optional; the span distance added to <paramref name="data"/>.</param>
        public static void AddAttachedConnectorPositionsForTopBottom(this IBaseData data, double plateThickness, double? firstHoleDistance = null, double? secondHoleDistance = null, double? thirdHoleDistance = null, double? spanDistance = null)
        {
            // Writes the same plate thickness once for Top and once for Bottom, so both sides
            // always carry identical values. For example, thickness 8 with spanDistance 60 gives
            // four states: two thicknesses and two spans.
            data.States.Add(AttachedProperties.PlateThickness.For(RelativePositioning.Top).GetState(plateThickness));
            data.States.Add(AttachedProperties.PlateThickness.For(RelativePositioning.Bottom).GetState(plateThickness));
            // Each optional distance follows the same pattern: nothing when null, otherwise one
            // state for Top and one for Bottom.
            if (firstHoleDistance.HasValue)
            {
                data.States.Add(StartConnectorProperties.DistanceToFirst.For(RelativePositioning.Top).GetState(firstHoleDistance.Value));
                data.States.Add(StartConnectorProperties.DistanceToFirst.For(RelativePositioning.Bottom).GetState(firstHoleDistance.Value));
            }
            if (secondHoleDistance.HasValue)
            {
                data.States.Add(StartConnectorProperties.DistanceToSecond.For(RelativePositioning.Top).GetState(secondHoleDistance.Value));
                data.States.Add(StartConnectorProperties.DistanceToSecond.For(RelativePositioning.Bottom).GetState(secondHoleDistance.Value));
            }
            if (thirdHoleDistance.HasValue)
            {
                data.States.Add(StartConnectorProperties.DistanceToThird.For(RelativePositioning.Top).GetState(thirdHoleDistance.Value));
                data.States.Add(StartConnectorProperties.DistanceToThird.For(RelativePositioning.Bottom).GetState(thirdHoleDistance.Value));
            }
            if (spanDistance.HasValue)
            {
                data.States.Add(StartConnectorProperties.ExplicitSpan.For(RelativePositioning.Top).GetState(spanDistance.Value));
                data.States.Add(StartConnectorProperties.ExplicitSpan.For(RelativePositioning.Bottom).GetState(spanDistance.Value));
            }
        }

        /// <summary>
        /// Extension of <see cref="IBaseData"/> for adding first hole distance, second hole distance and span distance attached from Sides.
        /// </summary>
        /// <param name="data">This object.</param>
        /// <param name="plateThickness">The plate thickness added to <paramref name="data"/>.</param>
        /// <param name="firstHoleDistance">Optional; the first hole distance added to <paramref name="data"/>.</param>
        /// <param name="secondHoleDistance">Optional; the second hole distance added to <paramref name="data"/>.</param>
        /// <param name="thirdHoleDistance">Optional; the third hole distance added to <paramref name="data"/>.</param>
        /// <param name="spanDistance">Optional; the span distance added to <paramref name="data"/>.</param>
        public static void AddAttachedConnectorPositionsForSides(this IBaseData data, double plateThickness, double? firstHoleDistance = null, double? secondHoleDistance = null, double? thirdHoleDistance = null, double? spanDistance = null)
        {
            // Mirrors the Top and Bottom helper for Left and Right, again writing the identical
            // value to both sides.
            data.States.Add(AttachedProperties.PlateThickness.For(RelativePositioning.Left).GetState(plateThickness));
            data.States.Add(AttachedProperties.PlateThickness.For(RelativePositioning.Right).GetState(plateThickness));
            // As above, a supplied value produces a pair of states and a null value produces none.
            if (firstHoleDistance.HasValue)
            {
                data.States.Add(StartConnectorProperties.DistanceToFirst.For(RelativePositioning.Left).GetState(firstHoleDistance.Value));
                data.States.Add(StartConnectorProperties.DistanceToFirst.For(RelativePositioning.Right).GetState(firstHoleDistance.Value));
            }
            if (secondHoleDistance.HasValue)
            {
                data.States.Add(StartConnectorProperties.DistanceToSecond.For(RelativePositioning.Left).GetState(secondHoleDistance.Value));
                data.States.Add(StartConnectorProperties.DistanceToSecond.For(RelativePositioning.Right).GetState(secondHoleDistance.Value));
            }
            if (thirdHoleDistance.HasValue)
            {
                data.States.Add(StartConnectorProperties.DistanceToThird.For(RelativePositioning.Left).GetState(thirdHoleDistance.Value));
                data.States.Add(StartConnectorProperties.DistanceToThird.For(RelativePositioning.Right).GetState(thirdHoleDistance.Value));
            }
            if (spanDistance.HasValue)
            {
                data.States.Add(StartConnectorProperties.ExplicitSpan.For(RelativePositioning.Left).GetState(spanDistance.Value));
                data.States.Add(StartConnectorProperties.ExplicitSpan.For(RelativePositioning.Right).GetState(spanDistance.Value));
            }
        }

        /// <summary>
        /// Extension of <see cref="IBaseData"/> for adding first hole distance, second hole distance and span distance attached from a given positioning.
        /// </summary>
        /// <param name="data">This object.</param>
        /// <param name="connectorPositioning">The connector positioning to which to attach.</param>
        /// <param name="plateThickness">The plate thickness added to <paramref name="data"/>.</param>
        /// <param name="firstHoleDistance">Optional; the first hole distance added to <paramref name="data"/>.</param>
        /// <param name="secondHoleDistance">Optional; the second hole distance added to <paramref name="data"/>.</param>
        /// <param name="thirdHoleDistance">Optional; the third hole distance added to <paramref name="data"/>.</param>
        /// <param name="spanDistance">Optional; the span distance added to <paramref name="data"/>.</param>
        public static void AddAttachedConnectorPositionsFor(this IBaseData data, RelativePositioning connectorPositioning, double plateThickness, double? firstHoleDistance = null, double? secondHoleDistance = null, double? thirdHoleDistance = null, double? spanDistance = null)
        {
            // Writes only to the one positioning given, so it adds one state per supplied value.
            // Calling it for Top and then for Bottom with the same arguments gives the same states
            // as AddAttachedConnectorPositionsForTopBottom.
            data.States.Add(AttachedProperties.PlateThickness.For(connectorPositioning).GetState(plateThickness));
            if (firstHoleDistance.HasValue) data.States.Add(StartConnectorProperties.DistanceToFirst.For(connectorPositioning).GetState(firstHoleDistance.Value));
            if (secondHoleDistance.HasValue) data.States.Add(StartConnectorProperties.DistanceToSecond.For(connectorPositioning).GetState(secondHoleDistance.Value));
            if (thirdHoleDistance.HasValue) data.States.Add(StartConnectorProperties.DistanceToThird.For(connectorPositioning).GetState(thirdHoleDistance.Value));
            if (spanDistance.HasValue) data.States.Add(StartConnectorProperties.ExplicitSpan.For(connectorPositioning).GetState(spanDistance.Value));
        }

        /// <summary>
        /// Writes to the brick's ProvidedStates rather than to connection data, and expresses plate
        /// thickness through GapProperties instead of AttachedProperties.
        /// </summary>
        public static void AddSingleOwningPositions(this IBuildableSteelBrick brick, double plateThickness, double firstHoleLengthOffset, double? sideWidthMovement = null)
        {
            brick.ProvidedStates.Add(GapProperties.PlateThickness.GetState(plateThickness));
            // The first hole offset is stored as is, as the end connector's length movement.
            brick.ProvidedStates.Add(EndConnectorProperties.LengthMovement.GetState(firstHoleLengthOffset));
            // The side width movement is optional here and in AddDoubleOwningPositions; without it
            // no SideWidthMovement state is added.
            if (sideWidthMovement.HasValue) brick.ProvidedStates.Add(EndConnectorProperties.SideWidthMovement.GetState(sideWidthMovement.Value));
        }

        /// <summary>
        /// Both length offsets are required, and the second one is stored as the length gap.
        /// </summary>
        public static void AddDoubleOwningPositions(this IBuildableSteelBrick brick, double plateThickness, double firstHoleLengthOffset, double secondHoleLengthOffset, double? sideWidthMovement = null)
        {
            brick.ProvidedStates.Add(GapProperties.PlateThickness.GetState(plateThickness));
            brick.ProvidedStates.Add(GapProperties.LengthGap.GetState(secondHoleLengthOffset));
            // The movement adds half of the second offset to the first. For example, first offset
            // 40 and second offset 60 store LengthGap 60 and LengthMovement 40 + 0.5 × 60 = 70.
            brick.ProvidedStates.Add(EndConnectorProperties.LengthMovement.GetState(firstHoleLengthOffset + 0.5 * secondHoleLengthOffset));
            if (sideWidthMovement.HasValue) brick.ProvidedStates.Add(EndConnectorProperties.SideWidthMovement.GetState(sideWidthMovement.Value));
        }

        /// <summary>
        /// Unlike AddDoubleOwningPositions, this takes the spread as the length gap and has no
        /// first hole offset, so the movement is only the optional shift.
        /// </summary>
        public static void AddDoubleCenterOwningPositions(this IBuildableSteelBrick brick, double plateThickness, double spread, double shift = 0)
        {
            brick.ProvidedStates.Add(GapProperties.PlateThickness.GetState(plateThickness));
            brick.ProvidedStates.Add(GapProperties.LengthGap.GetState(spread));
            // A shift of zero, the default, adds no movement state, so the default call writes
            // only thickness and gap. A NaN shift also fails this test.
            if (Math.Abs(shift) > 0) brick.ProvidedStates.Add(EndConnectorProperties.LengthMovement.GetState(shift));
        }

        /// <summary>
        /// Forwards unchanged to AddSingleOwningPositions, so both names produce identical states.
        /// </summary>
        public static void AddSinglePositions(this IBuildableSteelBrick brick, double plateThickness, double firstHoleLengthOffset, double? sideWidthMovement = null)
        {
            brick.AddSingleOwningPositions(plateThickness, firstHoleLengthOffset, sideWidthMovement);
        }

        /// <summary>
        /// Forwards unchanged to AddDoubleOwningPositions, including the half-gap movement
        /// calculation.
        /// </summary>
        public static void AddDoublePositions(this IBuildableSteelBrick brick, double plateThickness, double firstHoleLengthOffset, double secondHoleLengthOffset, double? sideWidthMovement = null)
        {
            brick.AddDoubleOwningPositions(plateThickness, firstHoleLengthOffset, secondHoleLengthOffset, sideWidthMovement);
        }
    }
}
