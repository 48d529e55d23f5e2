using System;
using System.Collections.Generic;
using System.Linq;

namespace Dravarix.Base.Catalog.Settings
{
    /// <summary>
    /// Container for values with an open-ended size. For example, the price for users could be saved as
    /// Price_A and Price_B in the registry. In this example, the container would contain two settings,
    /// both with the name "Price" and the ids "Price_A" and "Price_B".
    /// When allowing a close of the 3d environment, loss of any instantly savable setting values is prevented.
    /// However, unsaved changes of containers of this type will be ignored.
    /// </summary>
    /// <typeparam name="T"> Type of child containers. Constraint class and IDravarixSettingContainer to ensure
    /// unique identification by its id. </typeparam>
    public class FlexibleDravarixSettingContainer<T> : DravarixSettingContainer, IFlexibleDravarixSettingContainer
        where T : class, IDravarixSettingContainer
    {
        /// <summary>
        /// String used to independently identify this container on the root level from similar containers.
        /// </summary>
        private string Pattern { get; }

        /// <summary>
        /// The function to construct the child containers.
        /// </summary>
        private Func<string, IDravarixSettingContainer, T> Constructor { get; }

        /// <summary>
        /// Registers the container in <see cref="SettingRegistry.FlexibleContainers"/>.
        /// </summary>
        /// <param name="id"> Used for debug and visualization purposes. </param>
        /// <param name="pattern">
        /// The pattern that is used as a prefix when loading all container settings.
        /// </param>
        /// <param name="constructor">
        /// The method to create a child container from an enumerator.
        /// </param>
        /// <param name="owner"> Has to be the root container for
        /// the flexible settings that should use the returned instance or null, but generally
        /// it is hardly possible to determine the root container at runtime. </param>
        public FlexibleDravarixSettingContainer(string id, string pattern, Func<string, IDravarixSettingContainer, T> constructor, IDravarixSettingContainer owner = null)
            : base(id, owner)
        {
            this.Pattern =  pattern ?? throw new ArgumentNullException(nameof(pattern));
            this.Constructor = constructor ?? throw new ArgumentNullException(nameof(constructor));

            SettingRegistry.FlexibleContainers.Add(this);
        }

        /// <summary>
        /// Calculates the id that is used to find the setting in the registry.
        /// </summary>
        /// <param name="enumerator"> The number to be replaced with (c) in the key of
        /// the Id property. </param>
        /// <returns> Value of Pattern and enumerator added to each other. </returns>
        public string GetId(string enumerator)
        {
            return this.Pattern + enumerator;
        }

        /// <summary>
        /// This is usually only needed at the beginning. Create a new value, that is saved in
        /// the registry when the method SavePendingSettings is called using this container and
        /// all children.
        /// </summary>
        /// <param name="enumerator">
        /// Determines the id of the child container, used to save the value with.
        /// </param>
        /// <returns> A virtual or real container associated with the enumerator. </returns>
        public IDravarixSettingContainer CreateOrGetChild(string enumerator)
        {
            return this.CreateOrGetExplicitChild(enumerator);
        }

        /// <summary>
        /// Tries to provide a container that already exists in the setting registry.
        /// </summary>
        /// <param name="enumerator"> The number looked for . </param>
        /// <param name="child"> Child container with the id of the number, or null if not found. </param>
        /// <returns> Whether the result is not null. </returns>
        public bool TryGetValidChild(string enumerator, out T child)
        {
            child = this.Children.FirstOrDefault(c => c.Id.Equals(this.GetId(enumerator))) as T;
            return child != null;
        }

        /// <summary>
        /// Tries to load the child and creates a new one if not found.
        /// </summary>
        /// <param name="enumerator"> Determines the returned container. </param>
        /// <returns> Container that is part of this container and registered connected to the given
        /// enumerator. </returns>
        public T CreateOrGetExplicitChild(string enumerator)
        {
            if ( this.TryGetValidChild(enumerator, out var child))
                return child;
            else
                return this.Constructor.Invoke(this.GetId(enumerator), this);
        }

        /// <summary>
        /// Tries to remove the container identified by the enumerator from the registry.
        /// </summary>
        /// <param name="enumerator"> Determines the container to delete. </param>
        /// <returns> The deleted container or null if not found. </returns>
        public T RemoveChild(string enumerator)
        {
            if (!this.TryGetValidChild(enumerator, out var child))
                return null;
            _children.Remove(child);

            if (child is IDravarixSetting s)
                s.ResetToDefault();
            return child;
        }
    }
}
