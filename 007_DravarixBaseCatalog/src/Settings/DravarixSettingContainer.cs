using System;
using System.Collections.Generic;
using System.Linq;

namespace Dravarix.Base.Catalog.Settings
{
    /// <summary>
    /// Basic Implementation of IDravarixSettingContainer.
    /// </summary>
    [System.Diagnostics.DebuggerDisplay("Container {Id}")]
    public class DravarixSettingContainer : IDravarixSettingContainer
    {
        /// <summary>
        /// The private list of children.
        /// </summary>
        protected readonly IList<IDravarixSettingContainer> _children = new List<IDravarixSettingContainer>();

        public string Id { get; }

        /// <summary>
        /// The container in the registry hierarchy above this container.
        /// </summary>
        public IDravarixSettingContainer OwningContainer { get; }

        /// <summary>
        /// Gets all containers directly contained in this instance.
        /// </summary>
        public IEnumerable<IDravarixSettingContainer> Children => _children.AsEnumerable();

        /// <summary>
        /// Creates a new instance and registers it at its owner..
        /// </summary>
        /// <param name="id"> Used for identification and debug purposes. </param>
        /// <param name="owner">
        /// Container of a hierarchy this instance should be part of. If null, this instance will register
        /// itself as an owner of other settings in <see cref="SettingRegistry.Add"/>.
        /// </param>
        public DravarixSettingContainer(string id, IDravarixSettingContainer owner = null)
        {
            this.Id = id ?? throw new ArgumentNullException(nameof(id));
            this.OwningContainer = owner;
            if (owner == null)
                SettingRegistry.Add(this);
            else
                OwningContainer.AddChild(this);

            DravarixSettingExtensions.CheckId(Id);
        }

        /// <summary>
        /// Adds an already initialized container to this container. To successfully load
        /// children, the id of the new child has to be unique.. The owner of the child instance is still
        /// the reason for initialization, not this container.
        /// </summary>
        public void AddChild(IDravarixSettingContainer child)
        {
            this._children.Add(child);
        }

        /// <summary>
        /// Removes the child container from this instance. This method should not be used,
        /// because it is not needed by the current architecture.
        /// </summary>
        /// <param name="child"> Child to remove based upon the reference. </param>
        public void RemoveChild(IDravarixSettingContainer child)
        {
            if ( this.Children.Contains(child))
                _children.Remove(child);
        }
    }
}
