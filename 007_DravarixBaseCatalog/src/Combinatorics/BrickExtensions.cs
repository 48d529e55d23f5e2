/*
 * Extension methods for wiring bricks into an ordering graph and for filtering them. The filters
 * flatten sequences of TypedTuple groups into single bricks and keep start, end, senior or junior
 * bricks. The AddPredecessors and AddSuccessors families link each brick to other bricks, to the
 * start or end brick of an AddinProfile, or to a connector brick looked up in a palette by the
 * brick's positioning. When profiles or requirables are given, the linked brick is wrapped in a
 * DemandPredecessorBrick or DemandSuccessorBrick. Most overloads that take a collection of bricks
 * run the single-brick overload once per brick, in sequence order.
 */
using Dravarix.Base.Catalog.Combination;
using Dravarix.Base.Catalog.Configuration;
using Dravarix.Base.Catalog.Profiles;
using Dravarix.Base.Catalog.Steelwork;
using Dravarix.Base.Catalog.Steelwork.Palettes;
using Dravarix.Base.Utils;
using System;
using System.Collections.Generic;
using System.Linq;
using App = Dravarix.Base.Utils.App;

namespace Dravarix.Base.Catalog.Combinatorics
{
    public static class BrickExtensions
    {
        /// <summary>
        /// Flattens the groups lazily with yield, so nothing is read until the result is
        /// enumerated, and the bricks come out group by group in their original order.
        /// </summary>
        public static IEnumerable<T> ToBricks<T>(this IEnumerable<TypedTuple<T>> brickArrays)
            where T : class, IBrick
        {
            foreach (var brickArray in brickArrays)
                foreach (var brick in brickArray)
                    yield return brick;
        }

        public static IPositionedSteelBrick[] ToStartBrickArray<T>(
          this IEnumerable<TypedTuple<T>> brickArrays)
          where T : class, IPositionedSteelBrick
        {
            // Unlike OnlyStartBricks, this builds an array, so the filter runs once at call time.
            // T already implements IPositionedSteelBrick, so OfType changes only the element type,
            // apart from dropping null elements, which OfType always skips.
            return brickArrays.ToBricks().Where(b => b.IsStartBrick()).OfType<IPositionedSteelBrick>().ToArray();
        }

        public static IPositionedSteelBrick[] ToStartBrickArray<T>(
          this IEnumerable<T> bricks)
          where T : class, IPositionedSteelBrick
        {
            return bricks.Where(b => b.IsStartBrick()).OfType<IPositionedSteelBrick>().ToArray();
        }

        public static IEnumerable<T> OnlyStartBricks<T>(
          this IEnumerable<TypedTuple<T>> brickArrays)
          where T : class, IPositionedSteelBrick
        {
            // Deferred: IsStartBrick is evaluated on each enumeration, so bricks changed between
            // enumerations can give different results.
            return brickArrays.ToBricks<T>().Where(b => b.IsStartBrick());
        }

        public static IEnumerable<T> OnlyStartBricks<T>(
          this IEnumerable<T> bricks)
          where T : class, IPositionedSteelBrick
        {
            return bricks.Where(b => b.IsStartBrick());
        }

        public static IEnumerable<T> OnlyEndBricks<T>(
          this IEnumerable<TypedTuple<T>> brickArrays)
          where T : class, IPositionedSteelBrick
        {
            // Same flattening and deferred filtering as OnlyStartBricks, keyed on IsEndBrick.
            return brickArrays.ToBricks<T>().Where(b => b.IsEndBrick());
        }

        public static IEnumerable<T> OnlyEndBricks<T>(
          this IEnumerable<T> bricks)
          where T : class, IPositionedSteelBrick
        {
            return bricks.Where(b => b.IsEndBrick());
        }

        public static IEnumerable<T> OnlySeniors<T>(
          this IEnumerable<TypedTuple<T>> brickArrays)
          where T : class, IPositionedSteelBrick
        {
            // Keeps only bricks for which IsSenior holds; OnlyJuniors below is the counterpart
            // using IsJunior.
            return brickArrays.ToBricks<T>().Where(b => b.IsSenior());
        }

