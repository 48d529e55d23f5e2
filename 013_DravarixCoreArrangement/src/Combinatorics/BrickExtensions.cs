using System.Collections.Generic;
using System.Linq;
using Dravarix.Base.Catalog.Combination;
using Dravarix.Base.Catalog.Configuration;
using Dravarix.Base.Catalog.Profiles;
using Dravarix.Base.Catalog.Steelwork;
using Dravarix.Base.Utils;
using Dravarix.Core.Arrangement.Steelwork;
using Dravarix.Core.Arrangement.Steelwork.Palettes;

namespace Dravarix.Core.Arrangement.Combinatorics
{
    /// <summary>
    /// Extends bricks for several purposes.
    /// </summary>
    public static class BrickExtensions
    {
        /// <summary>
        /// Maps multiple brick arrays to a sequence of bricks.
        /// </summary>
        /// <typeparam name="T">The type of the bricks.</typeparam>
        /// <param name="brickArrays">Tuples consisting of bricks.</param>
        /// <returns>Unordered set of all bricks</returns>
        /// <example>
        /// The following example shows that you can flatten a two-dimensional array of bricks by calling <see cref="ToBricks{T}"/>:
        /// <code>
        /// TypedTuple&lt;Brick>[] arrays;
        /// IEnumerable&lt;Brick> bricks = arrays.ToBricks(); // all bricks separatedly
        /// </code>
        /// </example>
        public static IEnumerable<T> ToBricks<T>(this IEnumerable<TypedTuple<T>> brickArrays)
            where T : class, IBrick
        {
            // Flattens one level. The order follows the tuples and then the bricks inside each
            // tuple, and duplicates are kept.
            return from a in brickArrays from b in a select b;
        }

        /// <summary>
        /// Gets the start bricks from an array of arrays of bricks.
        /// </summary>
        /// <typeparam name="T">The type of the bricks.</typeparam>
        /// <param name="brickArrays">The two dimensional array of bricks.</param>
        /// <returns>All bricks from <paramref name="brickArrays"/> that are <see cref="BuildableSteelBrickExtensions.IsStartBrick(IBuildableSteelBrick)"/>.</returns>
        /// <example>
        /// The following example shows that you can use <see cref="ToStartBrickArray{T}(System.Collections.Generic.IEnumerable{Dravarix.Base.Utils.TypedTuple{T}})"/> to 
        /// combine with a <see cref="BrickCombiner"/>:
        /// <code>
        /// TypedTuple&lt;Brick>[] arrays;
        /// Brick[] startBricks = arrays.ToStartBrickArray(); // a one-dimensional array of start bricks
        /// BrickCombiner testCombiner = new BrickCombiner(startBricks); // make use of the start bricks
        /// </code>
        /// </example>
        public static IBrick[] ToStartBrickArray<T>(this IEnumerable<TypedTuple<T>> brickArrays) where T : class, IBuildableSteelBrick
        {
            // The result is materialised to an array, so later changes to the tuples are not
            // reflected in it.
            return brickArrays.ToBricks().Where(b => b.IsStartBrick()).Cast<IBrick>().ToArray();
        }

        /// <summary>
        /// Query to get the start bricks in the specified sequence.
        /// </summary>
        /// <param name="bricks">The potential start bricks.</param>
        /// <returns>All <paramref name="bricks"/> that are <see cref="BuildableSteelBrickExtensions.IsStartBrick(IBuildableSteelBrick)"/>.</returns>
        public static IBrick[] ToStartBrickArray<T>(this IEnumerable<T> bricks) where T : class, IBuildableSteelBrick
        {
            return bricks.Where(b => b.IsStartBrick()).Cast<IBrick>().ToArray();
        }

        /// <summary>
        /// Gets the start bricks from an array of arrays of bricks.
        /// </summary>
        /// <typeparam name="T">The type of the bricks.</typeparam>
        /// <param name="brickArrays">The two dimensional array of bricks.</param>
        /// <returns>All bricks from <paramref name="brickArrays"/> that are <see cref="BuildableSteelBrickExtensions.IsStartBrick(IBuildableSteelBrick)"/>.</returns>
        /// <example>
        /// The following example shows that you can use <see cref="ToStartBricks{T}(System.Collections.Generic.IEnumerable{Dravarix.Base.Utils.TypedTuple{T}})"/> to gets the start bricks of a set of bricks:
        /// <code>
        /// TypedTuple&lt;Brick>[] arrays;
        /// foreach (Brick startBrick in arrays.ToStartBricks()) // start bricks
        /// {
        ///     // validate start bricks
        /// }
        /// </code>
        /// </example>
        public static IEnumerable<IBuildableSteelBrick> ToStartBricks<T>(this IEnumerable<TypedTuple<T>> brickArrays) where T : class, IBuildableSteelBrick
        {
            // This is lazy. The start-brick test runs on each enumeration, against the state of
            // the bricks at that time.
            return brickArrays.ToBricks().Where(b => b.IsStartBrick()).Cast<IBuildableSteelBrick>();
        }

