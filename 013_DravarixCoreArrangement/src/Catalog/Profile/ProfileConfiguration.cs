/*
 * Holds two state sets, Attached and Owning, for each of eight pairings of a main profile side
 * with a neighbouring side: Tos and Bos each paired with Nar and Nal, and Nar and Nal each paired
 * with Tos and Bos. The public Add methods spread their input over these cells. A
 * ProfileSideProperty is read from a different side member in each cell, depending on how the
 * cell's sides lie relative to the side being set. Owning-only methods add raw states without any
 * translation. Readers get the live StateSet of a cell, and a pairing outside the eight throws
 * KeyNotFoundException.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Dravarix.Core.Arrangement.Configuration;

namespace Dravarix.Core.Arrangement.Catalog.Profile
{
    public class ProfileConfiguration
    {
        /// <summary>
        /// Indexed as main side, then neighbouring side, then function. The constructor creates
        /// every entry, and nothing adds or removes one later.
        /// </summary>
        protected IDictionary<ProfileSide,
            IDictionary<ProfileSide, IDictionary<ProfileFunction, StateSet>>> States { get; }

        public ProfileConfiguration()
        {
            States = new Dictionary<ProfileSide, IDictionary<ProfileSide, IDictionary<ProfileFunction, StateSet>>>();


            // All four main sides are needed because every later lookup indexes the outer level
            // directly.
            States[ProfileSide.Tos] = new Dictionary<ProfileSide, IDictionary<ProfileFunction, StateSet>>();
            States[ProfileSide.Bos] = new Dictionary<ProfileSide, IDictionary<ProfileFunction, StateSet>>();
            States[ProfileSide.Nal] = new Dictionary<ProfileSide, IDictionary<ProfileFunction, StateSet>>();
            States[ProfileSide.Nar] = new Dictionary<ProfileSide, IDictionary<ProfileFunction, StateSet>>();

            // Only neighbours across the other axis are created, so Tos/Bos or Nar/Nal pairings,
            // or a side paired with itself, do not exist.
            States[ProfileSide.Tos][ProfileSide.Nar] = new Dictionary<ProfileFunction, StateSet>
            {
                {ProfileFunction.Attached, new StateSet()},
                {ProfileFunction.Owning, new StateSet()}
            };
            States[ProfileSide.Tos][ProfileSide.Nal] = new Dictionary<ProfileFunction, StateSet>
            {
                {ProfileFunction.Attached, new StateSet()},
                {ProfileFunction.Owning, new StateSet()}
            };
            States[ProfileSide.Bos][ProfileSide.Nar] = new Dictionary<ProfileFunction, StateSet>
            {
                {ProfileFunction.Attached, new StateSet()},
                {ProfileFunction.Owning, new StateSet()}
            };
            States[ProfileSide.Bos][ProfileSide.Nal] = new Dictionary<ProfileFunction, StateSet>
            {
                {ProfileFunction.Attached, new StateSet()},
                {ProfileFunction.Owning, new StateSet()}
            };
            States[ProfileSide.Nar][ProfileSide.Tos] = new Dictionary<ProfileFunction, StateSet>
            {
                {ProfileFunction.Attached, new StateSet()},
                {ProfileFunction.Owning, new StateSet()}
            };
            States[ProfileSide.Nar][ProfileSide.Bos] = new Dictionary<ProfileFunction, StateSet>
            {
                {ProfileFunction.Attached, new StateSet()},
                {ProfileFunction.Owning, new StateSet()}
            };
            States[ProfileSide.Nal][ProfileSide.Tos] = new Dictionary<ProfileFunction, StateSet>
            {
                {ProfileFunction.Attached, new StateSet()},
                {ProfileFunction.Owning, new StateSet()}
            };
            States[ProfileSide.Nal][ProfileSide.Bos] = new Dictionary<ProfileFunction, StateSet>
            {
                {ProfileFunction.Attached, new StateSet()},
                {ProfileFunction.Owning, new StateSet()}
            };
        }

        /// <summary>
        /// Both overloads pass the states straight to the cell's StateSet. They differ only in
        /// whether the caller has a sequence or loose arguments.
        /// </summary>
        private void Add(ProfileSide mainSide, ProfileSide firstSide, ProfileFunction function,
            IEnumerable<IState> states)
        {
            States[mainSide][firstSide][function].Add(states);
        }

        private void Add(ProfileSide mainSide, ProfileSide firstSide, ProfileFunction function,
            params IState[] states)
        {
            States[mainSide][firstSide][function].Add(states);
        }

        /// <summary>
        /// Splits each profile state into its attached part and its owning part and adds each part,
        /// one by one, to the matching set of the same cell.
        /// </summary>
        private void Add(ProfileSide mainSide, ProfileSide firstSide, IEnumerable<IProfileState> profileStates)
        {
            foreach (var s in profileStates)
            {
                Add(mainSide, firstSide, ProfileFunction.Attached, s.AttachedState);
                Add(mainSide, firstSide, ProfileFunction.Owning, s.OwningState);
            }
        }

        /// <summary>
        /// Does the same as the overload above, but passes all the attached parts as one sequence
        /// and all the owning parts as another.
        /// </summary>
        private void Add(ProfileSide mainSide, ProfileSide firstSide, params IProfileState[] profileStates)
        {
            Add(mainSide, firstSide, ProfileFunction.Attached, profileStates.Select(d => d.AttachedState));
            Add(mainSide, firstSide, ProfileFunction.Owning, profileStates.Select(d => d.OwningState));
        }

        public StateSet GetStatesAsAttached(ProfileSide mainSide, ProfileSide firstSide)
        {
            return States[mainSide][firstSide][ProfileFunction.Attached];
        }

        public StateSet GetStatesAsOwning(ProfileSide mainSide, ProfileSide firstSide)
        {
            return States[mainSide][firstSide][ProfileFunction.Owning];
        }

        /// <summary>
        /// Affects Owning sets only. Each side's method writes to both cells of that side, so all
        /// eight cells receive the states.
        /// </summary>
        public void AddToAllOwning(params IState[] states)
        {
            AddToOwningTos(states);
            AddToOwningBos(states);
            AddToOwningNar(states);
            AddToOwningNal(states);
        }

        public void AddToOwningTosBos(params IState[] states)
        {
            AddToOwningTos(states);
            AddToOwningBos(states);
        }

        public void AddToOwningNarNal(params IState[] states)
        {
            AddToOwningNar(states);
            AddToOwningNal(states);
        }

        /// <summary>
        /// Writes only to the two Tos cells. Unlike AddToTos, nothing is mirrored onto the other
        /// sides.
        /// </summary>
        public void AddToOwningTos(params IState[] states)
        {
            Add(ProfileSide.Tos, ProfileSide.Nar, ProfileFunction.Owning, states);
            Add(ProfileSide.Tos, ProfileSide.Nal, ProfileFunction.Owning, states);
        }

        public void AddToOwningBos(params IState[] states)
        {
            Add(ProfileSide.Bos, ProfileSide.Nar, ProfileFunction.Owning, states);
            Add(ProfileSide.Bos, ProfileSide.Nal, ProfileFunction.Owning, states);
        }

        public void AddToOwningNar(params IState[] states)
        {
            Add(ProfileSide.Nar, ProfileSide.Tos, ProfileFunction.Owning, states);
            Add(ProfileSide.Nar, ProfileSide.Bos, ProfileFunction.Owning, states);
        }

        public void AddToOwningNal(params IState[] states)
        {
            Add(ProfileSide.Nal, ProfileSide.Tos, ProfileFunction.Owning, states);
            Add(ProfileSide.Nal, ProfileSide.Bos, ProfileFunction.Owning, states);
        }

        public void AddToAll(params ProfileSideProperty[] properties)
        {
            AddToTos(properties);
            AddToBos(properties);
            AddToNar(properties);
            AddToNal(properties);
        }

        public void AddToTosBos(params ProfileSideProperty[] properties)
        {
            AddToTos(properties);
            AddToBos(properties);
        }

        public void AddToNarNal(params ProfileSideProperty[] properties)
        {
            AddToNar(properties);
            AddToNal(properties);
        }

        /// <summary>
        /// A property set on Tos becomes AtTop for the Tos cells and AtBottom for the Bos cells.
        /// Nar and Nal cells take AtFirstSide when their neighbour is Tos and AtSecondSide when it
        /// is Bos. AddToBos swaps each of these choices.
        /// </summary>
        public void AddToTos(params ProfileSideProperty[] properties)
        {
            Add(ProfileSide.Tos, ProfileSide.Nar, properties.Select(p => p.AtTop));
            Add(ProfileSide.Tos, ProfileSide.Nal, properties.Select(p => p.AtTop));
            Add(ProfileSide.Bos, ProfileSide.Nar, properties.Select(p => p.AtBottom));
            Add(ProfileSide.Bos, ProfileSide.Nal, properties.Select(p => p.AtBottom));
            Add(ProfileSide.Nar, ProfileSide.Tos, properties.Select(p => p.AtFirstSide));
            Add(ProfileSide.Nar, ProfileSide.Bos, properties.Select(p => p.AtSecondSide));
            Add(ProfileSide.Nal, ProfileSide.Tos, properties.Select(p => p.AtFirstSide));
            Add(ProfileSide.Nal, ProfileSide.Bos, properties.Select(p => p.AtSecondSide));
        }

        public void AddToBos(params ProfileSideProperty[] properties)
        {
            Add(ProfileSide.Tos, ProfileSide.Nar, properties.Select(p => p.AtBottom));
            Add(ProfileSide.Tos, ProfileSide.Nal, properties.Select(p => p.AtBottom));
            Add(ProfileSide.Bos, ProfileSide.Nar, properties.Select(p => p.AtTop));
            Add(ProfileSide.Bos, ProfileSide.Nal, properties.Select(p => p.AtTop));
            Add(ProfileSide.Nar, ProfileSide.Tos, properties.Select(p => p.AtSecondSide));
            Add(ProfileSide.Nar, ProfileSide.Bos, properties.Select(p => p.AtFirstSide));
            Add(ProfileSide.Nal, ProfileSide.Tos, properties.Select(p => p.AtSecondSide));
            Add(ProfileSide.Nal, ProfileSide.Bos, properties.Select(p => p.AtFirstSide));
        }

        /// <summary>
        /// A property set on Nar becomes AtFirstSide for the Tos and Bos cells whose neighbour is
        /// Nar and AtSecondSide where it is Nal. The Nar cells take AtTop and the Nal cells take
        /// AtBottom. AddToNal swaps each of these choices.
        /// </summary>
        public void AddToNar(params ProfileSideProperty[] properties)
        {
            Add(ProfileSide.Tos, ProfileSide.Nar, properties.Select(p => p.AtFirstSide));
            Add(ProfileSide.Tos, ProfileSide.Nal, properties.Select(p => p.AtSecondSide));
            Add(ProfileSide.Bos, ProfileSide.Nar, properties.Select(p => p.AtFirstSide));
            Add(ProfileSide.Bos, ProfileSide.Nal, properties.Select(p => p.AtSecondSide));
            Add(ProfileSide.Nar, ProfileSide.Tos, properties.Select(p => p.AtTop));
            Add(ProfileSide.Nar, ProfileSide.Bos, properties.Select(p => p.AtTop));
            Add(ProfileSide.Nal, ProfileSide.Tos, properties.Select(p => p.AtBottom));
            Add(ProfileSide.Nal, ProfileSide.Bos, properties.Select(p => p.AtBottom));
        }

        public void AddToNal(params ProfileSideProperty[] properties)
        {
            Add(ProfileSide.Tos, ProfileSide.Nar, properties.Select(p => p.AtSecondSide));
            Add(ProfileSide.Tos, ProfileSide.Nal, properties.Select(p => p.AtFirstSide));
            Add(ProfileSide.Bos, ProfileSide.Nar, properties.Select(p => p.AtSecondSide));
            Add(ProfileSide.Bos, ProfileSide.Nal, properties.Select(p => p.AtFirstSide));
            Add(ProfileSide.Nar, ProfileSide.Tos, properties.Select(p => p.AtBottom));
            Add(ProfileSide.Nar, ProfileSide.Bos, properties.Select(p => p.AtBottom));
            Add(ProfileSide.Nal, ProfileSide.Tos, properties.Select(p => p.AtTop));
            Add(ProfileSide.Nal, ProfileSide.Bos, properties.Select(p => p.AtTop));
        }

        /// <summary>
        /// The Tos and Bos cells get the width and depth as given. The Nar and Nal cells get them
        /// swapped unless the two differ by less than 0.1.
        /// </summary>
        public void SetWidthDepth(double width, double depth)
        {
            var wPs = ProfileStateProvider.GetWidth(width);
            var dPs = ProfileStateProvider.GetDepth(depth);
            var wPsNar = wPs;
            var dPsNar = dPs;
            // For example, width 100 and depth 200 give the Nar and Nal cells width 200 and depth
            // 100, while width 100 and depth 100.05 stay unswapped. A NaN argument fails the
            // comparison, so it takes the swap branch.
            if (!(Math.Abs(width - depth) < 0.1))
            {
                wPsNar = ProfileStateProvider.GetWidth(depth);
                dPsNar = ProfileStateProvider.GetDepth(width);
            }

            Add(ProfileSide.Tos, ProfileSide.Nar, wPs, dPs);
            Add(ProfileSide.Tos, ProfileSide.Nal, wPs, dPs);
            Add(ProfileSide.Bos, ProfileSide.Nar, wPs, dPs);
            Add(ProfileSide.Bos, ProfileSide.Nal, wPs, dPs);
            Add(ProfileSide.Nar, ProfileSide.Tos, wPsNar, dPsNar);
            Add(ProfileSide.Nar, ProfileSide.Bos, wPsNar, dPsNar);
            Add(ProfileSide.Nal, ProfileSide.Tos, wPsNar, dPsNar);
            Add(ProfileSide.Nal, ProfileSide.Bos, wPsNar, dPsNar);
        }

        /// <summary>
        /// Each state goes unchanged into all eight cells, with its attached part and its owning
        /// part added to the matching sets.
        /// </summary>
        public void AddCommonState(params IProfileState[] states)
        {
            foreach (var s in states)
            {
                Add(ProfileSide.Tos, ProfileSide.Nar, s);
                Add(ProfileSide.Tos, ProfileSide.Nal, s);
                Add(ProfileSide.Bos, ProfileSide.Nar, s);
                Add(ProfileSide.Bos, ProfileSide.Nal, s);
                Add(ProfileSide.Nar, ProfileSide.Tos, s);
                Add(ProfileSide.Nar, ProfileSide.Bos, s);
                Add(ProfileSide.Nal, ProfileSide.Tos, s);
                Add(ProfileSide.Nal, ProfileSide.Bos, s);
            }
        }
    }

    public static class ProfileConfigurationExtensions
    {
        /// <summary>
        /// Reads the two reference properties, passing 0 as the default for each, and hands them to
        /// SetWidthDepth in width, depth order.
        /// </summary>
        public static void SetDefaultWidthDepth(this IMainProfile profile)
        {
            var width = profile.CachedCatSpec.CatSpec.ReferenceProperties.GetOrDefault(0d, "WIDT");
            var depth = profile.CachedCatSpec.CatSpec.ReferenceProperties.GetOrDefault(0d, "DEPT");
            profile.Config.SetWidthDepth(width, depth);
        }
    }
}
