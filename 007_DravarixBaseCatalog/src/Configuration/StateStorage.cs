/*
 * Manages the states of one property group inside a shared StateSet: it reads the group's present
 * states, replaces them with one, adds or removes some, or restores a default. A state from
 * another group is logged as an error and ignored rather than thrown. The extensions let the same
 * calls take a property, whose Present state is used, or a package, whose information states for
 * the group are used, and bind a storage to a tool configuration entry.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Dravarix.Base.Catalog.Combination;
using Dravarix.Base.Catalog.UserInterface;
using Dravarix.Base.Utils.App;

namespace Dravarix.Base.Catalog.Configuration
{
    public class StateStorage
    {
        public StateStorage(StateSet stateSet, IPropertyGroup group, IPresentState defaultState = null)
        {
            Group = group;
            StateSet = stateSet;
            DefaultState = defaultState;
        }

        private StateSet StateSet { get; }
        public IPropertyGroup Group { get; }
        private IPresentState DefaultState { get; }

        /// <summary>
        /// Without a default every property of the group becomes present; with one, only the
        /// default remains.
        /// </summary>
        public void Reset()
        {
            if (DefaultState == null)
            {
                AddAll();
            }
            else
            {
                Set(DefaultState);
            }
        }

        public IPresentState GetFirstOrNull()
        {
            return StateSet.GetStatesOrNull(Group).FirstOrDefault();
        }

        public ICollection<IPresentState> GetAll()
        {
            var present = StateSet.GetStatesOrNull(Group).ToArray();
            return present;
        }

        /// <summary>
        /// Does nothing when the group's first present state is among the values. Otherwise only
        /// the first value counts: null or empty values, or a null first value, make every state of
        /// the group present; a first value from another group is logged and nothing changes; any
        /// other first value replaces the group's states. Example: present {A}, values [C, A]
        /// leaves A alone.
        /// </summary>
        public void SetOrAll(params IPresentState[] values)
        {
            if (values != null && values.Contains(GetFirstOrNull()))
            {
                return;
            }

            IPresentState candidate = values?.FirstOrDefault();
            if (candidate == null)
            {
                StateSet.RemoveOf(Group);
                AddAll();
                return;
            }

            if (!Group.Equals(candidate.Group))
            {
                DravarixLog.Error($"{candidate} is not part of group {Group}");
                return;
            }

            StateSet.RemoveOf(Group);
            StateSet.Add(candidate);
        }

        /// <summary>
        /// Like SetOrAll, except that null or empty values, or a null first value, leave the
        /// group's states untouched instead of making all present.
        /// </summary>
        public void SetOrLeave(params IPresentState[] values)
        {
            if (values != null && values.Contains(GetFirstOrNull()))
            {
                return;
            }

            IPresentState candidate = values?.FirstOrDefault();
            if (candidate != null)
            {
                if (Group.Equals(candidate.Group))
                {
                    StateSet.RemoveOf(Group);
                    StateSet.Add(candidate);
                    return;
                }

                DravarixLog.Error($"{candidate} is not part of group {Group}");
            }
        }

        public void Set(IPresentState candidate)
        {
            var current = GetAll();
            // Skips the change only when the group holds exactly this one instance, compared by
            // reference.
            if ((current.Count == 1) && ReferenceEquals(current.First(), candidate))
            {
                return;
            }

            // A null candidate is logged too and leaves the states as they were.
            if (candidate == null || !Group.Equals(candidate.Group))
            {
                DravarixLog.Error($"{candidate} is not part of group {Group}");
                return;
            }

            StateSet.RemoveOf(Group);
            StateSet.Add(candidate);
        }

        public void Add(params IPresentState[] values)
        {
            // Snapshot taken before the loop: null values and states already present are skipped,
            // and other groups' states are logged.
            var existingStates = GetAll().ToArray();
            foreach (var state in values)
            {
                if (state == null || existingStates.Contains(state))
                {
                    continue;
                }

                if (!Group.Equals(state.Group))
                {
                    DravarixLog.Error($"{state} is not part of group {Group}");
                    continue;
                }
                StateSet.Add(state);
            }
        }

        private void AddAll()
        {
            Add(Group.Properties.Select(p => p.Present).ToArray());
        }

        /// <summary>
        /// Mirror of Add: only states that are currently present and belong to the group are
        /// removed.
        /// </summary>
        public void Remove(params IPresentState[] values)
        {
            var existingStates = GetAll().ToArray();
            foreach (var state in values)
            {
                if (state == null || !existingStates.Contains(state))
                {
                    continue;
                }

                if (!Group.Equals(state.Group))
                {
                    DravarixLog.Error($"{state} is not part of group {Group}");
                    continue;
                }
                StateSet.Remove(state);
            }
        }
    }

    public static class StateStorageExtensions
    {
        public static void AddOrRemove(this StateStorage storage, IPresentState state, bool addIfTrue)
        {
            if (addIfTrue)
            {
                storage.Add(state);
            }
            else
            {
                storage.Remove(state);
            }
        }

        public static void SetOrAll(this StateStorage storage, IPresentProperty property)
        {
            storage.SetOrAll(property.Present);
        }

        public static void SetOrLeave(this StateStorage storage, IPresentProperty property)
        {
            storage.SetOrLeave(property.Present);
        }

        public static void Add(this StateStorage storage, IPresentProperty property)
        {
            storage.Add(property.Present);
        }

        public static void SetOrAll(this StateStorage storage, IPackage package)
        {
            // Filters the package's information states to this storage's group before applying
            // them.
            storage.SetOrAll(package.InformationStates.GetStatesOrNull(storage.Group).ToArray());
        }

        public static void SetOrLeave(this StateStorage storage, IPackage package)
        {
            storage.SetOrLeave(package.InformationStates.GetStatesOrNull(storage.Group).ToArray());
        }

        public static void Add(this StateStorage storage, IPackage package)
        {
            storage.Add(package.InformationStates.GetStatesOrNull(storage.Group).ToArray());
        }

        /// <summary>
        /// Registers a configuration entry named after the group: the getter reports the caption of
        /// the first present state, and the setter calls Set only when the caption lookup among the
        /// tagged controls succeeds.
        /// </summary>
        public static void Add(this Addin.WindowsForms.ToolConfig config, StateStorage storage, ICollection<System.Windows.Forms.Control> controlsWithTags)
        {
            config.Add(storage.Group.Caption,
                () => storage.GetFirstOrNull()?.Caption,
                s => { if(controlsWithTags.TryGetStateWithCaptionOrNull(s, out var state)) storage.Set(state); });
        }
    }
}