        /// <summary>
        /// Gets the start bricks from an array of arrays of bricks.
        /// </summary>
        /// <typeparam name="T">The type of the bricks.</typeparam>
        /// <param name="bricks">The potential start bricks.</param>
        /// <returns>All <paramref name="bricks"/> that are <see cref="BuildableSteelBrickExtensions.IsStartBrick(IBuildableSteelBrick)"/>.</returns>
        public static IEnumerable<IBuildableSteelBrick> ToStartBricks<T>(this IEnumerable<T> bricks) where T : class, IBuildableSteelBrick
        {
            // This is lazy, like the tuple overload, so every enumeration filters again.
            return bricks.Where(b => b.IsStartBrick()).Cast<IBuildableSteelBrick>();
        }

        /// <summary>
        /// Gets the end bricks from an array of arrays of bricks.
        /// </summary>
        /// <typeparam name="T">The type of the bricks.</typeparam>
        /// <param name="brickArrays">The two dimensional array of bricks.</param>
        /// <returns>All bricks from <paramref name="brickArrays"/> that are <see cref="BuildableSteelBrickExtensions.IsEndBrick(IBuildableSteelBrick)"/>.</returns>
        /// <example>
        /// The following example shows that you can use <see cref="ToEndBricks{T}"/> to 
        /// validate end bricks:
        /// <code>
        /// TypedTuple&lt;Brick>[] arrays;
        /// foreach (Brick startBrick in arrays.ToEndBricks()) // start bricks
        /// {
        ///     // validate end bricks
        /// }
        /// </code>
        /// </example>
        public static IEnumerable<IBuildableSteelBrick> ToEndBricks<T>(this IEnumerable<TypedTuple<T>> brickArrays) where T : class, IBuildableSteelBrick
        {
            // This is lazy. The end-brick test is evaluated whenever the result is enumerated.
            return brickArrays.ToBricks().Where(b => b.IsEndBrick()).Cast<IBuildableSteelBrick>();
        }

        /// <summary>
        /// Gets the end bricks from an array of arrays of bricks.
        /// </summary>
        /// <typeparam name="T">The type of the bricks.</typeparam>
        /// <param name="bricks">The potential start bricks.</param>
        /// <returns>All <paramref name="bricks"/> that are <see cref="BuildableSteelBrickExtensions.IsEndBrick(IBuildableSteelBrick)"/>.</returns>
        public static IEnumerable<IBuildableSteelBrick> ToEndBricks<T>(this IEnumerable<T> bricks) where T : class, IBuildableSteelBrick
        {
            return bricks.Where(b => b.IsEndBrick()).Cast<IBuildableSteelBrick>();
        }

        /// <summary>
        /// Adds multiple predecessors to an <see cref="IBrick"/>.
        /// </summary>
        /// <param name="brick">Successor.</param>
        /// <param name="predecessors">Predecessors to add.</param>
        public static void AddPredecessors(this IBrick brick, IEnumerable<IBrick> predecessors)
        {
            foreach (IBrick pred in predecessors)
            {
                brick.AddPredecessor(pred);
            }
        }
        /// <summary>
        /// Links the start brick of each profile as a predecessor of this brick.
        /// </summary>
        public static void AddPredecessors(this IBrick brick, params AddinProfile[] profiles)
        {
            brick.AddPredecessors(profiles.Select(p => p.StartBrick).Cast<IBrick>());
        }

        /// <summary>
        /// Adds multiple predecessors to an <see cref="IBrick"/>.
        /// </summary>
        /// <param name="brick">Successor.</param>
        /// <param name="predecessors">Predecessors to add.</param>
        public static void AddPredecessors(this IBrick brick, params IBrick[] predecessors)
        {
            brick.AddPredecessors(predecessors.AsEnumerable());
        }

        /// <summary>
        /// Finds the matching start connector for the explicit positioning. If none matches,
        /// nothing is added.
        /// </summary>
        public static void AddPredecessors(this IPositionedSteelBrick brick, AbstractConnectorPalette<StartConnectorBrick> palette, Positioning explicitPositioning, params AddinProfile[] attachedProfiles)
        {
            IBrick predecessor = palette.GetMatchingBrick(brick, explicitPositioning);

            if (predecessor != null)
            {
                // With attached profiles, the connector is wrapped once per profile in a demand
                // brick, so each path needs that profile attached. Without profiles, the connector
                // is linked directly.
                if (attachedProfiles.Any())
                {
                    foreach (AddinProfile profile in attachedProfiles)
                    {
                        brick.AddPredecessor(new DemandPredecessorBrick(predecessor, profile.AsAttached));
                    }
                }
                else
                {
                    brick.AddPredecessor(predecessor);
                }
            }
        }

        /// <summary>
        /// Uses the brick's own positioning when no explicit positioning is given.
        /// </summary>
        public static void AddPredecessors(this IPositionedSteelBrick brick, AbstractConnectorPalette<StartConnectorBrick> palette, params AddinProfile[] attachedProfiles)
        {
            brick.AddPredecessors(palette, brick.Positioning, attachedProfiles);
        }

