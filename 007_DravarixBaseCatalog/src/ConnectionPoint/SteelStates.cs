/*
 * Converts connection, profile and orientation data into state sets, with one static method per
 * relationship kind: attached, owning, regular, bracing, cross, parallel and coupling. Each call
 * starts from a new `StateSet` and shares no state with the others. Several methods return early,
 * possibly with an empty set, when a needed profile is null.
 */
using System;
using Dravarix.Base.Catalog.Configuration;
using Dravarix.Base.Catalog.Elements.Helper;
using Dravarix.Base.Catalog.Girder;
using Dravarix.Base.Catalog.Owning;
using Dravarix.Base.Catalog.Profiles;
using Dravarix.Base.Catalog.Steelwork;
using Dravarix.Base.Catalog.Steelwork.SmallParts;
using Dravarix.Base.Geometry;
using Dravarix.Base.Utils;


namespace Dravarix.Base.Catalog.ConnectionPoint
{
    public class SteelStates
    {
        /// <summary>
        /// The length state is added even when there is no main profile. The profile's own states
        /// need the attached profile's top and first-side faces.
        /// </summary>
        public static StateSet GetStatesForAttached(IAttachedSectionData dat)
        {
            var states = new StateSet();
            states.Add(ProfileProperties.AttachedProfileLength.GetState(dat.AttachedTrueCutLength));
            if (dat.AttachedMainProfile == null)
                return states;
            states.Add(dat.AttachedMainProfile.Config.GetStatesAsAttached(dat.AttachedProfileSides[Positioning.Top], dat.AttachedProfileSides[Positioning.FirstSide]));
            return states;
        }

        /// <summary>
        /// Yields `IdenticalProfiles` only when both profiles exist and compare equal; otherwise it
        /// returns an empty set.
        /// </summary>
        public static StateSet GetStatesForAttachedOwningRelationship(ISteelPreSelectionData dat)
        {
            var states = new StateSet();

            if (dat.AttachedMainProfile == null)
                return states;

            if (dat.OwningMajorProfileOrNull == null)
                return states;

            if (dat.AttachedMainProfile.Equals(dat.OwningMajorProfileOrNull))
            {
                states.Add(SteelConnectionProperties.IdenticalProfiles);
            }

            return states;
        }

        /// <summary>
        /// The orientation pair comes from the first face among top, bottom, first side and second
        /// side that lies within 45° of up, so at most one pair is added. Top and bottom accept
        /// exactly 45° (`&lt;=`), the sides do not (`&lt;`). For example, a top face at 30° to up
        /// adds TopUpwards and BottomDownwards and skips the other branches. If no face is within
        /// the limit, no pair is added.
        /// </summary>
        public static StateSet GetStatesForRegularAttachedOwningRelationship(ISteelPreSelectionData dat)
        {
            var states = new StateSet();

            if (dat.AttachedDirections[Positioning.Top].Angle(Direction.Up) <= 45d)
            {
                states.Add(CentralConnectorProperties.TopUpwards);
                states.Add(CentralConnectorProperties.BottomDownwards);
            }
            else if (dat.AttachedDirections[Positioning.Bottom].Angle(Direction.Up) <= 45d)
            {
                states.Add(CentralConnectorProperties.BottomUpwards);
                states.Add(CentralConnectorProperties.TopDownwards);
            }
            else if (dat.AttachedDirections[Positioning.FirstSide].Angle(Direction.Up) < 45d)
            {
                states.Add(CentralConnectorProperties.FirstSideUpwards);
                states.Add(CentralConnectorProperties.SecondSideDownwards);
            }
            else if (dat.AttachedDirections[Positioning.SecondSide].Angle(Direction.Up) < 45d)
            {
                states.Add(CentralConnectorProperties.SecondSideUpwards);
                states.Add(CentralConnectorProperties.FirstSideDownwards);
            }

            var zAtt = dat.AttachedOrientation.Z;
            if (ArrangementConstants.IsAlmostHorizontalSteel(zAtt))
            {
                states.Add(AttachedProperties.AttachedIsAlmostHorizontal);
            }

            if (ArrangementConstants.IsAlmostVerticalSteel(zAtt))
            {
                states.Add(AttachedProperties.AttachedIsAlmostVertical);

                // `dir` is true when the attached Z axis is at most 90° from up. A true `dir` with
                // a Start side is marked bottom and with an End side top; a false `dir` swaps the
                // two. If the side includes both Start and End, the first branch wins.
                var dir = zAtt.Angle(Direction.Up) <= 90d;
                if (dir && dat.Side.IsPartlyIn(ConnectionSide.Start) ||
                    !dir && dat.Side.IsPartlyIn(ConnectionSide.End))
                {
                    states.Add(CentralConnectorProperties.ConnectionIsAtBottomOfVerticalAttached);
                }
                else if (!dir && dat.Side.IsPartlyIn(ConnectionSide.Start) ||
                         dir && dat.Side.IsPartlyIn(ConnectionSide.End))
                {
                    states.Add(CentralConnectorProperties.ConnectionIsAtTopOfVerticalAttached);
                }
            }

            // Without an owning profile, the NA flag is added unconditionally and the method
            // returns before any alignment or axis checks.
            if (dat.OwningMajorProfileOrNull == null)
            {
                states.Add(CentralConnectorProperties.OwningZIsSameOrOppositeToAttachedNa);
                return states;
            }

            if (dat.OwningMajorProfileOrNull is AddinProfile profile)
            {
                states.Add(profile.AsOwning.Present);
            }
            if (dat.CenterAligned)
                states.Add(SteelConnectionProperties.CenterAligned);
            if (dat.FirstSideAligned)
                states.Add(SteelConnectionProperties.FirstSideAligned);
            if (dat.SecondSideAligned)
                states.Add(SteelConnectionProperties.SecondSideAligned);

            // Both axis tests use tolerance 0.5 against the owning Z axis: the attached Y axis
            // gives the Na flag and the attached X axis the Nb flag. They are checked
            // independently, so both may be added.
            if (dat.AttachedOrientation.Y.IsAlmostSameOrOpposite(dat.OwningOrientation.Z, 0.5))
            {
                states.Add(CentralConnectorProperties.OwningZIsSameOrOppositeToAttachedNa);
            }

            if (dat.AttachedOrientation.X.IsAlmostSameOrOpposite(dat.OwningOrientation.Z, 0.5))
            {
                states.Add(CentralConnectorProperties.OwningZIsSameOrOppositeToAttachedNb);
            }

            return states;
        }

