namespace Dravarix.Base.Addin
{
    /// <summary>
    ///     Features of the add-in that the product switches on or configures.
    /// </summary>
    public static class AddinFeatures
    {
        public static string HelpFilePath { get; set; }

        /// <summary>
        ///     Sets an undo mark before each change of a tool.
        /// </summary>
        public static bool FullUndo { get; set; }

        /// <summary>
        ///     Stores the settings of each storable tool when its form closes and loads them when it opens again.
        /// </summary>
        public static bool StoringEnabled { get; set; }
    }
}