        /// <summary>
        /// Puts a demand brick between this brick and the predecessor, so the link only holds when
        /// the requirables are met.
        /// </summary>
        public static void AddPredecessorWith(this IBrick brick, IBrick predecessor, params IRequirable[] requirables)
        {
            brick.AddPredecessor(new DemandPredecessorBrick(predecessor, requirables));
        }

        /// <summary>
        /// Adds multiple successors to an <see cref="IBrick"/>.
        /// </summary>
        /// <param name="brick">Predecessor.</param>
        /// <param name="successors">Successors to add.</param>
        public static void AddSuccessors(this IBrick brick, IEnumerable<IBrick> successors)
        {
            foreach (IBrick succ in successors)
            {
                brick.AddSuccessor(succ);
            }
        }

        /// <summary>
        /// Adds multiple successors to an <see cref="IBrick"/>.
        /// </summary>
        /// <param name="brick">Predecessor.</param>
        /// <param name="successors">Successors to add.</param>
        public static void AddSuccessors(this IBrick brick, params IBrick[] successors)
        {
            brick.AddSuccessors(successors.AsEnumerable());
        }

        /// <summary>
        /// Adds multiple successor sets to multiple <see cref="IBrick"/>.
        /// </summary>
        /// <param name="bricks">Predecessors.</param>
        /// <param name="successorSets">Successor sets to add.</param>
        public static void AddSuccessors(this IEnumerable<IBrick> bricks, params ICollection<IBrick>[] successorSets)
        {
            foreach (IBrick brick in bricks)
            {
                foreach (ICollection<IBrick> successors in successorSets)
                {
                    brick.AddSuccessors(successors);
                }
            }
        }

        /// <summary>
        /// Adds multiple successors to multiple <see cref="IBrick"/>.
        /// </summary>
        /// <param name="bricks">Predecessors.</param>
        /// <param name="successors">Successors to add.</param>
        public static void AddSuccessors(this IEnumerable<IBrick> bricks, params IBrick[] successors)
        {
            foreach (IBrick brick in bricks)
            {
                brick.AddSuccessors(successors);
            }
        }

        /// <summary>
        /// If the palette has no matching brick for the positioning, no successor is added and
        /// nothing fails.
        /// </summary>
        public static void AddSuccessors(this IPositionedSteelBrick brick, IMatchablePalette palette, Positioning positioning)
        {
            IBrick successor = palette.GetMatchingBrick(brick, positioning);

            if (successor != null)
            {
                brick.AddSuccessors(successor);
            }
        }

        public static void AddSuccessors(this IPositionedSteelBrick brick, IMatchablePalette palette)
        {
            brick.AddSuccessors(palette, brick.Positioning);
        }

        /// <summary>
        /// Puts a demand brick between this brick and the successor, so the link only holds when
        /// the requirables are met.
        /// </summary>
        public static void AddSuccessorWith(this IBrick brick, IBrick successor, params IRequirable[] requirables)
        {
            brick.AddSuccessor(new DemandSuccessorBrick(successor, requirables));
        }

        public static void AddSuccessorsForTopBottomWith(this IPositionedSteelBrick brick, IMatchablePalette palette, params IRequirable[] requirables)
        {
            // Applies only when the positioning touches a top or bottom position at the begin or
            // end. Otherwise nothing is added.
            if (brick.Positioning.IsPartlyIn(Positioning.BeginTop, Positioning.EndTop, Positioning.BeginBottom, Positioning.EndBottom))
            {
                brick.AddSuccessorsWith(palette, requirables);
            }
        }

        public static void AddSuccessorsWith(this IPositionedSteelBrick brick, IMatchablePalette palette, params IRequirable[] requirables)
        {
            // Matches on the brick's own positioning. If no brick matches, nothing is added.
            IBrick successor = palette.GetMatchingBrick(brick, brick.Positioning);

            if (successor != null)
            {
                brick.AddSuccessorWith(successor, requirables);
            }
        }

        /// <summary>
        /// Adds the provided states to all bricks in the set. This method will ensure the states being present in the provided states.
        /// </summary>
        /// <param name="bricks">Set of bricks where all of them will be updated with the states.</param>
        /// <param name="states">States that will be given to all the bricks in the set.</param>
        public static void AddProvidedStates(this IEnumerable<IBrick> bricks, params IState[] states)
        {
            foreach (IBrick brick in bricks)
            {
                // The same states array is added to every brick in the sequence.
                brick.ProvidedStates.Add(states);
            }
        }

        /// <summary>
        /// Adds the provided states to all bricks in the set. This method will ensure the states being present in the provided states.
        /// </summary>
        /// <param name="bricks">Set of bricks where all of them will be updated with the states.</param>
        /// <param name="presentProperties">Present properties that will be given to all the bricks in the set.</param>
        public static void AddProvidedStates(this IEnumerable<IBrick> bricks, params IPresentProperty[] presentProperties)
        {
            foreach (IBrick brick in bricks)
            {
                brick.ProvidedStates.Add(presentProperties);
            }
        }
    }
}
