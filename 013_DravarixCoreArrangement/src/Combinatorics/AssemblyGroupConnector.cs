/*
 * Collects hanger bricks into seven static registries, one per assembly stage, each mapping a
 * ThreadOutlet to the bricks registered under it, and later links the stages to each other.
 * Connect walks four stage pairs: Pcla to AfterPcla, BeforeHele to Hele, Hele to AfterHele, and
 * BeforeScla to Scla. For each pair, every brick of the earlier stage gets as successors the list
 * registered under the same outlet in the later stage. The bridging registrations put one brick
 * into an After registry and a Before registry, so it follows one stage and precedes the next. All
 * registration must come before Connect, because Connect links only on its first call.
 */
using Dravarix.Core.Arrangement.Configuration;
using Dravarix.Core.Arrangement.PipeSupport;
using Dravarix.Core.Arrangement.Steelwork;
using Dravarix.Core.PmlNet;
using System.Collections.Generic;
using Dravarix.Base.Catalog.Combination;
using Dravarix.Base.Catalog.Combinatorics;

namespace Dravarix.Core.Arrangement.Combinatorics
{
    public static class AssemblyGroupConnector
    {
        /// <summary>
        /// Set by the first Connect call and never cleared here, so the linking happens at most
        /// once for the lifetime of the static class.
        /// </summary>
        private static bool Connected { get; set; } = false;

        public static void Connect()
        {
            // A repeated call only logs an error, so bricks registered after the first call are
            // never linked.
            if (Connected)
            {
                PmlLog.Error("Failed to connect Assembly groups: They are already connected.");
                return;
            }
            Connected = true;
            // Outlets present in only one of the two registries are skipped without notice.
            // Example: Pcla bricks A and B under outlet X and AfterPcla brick C under X give A and
            // B the successors [C]. A Pcla brick under outlet Y with no AfterPcla entry gets none.
            foreach (var pair in PclaBricks.Registry)
            {
                if (AfterPclaBricks.Registry.TryGetValue(pair.Key, out IList<IBrick> value))
                {
                    foreach (IBrick brick in pair.Value)
                        brick.AddSuccessors(value);
                }
            }
            // A bridging brick registered through RegisterAsPclaToHele also sits here, so this
            // loop gives it the Hele bricks of its expected outlet.
            foreach (var pair in BeforeHeleBricks.Registry)
            {
                if (HeleBricks.Registry.TryGetValue(pair.Key, out IList<IBrick> value))
                {
                    foreach (IBrick brick in pair.Value)
                        brick.AddSuccessors(value);
                }
            }
            foreach (var pair in HeleBricks.Registry)
            {
                if (AfterHeleBricks.Registry.TryGetValue(pair.Key, out IList<IBrick> value))
                {
                    foreach (IBrick brick in pair.Value)
                        brick.AddSuccessors(value);
                }
            }
            foreach (var pair in BeforeSclaBricks.Registry)
            {
                if (SclaBricks.Registry.TryGetValue(pair.Key, out IList<IBrick> value))
                {
                    foreach (IBrick brick in pair.Value)
                        brick.AddSuccessors(value);
                }
            }
        }

        /// <summary>
        /// Multimap from outlet to bricks. The list for an outlet is created on its first
        /// registration, keys match by ThreadOutlet equality, and registering the same brick twice
        /// adds it twice.
        /// </summary>
        private class BrickOutletProvider
        {
            /// <summary>
            /// Returns the brick so registrations can be chained.
            /// </summary>
            public IHangerBrick Register(IHangerBrick brick, ThreadOutlet outlet)
            {
                if (!Registry.TryGetValue(outlet, out IList<IBrick> bricks))
                    Registry[outlet] = bricks = new List<IBrick>();
                bricks.Add(brick);
                return brick;
            }

            internal IDictionary<ThreadOutlet, IList<IBrick>> Registry { get; } = new Dictionary<ThreadOutlet, IList<IBrick>>();
        }