        public static IEnumerable<T> OnlySeniors<T>(this IEnumerable<T> bricks) where T : class, IPositionedSteelBrick
        {
            return bricks.Where(b => b.IsSenior());
        }

        public static IEnumerable<T> OnlyJuniors<T>(
          this IEnumerable<TypedTuple<T>> brickArrays)
          where T : class, IPositionedSteelBrick
        {
            return brickArrays.ToBricks<T>().Where(b => b.IsJunior());
        }

        public static IEnumerable<T> OnlyJuniors<T>(this IEnumerable<T> bricks) where T : class, IPositionedSteelBrick
        {
            return bricks.Where(b => b.IsJunior());
        }

        public static void AddPredecessors(
          this IBrick brick,
          IEnumerable<IBrick> predecessors)
        {
            // Predecessors are added one by one in sequence order; an empty sequence leaves the
            // brick unchanged.
            foreach (IBrick predecessor in predecessors)
                brick.AddPredecessor(predecessor);
        }

        public static void AddPredecessors<T>(this IEnumerable<T> bricks, IEnumerable<IBrick> predecessors) where T : IBrick
        {
            // Materialises the predecessors once, so a lazy or single-use sequence is not
            // re-enumerated for every brick and each brick receives the same set.
            IEnumerable<IBrick> list = predecessors.ToList<IBrick>();
            foreach (IBrick brick in bricks)
                brick.AddPredecessors(list);
        }

        /// <summary>
        /// Each profile contributes its StartBrick as a predecessor, so the brick is ordered after
        /// the start of every given profile.
        /// </summary>
        public static void AddPredecessors(this IBrick brick, params AddinProfile[] profiles) => brick.AddPredecessors(profiles.Select( p => p.StartBrick));

        public static void AddPredecessors<T>(this IEnumerable<T> bricks, params AddinProfile[] profiles) where T : IBrick
        {
            // The profiles array is passed through unchanged to the single-brick overload for each
            // brick.
            foreach (IBrick brick in bricks)
                brick.AddPredecessors(profiles);
        }

        /// <summary>
        /// AsEnumerable forces the IEnumerable overload rather than recursing into this params
        /// overload.
        /// </summary>
        public static void AddPredecessors(this IBrick brick, params IBrick[] predecessors) => brick.AddPredecessors(predecessors.AsEnumerable<IBrick>());

        public static void AddPredecessors<T>(this IEnumerable<T> bricks, params IBrick[] predecessors) where T : IBrick => bricks.AddPredecessors<T>(predecessors.AsEnumerable<IBrick>());

        /// <summary>
        /// Links the brick after a given start connector. With attached profiles, one
        /// demand-wrapped predecessor is added per profile; without them, the connector itself is
        /// added once.
        /// </summary>
        public static void AddPredecessors(
          this IPositionedSteelBrick brick,
          IBrick startConnector,
          params AddinProfile[] attachedProfiles)
        {
            // Example: two profiles give two DemandPredecessorBrick entries, each wrapping the
            // same connector with that profile's AsAttached requirement, while zero profiles give
            // exactly one plain predecessor.
            if (attachedProfiles.Any())
            {
                foreach (AddinProfile attachedProfile in attachedProfiles)
                    brick.AddPredecessor(new DemandPredecessorBrick(startConnector, attachedProfile.AsAttached));
            }
            else
                brick.AddPredecessor(startConnector);
        }

        public static void AddPredecessors(
          this IPositionedSteelBrick brick,
          AbstractConnectorPalette<StartConnectorBrick> palette,
          Positioning explicitPositioning,
          params AddinProfile[] attachedProfiles)
        {
            // The connector is looked up in the palette for this brick and the given positioning,
            // which may differ from the brick's own positioning.
            IBrick matchingBrick = palette.GetMatchingBrick(brick, explicitPositioning);
            // No matching connector means no predecessor at all is added, silently, even when
            // profiles were supplied.
            if (matchingBrick == null)
                return;
            // The same one-wrapper-per-profile rule as the start-connector overload, applied to
            // the palette match.
            if (attachedProfiles.Any())
            {
                foreach (AddinProfile attachedProfile in attachedProfiles)
                    brick.AddPredecessor(new DemandPredecessorBrick(matchingBrick, attachedProfile.AsAttached));
            }
            else
                brick.AddPredecessor(matchingBrick);
        }

