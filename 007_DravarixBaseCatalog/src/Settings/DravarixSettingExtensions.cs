using System.Collections.Generic;
using System.Linq;
using Dravarix.Base.Utils.App;

namespace Dravarix.Base.Catalog.Settings
{
    /// <summary>
    /// Extension methods for setting containers.
    /// </summary>
    public static class DravarixSettingExtensions
    {
        /// <summary>
        /// Ids of setting containers should not contain these characters as substrings.
        /// </summary>
        private static readonly string[] InvalidCharacters = new[] { " ", "=" };

        /// <summary>
        /// Generate the full key from all the ids of the owning containers joined with the given
        /// separator. The separator should usually not be an id of any container, otherwise
        /// grabbing the settings in other programs (that don't have a concept of containers)
        /// get likely much more complicated.
        /// </summary>
        /// <param name="container"> The container to get the id for with its owners. </param>
        /// <param name="separator"> The string added between all ids of container. </param>
        /// <param name="rootName"> Insert this before the owner, includes the id of this container. </param>
        /// <returns> The id out of all ids of the hierarchy: owner(s)SeparatorId </returns>
        public static string GetFullKey(this IDravarixSettingContainer container, string separator, string rootName = null)
        {
            return GetFullKey(new List<string> { container.Id }, container.OwningContainer, separator, rootName);
        }

        /// <summary>
        /// Recursively adds the ids of all owners in the hierarchy of the given container.
        /// </summary>
        /// <param name="parts"> Cloned when inserting an enumerator. </param>
        /// <param name="owner"> The next owner to add its id to the list. Does nothing if null. </param>
        /// <param name="separator"> The string added between all ids of container. </param>
        /// <param name="rootName"> Optional name of root container. </param>
        /// <returns> The id out of all ids of the hierarchy: owner(s)SeparatorId </returns>
        private static string GetFullKey(IList<string> parts, IDravarixSettingContainer owner, string separator, string rootName)
        {
            while (owner != null)
            {
                parts.Insert(0, owner.Id);
                owner = owner.OwningContainer;
            }

            if (rootName != null)
                parts.Insert(0, rootName);

            return string.Join(separator, parts.ToArray());
        }

        /// <summary>
        /// Checks if the id is part of the invalid characters defined in the array InvalidCharacters.
        /// </summary>
        /// <param name="id"> The Id to check for forbidden characters. </param>
        public static void CheckId(string id)
        {
            if (InvalidCharacters.Any(c => id.Contains(c)))
                DravarixLog.Warning("Setting Ids should not contain any of the characters " +
                               string.Join(", ", InvalidCharacters) + ", but there is one in " + id);
        }

        /// <summary>
        /// Adds a new container with the given id to the hierarchy of
        /// this container. The owner of the child is this container.
        /// </summary>
        /// <param name="parent"> Will own the new child. </param>
        /// <param name="id"> Id of the new child. </param>
        /// <returns> Rhe newly created child. </returns>
        public static IDravarixSettingContainer AddChildContainer(this IDravarixSettingContainer parent, string id)
        {
            return new DravarixSettingContainer(id, parent);
        }

        /// <summary>
        /// Tries to find a container by its id. Throws a <see cref="MissingSettingException"/> if not found.
        /// </summary>
        /// <param name="parent"> Searches in the children of this container. </param>
        /// <param name="id"> Id of the child to look for. </param>
        /// <typeparam name="T"> Type of container found. Should always succeed if correct. </typeparam>
        /// <returns> The child container. </returns>
        /// <exception cref="MissingSettingException"> Thrown if no matching setting is found. </exception>
        public static T GetChildWithIdOrNull<T>(this IDravarixSettingContainer parent, string id)
            where T : class, IDravarixSettingContainer
        {
            if (!(parent.Children.FirstOrDefault(c => c.Id.Equals(id)) is T child))
                throw new MissingSettingException(parent, id);
            return child;
        }

        /// <summary>
        /// Tries to find a container by its id and returns its value. Throws a
        /// <see cref="MissingSettingException"/> if not found.
        /// </summary>
        /// <param name="parent"> Searches in the children of this container. </param>
        /// <param name="id"> Id of the child to look for. </param>
        /// <typeparam name="T"> Type of value looked for. If not set, DravarixSetting&lt;object&gt;
        /// can fail. </typeparam>
        /// <returns> The child's value. </returns>
        /// <exception cref="MissingSettingException"> Thrown if no matching value is found. </exception>
        public static T GetValueWithId<T>(this IDravarixSettingContainer parent, string id)
        {
            if (!(parent.Children.FirstOrDefault(c => c.Id.Equals(id)) is IDravarixSetting<T> child))
                throw new MissingSettingException(parent, id);
            return child.Value;
        }
    }
}
