/*
 * Builds StateSet collections that describe a steel connection from its geometry and profile data.
 * Each static method creates a fresh set for one role: the attached member, the owning member, or
 * the relation between them in regular, bracing, cross and parallel connections. A state is added
 * only where its condition holds. So a missing owning profile or an unmatched direction simply
 * leaves those states out.
 */
namespace Dravarix.Core.Arrangement.ConnectionPoint
{
    using Dravarix.Base.Catalog.Configuration;
    using Dravarix.Base.Catalog.Profiles;
    using Dravarix.Base.Catalog.Steelwork;

    public class SteelStates
    {
        public static StateSet GetStatesForAttached(IAttachedSectionData dat)
        {
            StateSet states = new StateSet();
            
            // The length state is added before the profile check, so the set is not empty even
            // without a main profile.
            states.Add(ProfileLengthProperty.AttachedProfileLength.GetState(dat.AttachedTrueCutLength));
            
            if (dat.AttachedMainProfile == null)
            { return states; }
            
            // Passes the attached profile's Outside and First sides to the profile configuration
            // to get its attached states.
            states.Add(dat.AttachedMainProfile.Config.GetStatesAsAttached(
                dat.AttachedProfileSides[Positioning.Outside],
                dat.AttachedProfileSides[Positioning.First]));
            
            return states;
        }
        
        public static StateSet GetStatesForRegularAttachedOwningRelationship(ISteelPreSelectionData dat)
        {
            StateSet states = new StateSet();
            
            // The four directions are tried in the order Outside, Inside, First, Second. Only the
            // first one within 45 degrees of up adds its pair. For example, an Outside direction
            // at 30 degrees adds TopUpwards and BottomDownwards and skips the rest. The first two
            // tests include exactly 45 degrees and the last two exclude it. If none qualifies, no
            // orientation pair is added.
            if (dat.AttachedDirections[Positioning.Outside].Angle(Base.Geometry.Direction.Up, 1) <= 45)
            {
                states.Add(CentralConnectorProperties.TopUpwards);
                states.Add(CentralConnectorProperties.BottomDownwards);
            }
            else if (dat.AttachedDirections[Positioning.Inside].Angle(Base.Geometry.Direction.Up, 1) <= 45)
            {
                states.Add(CentralConnectorProperties.BottomUpwards);
                states.Add(CentralConnectorProperties.TopDownwards);
            }
            else if (dat.AttachedDirections[Positioning.First].Angle(Base.Geometry.Direction.Up, 1) < 45)
            {
                states.Add(CentralConnectorProperties.FirstSideUpwards);
                states.Add(CentralConnectorProperties.SecondSideDownwards);
            }
            else if (dat.AttachedDirections[Positioning.Second].Angle(Base.Geometry.Direction.Up, 1) < 45)
            {
                states.Add(CentralConnectorProperties.SecondSideUpwards);
                states.Add(CentralConnectorProperties.FirstSideDownwards);
            }

            // Horizontal and vertical are judged on the attached beam axis and tested separately,
            // so a direction may add both flags, one or neither.
            Base.Geometry.IDirection attachedBeamDirection = dat.AttachedOrientation.Z;

            if (ArrangementConstants.IsAlmostHorizontalSteel(attachedBeamDirection))
            {
                states.Add(AttachedProperties.AttachedIsAlmostHorizontal);
            }

            if (ArrangementConstants.IsAlmostVerticalSteel(attachedBeamDirection))
            {
                states.Add(AttachedProperties.AttachedIsAlmostVertical);
            }
            
            // Everything after this depends on the owning profile. With no owning profile, only
            // the direction-based states above are returned.
            if (dat.OwningMajorProfileOrNull == null)
            { return states; }

            AddinProfile addinOwningSection = dat.OwningMajorProfileOrNull as AddinProfile;

            if (addinOwningSection != null)
            {
                states.Add(addinOwningSection.AsOwning.Present);
            }

            if (dat.FirstSideAligned)
            {
                states.Add(SteelConnectionProperties.FirstSideAligned);
            }

            if (dat.SecondSideAligned)
            {
                states.Add(SteelConnectionProperties.SecondSideAligned);
            }

            Base.Geometry.IDirection owningBeamDirection = dat.OwningOrientation.Z;

            // The attached Y and X axes are each compared with the owning beam axis, ignoring
            // sign, with tolerance 0.5. Each match adds its own state.
            if (dat.AttachedOrientation.Y.IsAlmostSameOrOpposite(owningBeamDirection, 0.5))
            {
                states.Add(CentralConnectorProperties.OwningZIsSameOrOppositeToAttachedNa);
            }

            if (dat.AttachedOrientation.X.IsAlmostSameOrOpposite(owningBeamDirection, 0.5))
            {
                states.Add(CentralConnectorProperties.OwningZIsSameOrOppositeToAttachedNb);
            }

            return states;
        }