        private static BrickOutletProvider PclaBricks { get; } = new BrickOutletProvider();
        private static BrickOutletProvider AfterPclaBricks { get; } = new BrickOutletProvider();
        private static BrickOutletProvider BeforeHeleBricks { get; } = new BrickOutletProvider();
        private static BrickOutletProvider HeleBricks { get; } = new BrickOutletProvider();
        private static BrickOutletProvider AfterHeleBricks { get; } = new BrickOutletProvider();
        private static BrickOutletProvider BeforeSclaBricks { get; } = new BrickOutletProvider();
        private static BrickOutletProvider SclaBricks { get; } = new BrickOutletProvider();


        public static IHangerBrick RegisterAsPclaBrick(this IHangerBrick brick, ThreadOutlet pclaOutlet)
        {
            // Adds a LeaveBore state sized from the outlet only when the brick has none, so a bore
            // set beforehand is kept.
            if (brick.ProvidedStates.GetStateOrNull(HangerMemberProperties.LeaveBore) == null)
                brick.ProvidedStates.Add(HangerMemberProperties.LeaveBore.GetState(pclaOutlet.GetSize()));
            return PclaBricks.Register(brick, pclaOutlet);
        }

        public static IHangerBrick RegisterAsAfterPclaBrick(this IHangerBrick brick, ThreadOutlet expectedPclaOutlet)
        {
            return AfterPclaBricks.Register(brick, expectedPclaOutlet);
        }

        public static IHangerBrick RegisterAsBeforeHeleBrick(this IHangerBrick brick, ThreadOutlet expectedHeleOutlet)
        {
            if (brick.ProvidedStates.GetStateOrNull(HangerMemberProperties.LeaveBore) == null)
                brick.ProvidedStates.Add(HangerMemberProperties.LeaveBore.GetState(expectedHeleOutlet.GetSize()));
            return BeforeHeleBricks.Register(brick, expectedHeleOutlet);
        }

        public static IHangerBrick RegisterAsHeleBrick(this IHangerBrick brick, ThreadOutlet heleOutlet)
        {
            return HeleBricks.Register(brick, heleOutlet);
        }

        public static IHangerBrick RegisterAsAfterHeleBrick(this IHangerBrick brick, ThreadOutlet expectedHeleOutlet)
        {
            return AfterHeleBricks.Register(brick, expectedHeleOutlet);
        }

        public static IHangerBrick RegisterAsBeforeSclaBrick(this IHangerBrick brick, ThreadOutlet expectedSclaOutlet)
        {
            if (brick.ProvidedStates.GetStateOrNull(HangerMemberProperties.LeaveBore) == null)
                brick.ProvidedStates.Add(HangerMemberProperties.LeaveBore.GetState(expectedSclaOutlet.GetSize()));
            return BeforeSclaBricks.Register(brick, expectedSclaOutlet);
        }

        public static IHangerBrick RegisterAsSclaBrick(this IHangerBrick brick, ThreadOutlet sclaOutlet)
        {
            return SclaBricks.Register(brick, sclaOutlet);
        }

        /// <summary>
        /// The LeaveBore default here comes from expectedHeleOutlet, since RegisterAsAfterPclaBrick
        /// sets none.
        /// </summary>
        public static IHangerBrick RegisterAsPclaToHele(this IHangerBrick brick, ThreadOutlet expectedPclaOutlet, ThreadOutlet expectedHeleOutlet)
        {
            brick.RegisterAsAfterPclaBrick(expectedPclaOutlet);
            brick.RegisterAsBeforeHeleBrick(expectedHeleOutlet);
            return brick;
        }

        public static IHangerBrick RegisterAsHeleToScla(this IHangerBrick brick, ThreadOutlet expectedHeleOutlet, ThreadOutlet expectedSclaOutlet)
        {
            brick.RegisterAsAfterHeleBrick(expectedHeleOutlet);
            brick.RegisterAsBeforeSclaBrick(expectedSclaOutlet);
            return brick;
        }

        /// <summary>
        /// A missing LeaveBore is taken from the Scla outlet.
        /// </summary>
        public static IHangerBrick RegisterAsPclaToScla(this IHangerBrick brick, ThreadOutlet expectedPclaOutlet, ThreadOutlet expectedSclaOutlet)
        {
            brick.RegisterAsAfterPclaBrick(expectedPclaOutlet);
            brick.RegisterAsBeforeSclaBrick(expectedSclaOutlet);
            return brick;
        }
    }
}