        public static void AddPredecessors<T>(
          this IEnumerable<T> bricks,
          AbstractConnectorPalette<StartConnectorBrick> palette,
          Positioning explicitPositioning,
          params AddinProfile[] attachedProfiles)
          where T : IPositionedSteelBrick
        {
            foreach (T brick in bricks)
                brick.AddPredecessors(palette, explicitPositioning, attachedProfiles);
        }

        public static void AddPredecessors(
          this IPositionedSteelBrick brick,
          AbstractConnectorPalette<StartConnectorBrick> palette,
          params AddinProfile[] attachedProfiles)
        {
            // Uses the brick's own positioning for the palette lookup.
            brick.AddPredecessors(palette, brick.Positioning, attachedProfiles);
        }

        public static void AddPredecessors<T>(
          this IEnumerable<T> bricks,
          AbstractConnectorPalette<StartConnectorBrick> palette,
          params AddinProfile[] attachedProfiles)
          where T : IPositionedSteelBrick
        {
            foreach (T brick in bricks)
                brick.AddPredecessors(palette, attachedProfiles);
        }

        public static void AddPredecessorWith(
          this IBrick brick,
          IBrick predecessor,
          params IRequirable[] requirables)
        {
            // Always wraps the predecessor, even with no requirables, so the stored predecessor is
            // a DemandPredecessorBrick and not the given brick itself.
            brick.AddPredecessor(new DemandPredecessorBrick(predecessor, requirables));
        }

        public static void AddPredecessorWith<T>(
          this IEnumerable<T> bricks,
          IBrick predecessor,
          params IRequirable[] requirables)
          where T : IBrick
        {
            foreach (T brick in bricks)
                brick.AddPredecessorWith(predecessor, requirables);
        }

        public static void AddPredecessorsWith(
          this IPositionedSteelBrick brick,
          IMatchablePalette palette,
          params IRequirable[] requirables)
        {
            // The lookup uses the brick's own positioning; a missing match adds nothing.
            IBrick matchingBrick = palette.GetMatchingBrick(brick, brick.Positioning);
            if (matchingBrick == null)
                return;
            brick.AddPredecessorWith(matchingBrick, requirables);
        }

        public static void AddPredecessorsWith<T>(
          this IEnumerable<T> bricks,
          IMatchablePalette palette,
          params IRequirable[] requirables)
          where T : IPositionedSteelBrick
        {
            foreach (T brick in bricks)
                brick.AddPredecessorsWith(palette, requirables);
        }

        public static void DemandForAttachedSide<T>(
          this T brick,
          params ProfileSideProperty[] properties)
          where T : IPositionedSteelBrick
        {
            // The brick's side picks which side-specific property of each ProfileSideProperty is
            // demanded. All properties are combined into one requirement through
            // OneOfManyRequirement.CreateDirectOrOneOfMany.
            if (brick.Positioning == Positioning.Top)
                brick.Demand(OneOfManyRequirement.CreateDirectOrOneOfMany(properties.Select<ProfileSideProperty, IPresentProperty>(p => p.OnAttachedAtTop).ToArray<IPresentProperty>()));
            else if (brick.Positioning == Positioning.Bottom)
                brick.Demand(OneOfManyRequirement.CreateDirectOrOneOfMany(properties.Select<ProfileSideProperty, IPresentProperty>(p => p.OnAttachedAtBottom).ToArray<IPresentProperty>()));
            else if (brick.Positioning == Positioning.FirstSide)
                brick.Demand(OneOfManyRequirement.CreateDirectOrOneOfMany(properties.Select<ProfileSideProperty, IPresentProperty>( p => p.OnAttachedAtFirstSide).ToArray<IPresentProperty>()));
            else if (brick.Positioning == Positioning.SecondSide)
                brick.Demand(OneOfManyRequirement.CreateDirectOrOneOfMany(properties.Select<ProfileSideProperty, IPresentProperty>(p => p.OnAttachedAtSecondSide).ToArray<IPresentProperty>()));
            else
                App.DravarixLog.Debug($"Cannot assign {string.Join(" or ", properties.Select(p => p.ToString()))} to {brick.Caption} due to its positioning on {brick.Positioning}");
        }