        /// <summary>
        /// Bracing relations carry no direction or orientation states. They add only the
        /// owning-profile and side-alignment states that the regular relation also adds, and return
        /// an empty set when there is no owning profile.
        /// </summary>
        public static StateSet GetStatesForBracingAttachedOwningRelationship(ISteelPreSelectionData dat)
        {
            StateSet states = new StateSet();
            
            if (dat.OwningMajorProfileOrNull == null)
            { return states; }
            
            AddinProfile addinOwningSection = dat.OwningMajorProfileOrNull as AddinProfile;

            if (addinOwningSection != null)
            {
                states.Add(addinOwningSection.AsOwning.Present);
            }

            if (dat.FirstSideAligned)
            {
                states.Add(SteelConnectionProperties.FirstSideAligned);
            }

            if (dat.SecondSideAligned)
            {
                states.Add(SteelConnectionProperties.SecondSideAligned);
            }
                
            return states;
        }
        
        public static StateSet GetStatesForCrossAttachedOwningRelationship(ISteelPreSelectionData dat)
        {
            StateSet states = new StateSet();
            // Cross and parallel relations contribute just the touch-gap state, whether or not an
            // owning profile exists.
            states.Add(CrossProperties.TouchGap.GetState(dat.TouchGap));
            
            if (dat.OwningMajorProfileOrNull == null)
            { return states; }

            return states;
        }

        public static StateSet GetStatesForParallelAttachedOwningRelationship(ISteelPreSelectionData dat)
        {
            StateSet states = new StateSet();
            states.Add(CrossProperties.TouchGap.GetState(dat.TouchGap));
            
            if (dat.OwningMajorProfileOrNull == null)
            { return states; }

            return states;
        }

        /// <summary>
        /// For a section owner the owning profile's states are added when it is known. The fallback
        /// states are used only when the owning type is None.
        /// </summary>
        public static StateSet GetStatesForOwning(IOwningData dat, StateSet fallbackStates = null)
        {
            // Each owning type fills the set differently. An owning type not handled below throws
            // ArgumentOutOfRangeException instead of returning an empty set.
            StateSet states = new StateSet();

            if (dat.OwningType == Owning.OwningType.Section)
            {
                // For sections the length state comes first, before any profile check, so it is
                // present even when the major profile is null.
                states.Add(ProfileLengthProperty.OwningProfileLength.GetState(dat.OwningTrueCutLength));
                AddinProfile addinOwningSection = dat.OwningMajorProfileOrNull as AddinProfile;

                if (addinOwningSection != null)
                {
                    states.Add(addinOwningSection.AsOwning.Present);
                }

                // Configuration states use the main and first owning sides and are skipped when no
                // major profile is known.
                if (dat.OwningMajorProfileOrNull != null)
                    states.Add(dat.OwningMajorProfileOrNull.Config.GetStatesAsOwning(dat.MainOwningSide, dat.FirstOwningSide));

                Base.Geometry.IDirection owningSectionDirection = dat.OwningOrientation.Z;

                if (ArrangementConstants.IsAlmostHorizontalSteel(owningSectionDirection))
                {
                    states.Add(OwningProperties.OwningIsAlmostHorizontal);
                }

                if (ArrangementConstants.IsAlmostVerticalSteel(owningSectionDirection))
                {
                    states.Add(OwningProperties.OwningIsAlmostVertical);
                }
            }
            else if (dat.OwningType == Owning.OwningType.Wall)
            {
                // A wall owner yields a single concreteness state, with no length or orientation
                // states.
                states.Add(SteelConnectionProperties.OwningIsConcrete);
            }
            else if (dat.OwningType == Owning.OwningType.None)
            {
                states.Add(fallbackStates);
            }
            else
            {
                throw new System.ArgumentOutOfRangeException();
            }

            return states;
        }
    }
}
