/*
 * Builds and fills a lookup of StateSets keyed by a main side, a first side and a function
 * (Attached or Owning), created in the constructor for eight side pairs. The public methods turn
 * plain states, side properties, range values, width/depth sizes and common states into writes on
 * those pairs through a few private Add overloads. For side properties, each pair gets the
 * property's top, bottom, first-side or second-side state, depending on where the targeted side
 * lies relative to that pair. Callers fill the table first and read it afterwards with
 * GetStatesAsAttached or GetStatesAsOwning. No method here removes a state; every call only adds
 * more.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Dravarix.Base.Catalog.Configuration;

namespace Dravarix.Base.Catalog.Profiles
{
    public class ProfileConfiguration
    {
        /// <summary>
        /// Only eight (main side, first side) pairs exist: Tos and Bos paired with Nar or Nal, and
        /// Nar and Nal paired with Tos or Bos. Any other pair, such as Tos with Bos or a side with
        /// itself, raises KeyNotFoundException in every reader and writer below. The reason is that
        /// the dictionary indexer throws on a missing key.
        /// </summary>
        public ProfileConfiguration()
        {
            // The outer level gets one entry per side before the inner pairs are assigned. The
            // inner assignments index into it, and indexing a missing outer key would throw.
            this.States = new Dictionary<ProfileSide, IDictionary<ProfileSide, IDictionary<ProfileFunction, StateSet>>>();
            this.States[ProfileSide.Tos] = new Dictionary<ProfileSide, IDictionary<ProfileFunction, StateSet>>();
            this.States[ProfileSide.Bos] = new Dictionary<ProfileSide, IDictionary<ProfileFunction, StateSet>>();
            this.States[ProfileSide.Nal] = new Dictionary<ProfileSide, IDictionary<ProfileFunction, StateSet>>();
            this.States[ProfileSide.Nar] = new Dictionary<ProfileSide, IDictionary<ProfileFunction, StateSet>>();

            // Each pair starts with both an Attached and an Owning set. The writers can therefore
            // index either function without checking.
            this.States[ProfileSide.Tos][ProfileSide.Nar] = new Dictionary<ProfileFunction, StateSet>
                                                      {
                                                          {ProfileFunction.Attached, new StateSet()},
                                                          {ProfileFunction.Owning, new StateSet()}
                                                      };

            this.States[ProfileSide.Tos][ProfileSide.Nal] = new Dictionary<ProfileFunction, StateSet>
                                                  {
                                                      {ProfileFunction.Attached, new StateSet()},
                                                      {ProfileFunction.Owning, new StateSet()}
                                                  };

            this.States[ProfileSide.Bos][ProfileSide.Nar] = new Dictionary<ProfileFunction, StateSet>
                                                  {
                                                      {ProfileFunction.Attached, new StateSet()},
                                                      {ProfileFunction.Owning, new StateSet()}
                                                  };

            this.States[ProfileSide.Bos][ProfileSide.Nal] = new Dictionary<ProfileFunction, StateSet>
                                                  {
                                                      {ProfileFunction.Attached, new StateSet()},
                                                      {ProfileFunction.Owning, new StateSet()}
                                                  };

            this.States[ProfileSide.Nar][ProfileSide.Tos] = new Dictionary<ProfileFunction, StateSet>
                                                  {
                                                      {ProfileFunction.Attached, new StateSet()},
                                                      {ProfileFunction.Owning, new StateSet()}
                                                  };

            this.States[ProfileSide.Nar][ProfileSide.Bos] = new Dictionary<ProfileFunction, StateSet>
                                                  {
                                                      {ProfileFunction.Attached, new StateSet()},
                                                      {ProfileFunction.Owning, new StateSet()}
                                                  };

            this.States[ProfileSide.Nal][ProfileSide.Tos] = new Dictionary<ProfileFunction, StateSet>
                                                  {
                                                      {ProfileFunction.Attached, new StateSet()},
                                                      {ProfileFunction.Owning, new StateSet()}
                                                  };

            this.States[ProfileSide.Nal][ProfileSide.Bos] = new Dictionary<ProfileFunction, StateSet>
                                                  {
                                                      {ProfileFunction.Attached, new StateSet()},
                                                      {ProfileFunction.Owning, new StateSet()}
                                                  };
        }

        /// <summary>
        /// Protected and get-only: derived classes can read the table and change its contents, but
        /// cannot replace the table itself.
        /// </summary>
        protected IDictionary<ProfileSide, IDictionary<ProfileSide, IDictionary<ProfileFunction, StateSet>>> States { get; }
        
        /// <summary>
        /// Final write used by every other overload. A missing side pair or function key throws
        /// before the set is touched.
        /// </summary>
        private void Add(ProfileSide mainSide, ProfileSide firstSide, ProfileFunction function, IEnumerable<IState> states)
        {
            this.States[mainSide][firstSide][function].Add(states);
        }

        /// <summary>
        /// With four arguments this overload binds when a single IState or an IState[] is passed.
        /// Examples are the public Owning/Attached methods and the per-state calls from the
        /// IProfileState overloads.
        /// </summary>
        private void Add(ProfileSide mainSide, ProfileSide firstSide, ProfileFunction function, params IState[] states)
        {
            this.States[mainSide][firstSide][function].Add(states);
        }

        /// <summary>
        /// Splits each profile state into its attached part and its owning part. Every pair
        /// therefore keeps both functions in step. An empty sequence adds nothing.
        /// </summary>
        private void Add(ProfileSide mainSide, ProfileSide firstSide, IEnumerable<IProfileState> profileStates)
        {
            foreach (var profileState in profileStates)
            {
                this.Add(mainSide, firstSide, ProfileFunction.Attached, profileState.AttachedState);
                this.Add(mainSide, firstSide, ProfileFunction.Owning, profileState.OwningState);
            }
        }

        /// <summary>
        /// Adds all attached parts first, then all owning parts. Each set still receives the states
        /// in argument order, so the result per set matches the IEnumerable overload. SetWidthDepth
        /// and AddCommonState reach this overload.
        /// </summary>
        private void Add(ProfileSide mainSide, ProfileSide firstSide, params IProfileState[] profileStates)
        {
            this.Add(mainSide, firstSide, ProfileFunction.Attached, profileStates.Select(d => d.AttachedState));
            this.Add(mainSide, firstSide, ProfileFunction.Owning, profileStates.Select(d => d.OwningState));
        }

        
        /// <summary>
        /// Returns the stored Attached set for the pair. For example, (Tos, Nar) is valid, while
        /// (Tos, Bos) throws because that pair was never created.
        /// </summary>
        public StateSet GetStatesAsAttached(ProfileSide mainSide, ProfileSide firstSide)
        {
            return this.States[mainSide][firstSide][ProfileFunction.Attached];
        }

        /// <summary>
        /// Same lookup as GetStatesAsAttached, but for the Owning set of the pair.
        /// </summary>
        public StateSet GetStatesAsOwning(ProfileSide mainSide, ProfileSide firstSide)
        {
            return this.States[mainSide][firstSide][ProfileFunction.Owning];
        }



        // Attached
        public void AddToAttachedTosBos(params IState[] states)
        {
            // Writes only to the Attached sets, and only for the pairs whose main side is Tos or
            // Bos. The Nar/Nal pairs and all Owning sets are left as they are.
            this.Add(ProfileSide.Tos, ProfileSide.Nar, ProfileFunction.Attached, states);
            this.Add(ProfileSide.Tos, ProfileSide.Nal, ProfileFunction.Attached, states);
            this.Add(ProfileSide.Bos, ProfileSide.Nar, ProfileFunction.Attached, states);
            this.Add(ProfileSide.Bos, ProfileSide.Nal, ProfileFunction.Attached, states);
        }

        /// <summary>
        /// Covers all eight pairs through the four per-side Owning methods, each of which writes
        /// two pairs. Attached sets are untouched.
        /// </summary>
        public void AddToAllOwning(params IState[] states)
        {
            this.AddToOwningTos(states);
            this.AddToOwningBos(states);
            this.AddToOwningNar(states);
            this.AddToOwningNal(states);
        }

        /// <summary>
        /// Combines the Tos and Bos Owning writes, which reach the four pairs whose main side is
        /// Tos or Bos.
        /// </summary>
        public void AddToOwningTosBos(params IState[] states)
        {
            this.AddToOwningTos(states);
            this.AddToOwningBos(states);
        }

        /// <summary>
        /// Combines the Nar and Nal Owning writes, which reach the four pairs whose main side is
        /// Nar or Nal.
        /// </summary>
        public void AddToOwningNarNal(params IState[] states)
        {
            this.AddToOwningNar(states);
            this.AddToOwningNal(states);
        }

        /// <summary>
        /// Writes to the Owning sets of both pairs whose main side is Tos, namely (Tos, Nar) and
        /// (Tos, Nal).
        /// </summary>
        public void AddToOwningTos(params IState[] states)
        {
            this.Add(ProfileSide.Tos, ProfileSide.Nar, ProfileFunction.Owning, states);
            this.Add(ProfileSide.Tos, ProfileSide.Nal, ProfileFunction.Owning, states);
        }

        /// <summary>
        /// Writes to the Owning sets of both pairs whose main side is Bos.
        /// </summary>
        public void AddToOwningBos(params IState[] states)
        {
            this.Add(ProfileSide.Bos, ProfileSide.Nar, ProfileFunction.Owning, states);
            this.Add(ProfileSide.Bos, ProfileSide.Nal, ProfileFunction.Owning, states);
        }

        /// <summary>
        /// Writes to the Owning sets of both pairs whose main side is Nar, paired with Tos and with
        /// Bos.
        /// </summary>
        public void AddToOwningNar(params IState[] states)
        {
            this.Add(ProfileSide.Nar, ProfileSide.Tos, ProfileFunction.Owning, states);
            this.Add(ProfileSide.Nar, ProfileSide.Bos, ProfileFunction.Owning, states);
        }

        /// <summary>
        /// Writes to the Owning sets of both pairs whose main side is Nal.
        /// </summary>
        public void AddToOwningNal(params IState[] states)
        {
            this.Add(ProfileSide.Nal, ProfileSide.Tos, ProfileFunction.Owning, states);
            this.Add(ProfileSide.Nal, ProfileSide.Bos, ProfileFunction.Owning, states);
        }

        // ToProfileSideProperty
        public void AddToAll(params ProfileSideProperty[] properties)
        {
            // Each of the four calls writes to all eight pairs. One property therefore reaches a
            // pair four times. For example, (Tos, Nar) gets AtTop from AddToTos, AtBottom from
            // AddToBos, AtFirstSide from AddToNar and AtSecondSide from AddToNal.
            this.AddToTos(properties);
            this.AddToBos(properties);
            this.AddToNar(properties);
            this.AddToNal(properties);
        }
        /// <summary>
        /// Range version of AddToAll. The same value is passed to each per-side method, which asks
        /// the property for its state at that value per position.
        /// </summary>
        public void AddToAll(RangeProfileSideProperty property, double value)
        {
            this.AddToTos(property, value);
            this.AddToBos(property, value);
            this.AddToNar(property, value);
            this.AddToNal(property, value);
        }


        /// <summary>
        /// Applies the properties as if present on both Tos and Bos. Each of the eight pairs gets
        /// two contributions.
        /// </summary>
        public void AddToTosBos(params ProfileSideProperty[] properties)
        {
            this.AddToTos(properties);
            this.AddToBos(properties);
        }

        /// <summary>
        /// Range counterpart of AddToTosBos, using the same value for both sides.
        /// </summary>
        public void AddToTosBos(RangeProfileSideProperty property, double value)
        {
            this.AddToTos(property, value);
            this.AddToBos(property, value);
        }


        /// <summary>
        /// Applies the properties as if present on both Nar and Nal.
        /// </summary>
        public void AddToNarNal(params ProfileSideProperty[] properties)
        {
            this.AddToNar(properties);
            this.AddToNal(properties);
        }

        /// <summary>
        /// Range counterpart of AddToNarNal.
        /// </summary>
        public void AddToNarNal(RangeProfileSideProperty property, double value)
        {
            this.AddToNar(property, value);
            this.AddToNal(property, value);
        }



        // TOS
        public void AddToTos(params ProfileSideProperty[] properties)
        {
            // The target side is Tos. A pair whose main side is the target gets AtTop, and the
            // opposite main side (Bos) gets AtBottom. For the adjacent main sides, a pair whose
            // first side is the target gets AtFirstSide and the other pair gets AtSecondSide.
            // AddToBos, AddToNar and AddToNal apply the same rule to their own target side.
            this.Add(ProfileSide.Tos, ProfileSide.Nar, properties.Select(p => p.AtTop));
            this.Add(ProfileSide.Tos, ProfileSide.Nal, properties.Select(p => p.AtTop));

            this.Add(ProfileSide.Bos, ProfileSide.Nar, properties.Select(p => p.AtBottom));
            this.Add(ProfileSide.Bos, ProfileSide.Nal, properties.Select(p => p.AtBottom));

            this.Add(ProfileSide.Nar, ProfileSide.Tos, properties.Select(p => p.AtFirstSide));
            this.Add(ProfileSide.Nar, ProfileSide.Bos, properties.Select(p => p.AtSecondSide));

            this.Add(ProfileSide.Nal, ProfileSide.Tos, properties.Select(p => p.AtFirstSide));
            this.Add(ProfileSide.Nal, ProfileSide.Bos, properties.Select(p => p.AtSecondSide));
        }

        /// <summary>
        /// Follows the same position rule as the AddToTos property version. Here each position's
        /// state comes from the GetForValueAt methods of the range property with the given value,
        /// instead of from a stored property state.
        /// </summary>
        public void AddToTos(RangeProfileSideProperty property, double value)
        {
            this.Add(ProfileSide.Tos, ProfileSide.Nar, property.GetForValueAtTop(value));
            this.Add(ProfileSide.Tos, ProfileSide.Nal, property.GetForValueAtTop(value));

            this.Add(ProfileSide.Bos, ProfileSide.Nar, property.GetForValueAtBottom(value));
            this.Add(ProfileSide.Bos, ProfileSide.Nal, property.GetForValueAtBottom(value));

            this.Add(ProfileSide.Nar, ProfileSide.Tos, property.GetForValueAtFirstSide(value));
            this.Add(ProfileSide.Nar, ProfileSide.Bos, property.GetForValueAtSecondSide(value));

            this.Add(ProfileSide.Nal, ProfileSide.Tos, property.GetForValueAtFirstSide(value));
            this.Add(ProfileSide.Nal, ProfileSide.Bos, property.GetForValueAtSecondSide(value));
        }




        // BOS
        public void AddToBos(params ProfileSideProperty[] properties)
        {
            // The target side is Bos, so Bos pairs take AtTop and Tos pairs take AtBottom. For Nar
            // and Nal, the pair with first side Bos takes AtFirstSide and the pair with first side
            // Tos takes AtSecondSide.
            this.Add(ProfileSide.Tos, ProfileSide.Nar, properties.Select(p => p.AtBottom));
            this.Add(ProfileSide.Tos, ProfileSide.Nal, properties.Select(p => p.AtBottom));

            this.Add(ProfileSide.Bos, ProfileSide.Nar, properties.Select(p => p.AtTop));
            this.Add(ProfileSide.Bos, ProfileSide.Nal, properties.Select(p => p.AtTop));

            this.Add(ProfileSide.Nar, ProfileSide.Tos, properties.Select(p => p.AtSecondSide));
            this.Add(ProfileSide.Nar, ProfileSide.Bos, properties.Select(p => p.AtFirstSide));

            this.Add(ProfileSide.Nal, ProfileSide.Tos, properties.Select(p => p.AtSecondSide));
            this.Add(ProfileSide.Nal, ProfileSide.Bos, properties.Select(p => p.AtFirstSide));
        }

        /// <summary>
        /// Range version of AddToBos, using the same position mapping with states computed from the
        /// value.
        /// </summary>
        public void AddToBos(RangeProfileSideProperty property, double value)
        {
            this.Add(ProfileSide.Tos, ProfileSide.Nar, property.GetForValueAtBottom(value));
            this.Add(ProfileSide.Tos, ProfileSide.Nal, property.GetForValueAtBottom(value));

            this.Add(ProfileSide.Bos, ProfileSide.Nar, property.GetForValueAtTop(value));
            this.Add(ProfileSide.Bos, ProfileSide.Nal, property.GetForValueAtTop(value));

            this.Add(ProfileSide.Nar, ProfileSide.Tos, property.GetForValueAtSecondSide(value));
            this.Add(ProfileSide.Nar, ProfileSide.Bos, property.GetForValueAtFirstSide(value));

            this.Add(ProfileSide.Nal, ProfileSide.Tos, property.GetForValueAtSecondSide(value));
            this.Add(ProfileSide.Nal, ProfileSide.Bos, property.GetForValueAtFirstSide(value));
        }



        // NAR
        public void AddToNar(params ProfileSideProperty[] properties)
        {
            // The target side is Nar, so Nar pairs take AtTop and Nal pairs take AtBottom. For Tos
            // and Bos, the pair with first side Nar takes AtFirstSide and the pair with first side
            // Nal takes AtSecondSide.
            this.Add(ProfileSide.Tos, ProfileSide.Nar, properties.Select(p => p.AtFirstSide));
            this.Add(ProfileSide.Tos, ProfileSide.Nal, properties.Select(p => p.AtSecondSide));

            this.Add(ProfileSide.Bos, ProfileSide.Nar, properties.Select(p => p.AtFirstSide));
            this.Add(ProfileSide.Bos, ProfileSide.Nal, properties.Select(p => p.AtSecondSide));

            this.Add(ProfileSide.Nar, ProfileSide.Tos, properties.Select(p => p.AtTop));
            this.Add(ProfileSide.Nar, ProfileSide.Bos, properties.Select(p => p.AtTop));

            this.Add(ProfileSide.Nal, ProfileSide.Tos, properties.Select(p => p.AtBottom));
            this.Add(ProfileSide.Nal, ProfileSide.Bos, properties.Select(p => p.AtBottom));
        }

        /// <summary>
        /// Range version of AddToNar, using the same position mapping.
        /// </summary>
        public void AddToNar(RangeProfileSideProperty property, double value)
        {
            this.Add(ProfileSide.Tos, ProfileSide.Nar, property.GetForValueAtFirstSide(value));
            this.Add(ProfileSide.Tos, ProfileSide.Nal, property.GetForValueAtSecondSide(value));

            this.Add(ProfileSide.Bos, ProfileSide.Nar, property.GetForValueAtFirstSide(value));
            this.Add(ProfileSide.Bos, ProfileSide.Nal, property.GetForValueAtSecondSide(value));

            this.Add(ProfileSide.Nar, ProfileSide.Tos, property.GetForValueAtTop(value));
            this.Add(ProfileSide.Nar, ProfileSide.Bos, property.GetForValueAtTop(value));

            this.Add(ProfileSide.Nal, ProfileSide.Tos, property.GetForValueAtBottom(value));
            this.Add(ProfileSide.Nal, ProfileSide.Bos, property.GetForValueAtBottom(value));
        }



        // NAL
        public void AddToNal(params ProfileSideProperty[] properties)
        {
            // The target side is Nal, so Nal pairs take AtTop and Nar pairs take AtBottom. For Tos
            // and Bos, the pair with first side Nal takes AtFirstSide and the pair with first side
            // Nar takes AtSecondSide.
            this.Add(ProfileSide.Tos, ProfileSide.Nar, properties.Select(p => p.AtSecondSide));
            this.Add(ProfileSide.Tos, ProfileSide.Nal, properties.Select(p => p.AtFirstSide));

            this.Add(ProfileSide.Bos, ProfileSide.Nar, properties.Select(p => p.AtSecondSide));
            this.Add(ProfileSide.Bos, ProfileSide.Nal, properties.Select(p => p.AtFirstSide));

            this.Add(ProfileSide.Nar, ProfileSide.Tos, properties.Select(p => p.AtBottom));
            this.Add(ProfileSide.Nar, ProfileSide.Bos, properties.Select(p => p.AtBottom));

            this.Add(ProfileSide.Nal, ProfileSide.Tos, properties.Select(p => p.AtTop));
            this.Add(ProfileSide.Nal, ProfileSide.Bos, properties.Select(p => p.AtTop));
        }

        /// <summary>
        /// Range version of AddToNal, using the same position mapping.
        /// </summary>
        public void AddToNal(RangeProfileSideProperty property, double value)
        {
            this.Add(ProfileSide.Tos, ProfileSide.Nar, property.GetForValueAtSecondSide(value));
            this.Add(ProfileSide.Tos, ProfileSide.Nal, property.GetForValueAtFirstSide(value));

            this.Add(ProfileSide.Bos, ProfileSide.Nar, property.GetForValueAtSecondSide(value));
            this.Add(ProfileSide.Bos, ProfileSide.Nal, property.GetForValueAtFirstSide(value));

            this.Add(ProfileSide.Nar, ProfileSide.Tos, property.GetForValueAtBottom(value));
            this.Add(ProfileSide.Nar, ProfileSide.Bos, property.GetForValueAtBottom(value));

            this.Add(ProfileSide.Nal, ProfileSide.Tos, property.GetForValueAtTop(value));
            this.Add(ProfileSide.Nal, ProfileSide.Bos, property.GetForValueAtTop(value));
        }


        /// <summary>
        /// Tos and Bos pairs always receive GetWidth(width) and GetDepth(depth). Nar and Nal pairs
        /// receive the section states chosen below. Each of the two states is split into its
        /// attached and owning parts per pair.
        /// </summary>
        public void SetWidthDepth(double width, double depth, double? steelThickness = null)
        {
            var widthState = ProfileStateProvider.GetWidth(width);
            var depthState = ProfileStateProvider.GetDepth(depth);
            IProfileState depthSectionState, widthSectionState;

            // If the two sizes differ by less than 0.1, they count as equal and the Tos/Bos states
            // are reused. For width 100 and depth 100.05, all eight pairs get GetWidth(100) and
            // GetDepth(100.05). Otherwise the dimensions swap for the Nar/Nal pairs. For width 100
            // and depth 60, those pairs get GetWidth(60) and GetDepth(100).
            if (Math.Abs(width - depth) < 0.1)
            {
                depthSectionState = widthState;
                widthSectionState = depthState;
            }
            else
            {
                depthSectionState = ProfileStateProvider.GetWidth(depth);
                widthSectionState = ProfileStateProvider.GetDepth(width);
            }

            // Two states are passed here, so the params IProfileState overload adds both attached
            // parts and then both owning parts to each pair.
            this.Add(ProfileSide.Tos, ProfileSide.Nar, widthState, depthState);
            this.Add(ProfileSide.Tos, ProfileSide.Nal, widthState, depthState);
            this.Add(ProfileSide.Bos, ProfileSide.Nar, widthState, depthState);
            this.Add(ProfileSide.Bos, ProfileSide.Nal, widthState, depthState);

            // The Nar and Nal pairs take the section states from the branch above, which hold
            // either the swapped or the reused dimensions.
            this.Add(ProfileSide.Nar, ProfileSide.Tos, depthSectionState, widthSectionState);
            this.Add(ProfileSide.Nar, ProfileSide.Bos, depthSectionState, widthSectionState);
            this.Add(ProfileSide.Nal, ProfileSide.Tos, depthSectionState, widthSectionState);
            this.Add(ProfileSide.Nal, ProfileSide.Bos, depthSectionState, widthSectionState);

            // A steel thickness is added only when one is given. When it is, it goes to all eight
            // pairs through AddCommonState.
            if (steelThickness != null)
            {
                this.AddCommonState(ProfileStateProvider.GetSteelThickness(steelThickness.Value));
            }
        }

        // anyPosition
        public void AddCommonState(params IProfileState[] states)
        {
            // Each state goes to all eight pairs, in both the attached and the owning function,
            // without any position mapping. With no states passed, the loop does nothing.
            foreach (var state in states)
            {
                this.Add(ProfileSide.Tos, ProfileSide.Nar, state);
                this.Add(ProfileSide.Tos, ProfileSide.Nal, state);

                this.Add(ProfileSide.Bos, ProfileSide.Nar, state);
                this.Add(ProfileSide.Bos, ProfileSide.Nal, state);

                this.Add(ProfileSide.Nar, ProfileSide.Tos, state);
                this.Add(ProfileSide.Nar, ProfileSide.Bos, state);

                this.Add(ProfileSide.Nal, ProfileSide.Tos, state);
                this.Add(ProfileSide.Nal, ProfileSide.Bos, state);
            }
        }
    }
}
