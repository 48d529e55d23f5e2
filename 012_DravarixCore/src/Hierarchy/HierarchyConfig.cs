/*
 * Immutable pairing of a hierarchy code with its support, shape and attachment modes; instances
 * are built only inside the assembly, by HierarchyConfigs.
 */
namespace Dravarix.Core.Hierarchy
{
    /// <summary>
    ///     This couples the states or values of the previous modes/helmets into a single configuration.
    /// </summary>
    public class HierarchyConfig
    {
        internal HierarchyConfig(int id, SupportMode supportMode, ShapeMode shapeMode, AttaMode attaMode)
        {
            Id = id;
            SupportMode = supportMode;
            ShapeMode = shapeMode;
            AttaMode = attaMode;
        }

        /// <summary>
        /// The code persisted in the Hierarchy setting; for alias codes it is the base code.
        /// </summary>
        public int Id { get; }

        public SupportMode SupportMode { get; }

        public ShapeMode ShapeMode { get; }

        public AttaMode AttaMode { get; }
    }
}