        public static void DemandForAttachedSide<T>(
          this IEnumerable<T> bricks,
          ProfileSideProperty property)
          where T : IPositionedSteelBrick
        {
            // Takes a single property rather than a params array and applies it to each brick
            // according to that brick's own positioning, so bricks on different sides receive
            // different demands.
            foreach (T brick in bricks)
                brick.DemandForAttachedSide(property);
        }

        public static void AddSuccessors(
          this IBrick brick,
          IEnumerable<IBrick> successors)
        {
            // Mirror of AddPredecessors: successors are added one at a time in sequence order.
            foreach (IBrick successor in successors)
                brick.AddSuccessor(successor);
        }

        public static void AddSuccessors<T>(this IEnumerable<T> bricks, IEnumerable<IBrick> successors) where T : IBrick
        {
            // Materialised once for the same reason as in AddPredecessors: every brick gets the
            // same successors and the source is enumerated only once.
            IEnumerable<IBrick> list = successors.ToList<IBrick>();
            foreach (IBrick brick in bricks)
                brick.AddSuccessors(list);
        }

        /// <summary>
        /// AsEnumerable selects the IEnumerable overload instead of this params overload.
        /// </summary>
        public static void AddSuccessors(this IBrick brick, params IBrick[] successors) => brick.AddSuccessors(successors.AsEnumerable<IBrick>());

        public static void AddSuccessors<T>(this IEnumerable<T> bricks, params IBrick[] successors) where T : IBrick => bricks.AddSuccessors<T>(successors.AsEnumerable<IBrick>());

        public static void AddSuccessors<T>(
          this IEnumerable<T> bricks,
          params System.Collections.Generic.ICollection<IBrick>[] successorSets)
          where T : IBrick
        {
            foreach (T brick in bricks)
            {
                // Each brick receives every successor of every set, set by set; the cast selects
                // the IEnumerable overload.
                foreach (System.Collections.Generic.ICollection<IBrick> successorSet in successorSets)
                    brick.AddSuccessors((IEnumerable<IBrick>)successorSet);
            }
        }

        public static void AddSuccessors(
          this IPositionedSteelBrick brick,
          IMatchablePalette palette,
          Positioning explicitPositioning)
        {
            // Matches with an explicit positioning; when the palette returns null the brick is
            // left without a successor.
            IBrick matchingBrick = palette.GetMatchingBrick(brick, explicitPositioning);
            if (matchingBrick == null)
                return;
            brick.AddSuccessors(matchingBrick);
        }

        public static void AddSuccessors<T>(
          this IEnumerable<T> bricks,
          IMatchablePalette palette,
          Positioning positioning)
          where T : IPositionedSteelBrick
        {
            foreach (T brick in bricks)
                brick.AddSuccessors(palette, positioning);
        }

        public static void AddSuccessors(
          this IPositionedSteelBrick brick,
          IMatchablePalette palette)
        {
            // Falls back to the brick's own positioning for the palette lookup.
            brick.AddSuccessors(palette, brick.Positioning);
        }

        public static void AddSuccessors<T>(
          this IEnumerable<T> bricks,
          IMatchablePalette palette)
          where T : IPositionedSteelBrick
        {
            foreach (T brick in bricks)
                brick.AddSuccessors(palette);
        }

        public static void AddSuccessors(
          this IPositionedSteelBrick brick,
          IMatchablePalette palette,
          Positioning explicitPositioning,
          params AddinProfile[] owningProfiles)
        {
            // The successor-side counterpart of the palette-based AddPredecessors: the matched
            // brick follows this brick.
            IBrick matchingBrick = palette.GetMatchingBrick(brick, explicitPositioning);
            if (matchingBrick == null)
                return;
            // With owning profiles, one DemandSuccessorBrick per profile wraps the match with that
            // profile's AsOwning requirement. Without profiles, the match is added unwrapped once.
            if (owningProfiles.Any())
            {
                foreach (AddinProfile owningProfile in owningProfiles)
                    brick.AddSuccessor(new DemandSuccessorBrick(matchingBrick, owningProfile.AsOwning));
            }
            else
                brick.AddSuccessor(matchingBrick);
        }

