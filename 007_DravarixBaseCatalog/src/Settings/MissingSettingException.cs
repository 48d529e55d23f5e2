namespace Dravarix.Base.Catalog.Settings
{
    /// <summary>
    /// Wrapping of a type not found exception. Thrown by some methods of
    /// <see cref="DravarixSettingExtensions"/>.
    /// </summary>
    public class MissingSettingException : System.Exception
    {
        /// <summary>
        /// The container the search failed in.
        /// </summary>
        public IDravarixSettingContainer Container { get; }
        /// <summary>
        /// The search string.
        /// </summary>
        public string Id { get; }

        /// <summary>
        /// Initializes a new instance with the parameter,
        /// stating the container and the search value that failed to match.
        /// </summary>
        public MissingSettingException(IDravarixSettingContainer container, string id)
            : base()
        {
            this.Container = container;
            this.Id = id;
        }
    }
}
