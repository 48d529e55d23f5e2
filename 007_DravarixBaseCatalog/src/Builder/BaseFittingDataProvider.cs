/*
 * Computes where an add-in fitting sits and bundles that into an AddinFittingData. Both
 * GetPosition overloads start from the touch position on the attached member. They shift it along
 * an axis chosen from the brick type and the connection side. The first overload derives the
 * distance from plate thicknesses in the package data. The second takes the distance from the
 * caller. GetData uses the thickness-based overload.
 */
using Dravarix.Base.Catalog.Combination;
using Dravarix.Base.Catalog.ConnectionPoint;
using Dravarix.Base.Catalog.Elements.Helper;
using Dravarix.Base.Catalog.Steelwork;
using Dravarix.Base.Geometry;
using Dravarix.Base.Utils;
using System;

namespace Dravarix.Base.Catalog.Builder
{
    public class BaseFittingDataProvider
    {
        /// <summary>
        /// Brick types other than the three checked here get no offset and return the touch
        /// position unchanged.
        /// </summary>
        public static IPosition GetPosition(ISteelBrickBuildContext context, IBuildableSteelBrick steelBrick, ISteelPackageData packageData)
        {
            var position = context.PreData.TouchPositionOnAttached;
            IDirection offsetDir = null;
            double offsetLength = 0;

            // A central brick moves away from the attached member by the whole adapter stack; a
            // side that is neither Start nor End leaves the direction null, so the set length is
            // not applied.
            if (steelBrick is CentralBuildableSteelBrick)
            {
                if (!context.PreData.Side.IsPartlyIn(ConnectionSide.Bracing))
                {
                    if (context.PreData.Side.IsPartlyIn(ConnectionSide.Start))
                    {
                        offsetDir = context.PreData.AttachedOrientation.Z;
                    }
                    else if (context.PreData.Side.IsPartlyIn(ConnectionSide.End))
                    {
                        offsetDir = context.PreData.AttachedOrientation.Z.Opposite();
                    }

                    // Example: an adapter plate of 10 and a sub-adapter plate of 5 shift a
                    // Start-side central brick 15 along the attached Z axis.
                    offsetLength = packageData.AdapterPlateThickness + packageData.SubAdapterPlateThickness;
                }
            }
            else if (steelBrick is SubAdapterSteelBrick)
            {
                // Passing sides use the owning member's Z axis and the plate thickness; this
                // branch is tested before Start and End.
                if (context.PreData.Side.IsPartlyIn(ConnectionSide.Passing))
                {
                    offsetDir = context.PreData.OwningOrientation.Z;
                    offsetLength = packageData.PlateThickness;
                }
                else
                {
                    if (context.PreData.Side.IsPartlyIn(ConnectionSide.Start))
                    {
                        offsetDir = context.PreData.AttachedOrientation.Z;
                    }
                    else if (context.PreData.Side.IsPartlyIn(ConnectionSide.End))
                    {
                        offsetDir = context.PreData.AttachedOrientation.Z.Opposite();
                    }

                    // Only the adapter plate lies between a sub-adapter brick and the attached
                    // member, so the sub-adapter thickness is not added here.
                    offsetLength = packageData.AdapterPlateThickness;
                }
            }
            else if (steelBrick is AdapterSteelBrick)
            {
                // An adapter brick is offset only on Passing sides; on any other side it stays at
                // the touch position.
                if (context.PreData.Side.IsPartlyIn(ConnectionSide.Passing))
                {
                    offsetDir = context.PreData.OwningOrientation.Z;
                    offsetLength = packageData.PlateThickness;
                }
            }

            // Both a usable direction and a non-zero length are needed; a negative length still
            // passes this test and moves the point the other way.
            if (Math.Abs(offsetLength) > 0 && offsetDir != null)
            {
                position = position.Offset(offsetDir, offsetLength);
            }

            return position;
        }

        /// <summary>
        /// Uses the same direction rules as the overload above with a caller-given distance, but
        /// for central bricks the Bracing side is not excluded.
        /// </summary>
        public static IPosition GetPosition(ISteelBrickBuildContext context, IBuildableSteelBrick steelBrick, double offset)
        {
            var position = context.PreData.TouchPositionOnAttached;
            // A zero offset returns early. NaN also returns early, because NaN > 0 is false.
            if (!(Math.Abs(offset) > 0)) return position;
            
            IDirection offsetDir = null;

            if (steelBrick is CentralBuildableSteelBrick)
            {
                if (context.PreData.Side.IsPartlyIn(ConnectionSide.Start))
                {
                    offsetDir = context.PreData.AttachedOrientation.Z;
                }
                else if (context.PreData.Side.IsPartlyIn(ConnectionSide.End))
                {
                    offsetDir = context.PreData.AttachedOrientation.Z.Opposite();
                }

            }
            else if (steelBrick is SubAdapterSteelBrick)
            {
                if (context.PreData.Side.IsPartlyIn(ConnectionSide.Passing))
                {
                    offsetDir = context.PreData.OwningOrientation.Z;
                }
                else if (context.PreData.Side.IsPartlyIn(ConnectionSide.Start))
                {
                    offsetDir = context.PreData.AttachedOrientation.Z;
                    
                }
                else if (context.PreData.Side.IsPartlyIn(ConnectionSide.End))
                {
                    offsetDir = context.PreData.AttachedOrientation.Z.Opposite();
                }
            }
            else if (steelBrick is AdapterSteelBrick)
            {
                if (context.PreData.Side.IsPartlyIn(ConnectionSide.Passing))
                {
                    offsetDir = context.PreData.OwningOrientation.Z;
                }
            }


            // When no rule matched, the direction stays null and the touch position is returned as
            // it is.
            if (offsetDir != null)
            {
                position = position.Offset(offsetDir, offset);
            }

            return position;
        }

        /// <summary>
        /// The brick must implement IDataBrick, or the cast throws InvalidCastException.
        /// PLineIdentifier stays NA and DesignParameter stays empty.
        /// </summary>
        public IAddinFittingData GetData(ISteelBrickBuildContext context, IBuildableSteelBrick steelBrick)
        {
            // NormalOrientation is false only when the side is partly End.
            return new AddinFittingData()
            {
                Blueprint = ((IDataBrick)steelBrick).Data.Blueprint,
                Position = GetPosition(context, steelBrick, context.PackageData),
                NormalOrientation = !context.PreData.Side.IsPartlyIn(ConnectionSide.End),
            };
        }
    }
}