        public static void AddSuccessors<T>(
          this IEnumerable<T> bricks,
          IMatchablePalette palette,
          Positioning explicitPositioning,
          params AddinProfile[] owningProfiles)
          where T : IPositionedSteelBrick
        {
            foreach (T brick in bricks)
                brick.AddSuccessors(palette, explicitPositioning, owningProfiles);
        }

        public static void AddSuccessors(
          this IPositionedSteelBrick brick,
          IMatchablePalette palette,
          params AddinProfile[] owningProfiles)
        {
            // Uses the brick's own positioning, so each brick in a collection is matched on its
            // own side.
            brick.AddSuccessors(palette, brick.Positioning, owningProfiles);
        }

        public static void AddSuccessors<T>(
          this IEnumerable<T> bricks,
          IMatchablePalette palette,
          params AddinProfile[] owningProfiles)
          where T : IPositionedSteelBrick
        {
            foreach (T brick in bricks)
                brick.AddSuccessors(palette, owningProfiles);
        }

        public static void AddSuccessorWith(
          this IBrick brick,
          IBrick successor,
          params IRequirable[] requirables)
        {
            // Always wraps the successor in a DemandSuccessorBrick, even when no requirables are
            // given.
            brick.AddSuccessor(new DemandSuccessorBrick(successor, requirables));
        }

        public static void AddSuccessorWith<T>(
          this IEnumerable<T> bricks,
          IBrick successor,
          params IRequirable[] requirables)
          where T : IBrick
        {
            foreach (T brick in bricks)
                brick.AddSuccessorWith(successor, requirables);
        }

        public static void AddSuccessorsForTopBottomWith(
          this IPositionedSteelBrick brick,
          IMatchablePalette palette,
          params IRequirable[] requirables)
        {
            // Bricks whose positioning does not pass IsPartlyIn against Top, Bottom, CenterTop and
            // CenterBottom are skipped, so side-positioned bricks receive no successor from this
            // method.
            if (!brick.Positioning.IsPartlyIn<Positioning>(Positioning.Top, Positioning.Bottom, Positioning.CenterTop, Positioning.CenterBottom))
                return;
            brick.AddSuccessorsWith(palette, requirables);
        }

        public static void AddSuccessorsWith(
          this IPositionedSteelBrick brick,
          IMatchablePalette palette,
          params IRequirable[] requirables)
        {
            // The brick's own positioning drives the match; a null result leaves the brick
            // unchanged.
            IBrick matchingBrick = palette.GetMatchingBrick(brick, brick.Positioning);
            if (matchingBrick == null)
                return;
            brick.AddSuccessorWith(matchingBrick, requirables);
        }

        public static void AddSuccessorsWith<T>(
          this IEnumerable<T> bricks,
          IMatchablePalette palette,
          params IRequirable[] requirables)
          where T : IPositionedSteelBrick
        {
            foreach (T brick in bricks)
                brick.AddSuccessorsWith(palette, requirables);
        }

        public static void AddProvidedStates<T>(
          this IEnumerable<T> bricks,
          params IState[] states)
          where T : IBrick
        {
            // The whole states array goes to ProvidedStates.Add in a single call per brick, not
            // element by element.
            foreach (T brick in bricks)
                brick.ProvidedStates.Add(states);
        }

        public static void AddProvidedStates<T>(
          this IEnumerable<T> bricks,
          params IPresentProperty[] presentProperties)
          where T : IBrick
        {
            // Same per-brick call as above, for present properties instead of states.
            foreach (T brick in bricks)
                brick.ProvidedStates.Add(presentProperties);
        }

        /// <summary>
        /// A profile used as a predecessor contributes its StartBrick.
        /// </summary>
        public static void AddPredecessor(this IBrick brick, AddinProfile profile) => brick.AddPredecessor(profile.StartBrick);

        /// <summary>
        /// A profile used as a successor contributes its EndBrick, not its StartBrick, unlike
        /// AddPredecessor above.
        /// </summary>
        public static void AddSuccessor(this IBrick brick, AddinProfile profile) => brick.AddSuccessor(profile.EndBrick);
    }
}
