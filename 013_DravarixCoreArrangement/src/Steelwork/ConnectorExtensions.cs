/*
 * Extension methods on ISteelBrick that append connector states to its ProvidedStates. The
 * attached side is described through StartConnectorProperties, and the owning side through
 * EndConnectorProperties and OwningProperties. AddSinglePositions and AddDoublePositions each make
 * one attached call and one owning call with the same plate thickness and hole offsets, so both
 * sides come from one set of numbers. Optional arguments left at their default add no state.
 */
namespace Dravarix.Core.Arrangement.Steelwork
{
    using System;

    public static class ConnectorExtensions
    {
        /// <summary>
        /// Always adds the Z offset from plateThickness and the first Y offset. The second Y offset
        /// and the X offset are added only when their nullable arguments hold a value, so a caller
        /// passing neither adds exactly two states.
        /// </summary>
        public static void AddAttachedPositions(
            this ISteelBrick brick,
            double plateThickness,
            double firstHoleLengthOffset,
            double? secondHoleLengthOffset = null,
            double? sideOffset = null)
        {
            brick.ProvidedStates.Add(StartConnectorProperties.ZOffset.GetState(plateThickness));
            brick.ProvidedStates.Add(
                StartConnectorProperties.YOffsetOne.GetState(firstHoleLengthOffset));
            
            if (secondHoleLengthOffset != null)
            {
                brick.ProvidedStates.Add(
                    StartConnectorProperties.YOffsetTwo.GetState((double)secondHoleLengthOffset));
            }
            
            if (sideOffset != null)
            {
                brick.ProvidedStates.Add(StartConnectorProperties.XOffset.GetState((double)sideOffset));
            }
        }

        public static void AddSingleOwningPositions(
            this ISteelBrick brick,
            double plateThickness,
            double firstHoleLengthOffset,
            double? sideWidthMovement = null)
        {
            brick.ProvidedStates.Add(
                EndConnectorProperties.PlateThickness.GetState(plateThickness));
            brick.ProvidedStates.Add(
                EndConnectorProperties.LengthMovement.GetState(firstHoleLengthOffset));

            if (sideWidthMovement != null)
            {
                brick.ProvidedStates.Add(
                    EndConnectorProperties.SideWidthMovement.GetState((double)sideWidthMovement));
            }
        }

        /// <summary>
        /// Places the owning length movement midway along the hole spacing. With
        /// firstHoleLengthOffset 40 and secondHoleLengthOffset 80, GeneralLength gets 80 and
        /// LengthMovement gets 40 + 0.5 * 80 = 80.
        /// </summary>
        public static void AddDoubleOwningPositions(
            this ISteelBrick brick,
            double plateThickness,
            double firstHoleLengthOffset,
            double secondHoleLengthOffset,
            double? sideWidthMovement = null)
        {
            brick.ProvidedStates.Add(
                EndConnectorProperties.PlateThickness.GetState(plateThickness));
            brick.ProvidedStates.Add(
                OwningProperties.GeneralLength.GetState(secondHoleLengthOffset));
            brick.ProvidedStates.Add(
                EndConnectorProperties.LengthMovement.GetState(
                    firstHoleLengthOffset + 0.5 * secondHoleLengthOffset));

            if (sideWidthMovement != null)
            {
                brick.ProvidedStates.Add(
                    EndConnectorProperties.SideWidthMovement.GetState((double)sideWidthMovement));
            }
        }

        public static void AddDoubleCenterOwningPositions(
            this ISteelBrick brick,
            double plateThickness,
            double spread,
            double shift = 0)
        {
            brick.ProvidedStates.Add(
                EndConnectorProperties.PlateThickness.GetState(plateThickness));
            brick.ProvidedStates.Add(OwningProperties.GeneralLength.GetState(spread));
            // A shift of zero, which is the default, adds no LengthMovement state. Any nonzero
            // shift, positive or negative, is added unchanged.
            if (Math.Abs(shift) > 0)
            {
                brick.ProvidedStates.Add(EndConnectorProperties.LengthMovement.GetState(shift));
            }
        }

        public static void AddSinglePositions(
            this ISteelBrick brick,
            double plateThickness,
            double firstHoleLengthOffset,
            double? sideWidthMovement = null)
        {
            // The attached side gets no X offset here; sideWidthMovement reaches only the owning
            // side.
            brick.AddAttachedPositions(plateThickness, firstHoleLengthOffset);
            brick.AddSingleOwningPositions(plateThickness, firstHoleLengthOffset, sideWidthMovement);
        }

        public static void AddDoublePositions(
            this ISteelBrick brick,
            double plateThickness,
            double firstHoleLengthOffset,
            double secondHoleLengthOffset,
            double? sideWidthMovement = null)
        {
            // Passing secondHoleLengthOffset gives the attached side both Y offsets, matching the
            // spacing that the owning call turns into GeneralLength.
            brick.AddAttachedPositions(
                plateThickness,
                firstHoleLengthOffset,
                secondHoleLengthOffset);
            brick.AddDoubleOwningPositions(
                plateThickness,
                firstHoleLengthOffset,
                secondHoleLengthOffset,
                sideWidthMovement);
        }
    }
}