        /// <summary>
        /// A reduced form of the regular relationship: only owning-profile presence and the three
        /// alignment flags, and nothing at all without an owning profile.
        /// </summary>
        public static StateSet GetStatesForBracingAttachedOwningRelationship(ISteelPreSelectionData dat)
        {
            var states = new StateSet();

            if (dat.OwningMajorProfileOrNull == null)
                return states;

            if (dat.OwningMajorProfileOrNull is AddinProfile profile)
            {
                states.Add(profile.AsOwning.Present);
            }

            if (dat.CenterAligned)
                states.Add(SteelConnectionProperties.CenterAligned);
            if (dat.FirstSideAligned)
                states.Add(SteelConnectionProperties.FirstSideAligned);
            if (dat.SecondSideAligned)
                states.Add(SteelConnectionProperties.SecondSideAligned);

            return states;
        }

        /// <summary>
        /// Only the touch-gap state is added, so any gap value, including 0, produces a state.
        /// </summary>
        public static StateSet GetStatesForCrossAttachedOwningRelationship(ISteelPreSelectionData dat)
        {
            var states = new StateSet();

            states.Add(CrossProperties.TouchGap.GetState(dat.TouchGap));

            var owningProfileOrNull = dat.OwningMajorProfileOrNull;

            return states;
        }

        /// <summary>
        /// Produces the same single touch-gap state as the cross relationship.
        /// </summary>
        public static StateSet GetStatesForParallelAttachedOwningRelationship(ISteelPreSelectionData dat)
        {
            var states = new StateSet();

            states.Add(CrossProperties.TouchGap.GetState(dat.TouchGap));

            var owningProfileOrNull = dat.OwningMajorProfileOrNull;

            return states;
        }

        /// <summary>
        /// Like the bracing alignment flags but also checks top and bottom alignment; nothing is
        /// added without an owning profile.
        /// </summary>
        public static StateSet GetStatesForCouplingRelationship(ICouplingPreSelectionData dat)
        {
            var states = new StateSet();

            if (dat.OwningMajorProfileOrNull == null)
                return states;

            if (dat.TopAligned)
                states.Add(SteelConnectionProperties.TopAligned);
            if (dat.BottomAligned)
                states.Add(SteelConnectionProperties.BottomAligned);
            if (dat.CenterAligned)
                states.Add(SteelConnectionProperties.CenterAligned);
            if (dat.FirstSideAligned)
                states.Add(SteelConnectionProperties.FirstSideAligned);
            if (dat.SecondSideAligned)
                states.Add(SteelConnectionProperties.SecondSideAligned);

            return states;
        }

        /// <summary>
        /// Throws for an owning type outside Section, Wall and None.
        /// </summary>
        public static StateSet GetStatesForOwning(IOwningData dat, StateSet fallbackStates = null)
        {
            var states = new StateSet();

            switch (dat.OwningType)
            {
                case OwningType.Section:

                    if (dat.OwningMajorProfileOrNull is AddinProfile profile)
                    {
                        states.Add(profile.AsOwning.Present);
                        states.Add(ProfileProperties.OwningProfileLength.GetState(dat.OwningTrueCutLength));
                        var foot = dat.OwningBoundedLine.NearestPointTo(dat.TouchPositionsOnOwning[PLineIdentifiers.NA]);
                        states.Add(ProfileProperties.OwningLengthToStart.GetState(foot.Distance(dat.OwningBoundedLine.Start)));
                        states.Add(ProfileProperties.OwningLengthToEnd.GetState(foot.Distance(dat.OwningBoundedLine.End)));
                    }

                    // Configuration states are added for any non-null profile, not only for one
                    // that is an `AddinProfile`.
                    if (dat.OwningMajorProfileOrNull != null)
                        states.Add(dat.OwningMajorProfileOrNull.Config
                            .GetStatesAsOwning(dat.MainOwningSide, dat.FirstOwningSide));
                    var z = dat.OwningOrientation.Z;
                    if (ArrangementConstants.IsAlmostHorizontalSteel(z))
                    {
                        states.Add(OwningProperties.OwningIsAlmostHorizontal);
                    }

                    if (ArrangementConstants.IsAlmostVerticalSteel(z))
                    {
                        states.Add(OwningProperties.OwningIsAlmostVertical);
                    }

                    break;
                case OwningType.Wall:
                    states.Add(SteelConnectionProperties.OwningIsConcrete);
                    break;
                case OwningType.None:
                    // For an owning of type None, the caller's fallback states are added as given
                    // in place of computed ones.
                    states.Add(fallbackStates);
                    break;
                default:
                    throw new ArgumentOutOfRangeException();
            }

            return states;
        }
    }
}
