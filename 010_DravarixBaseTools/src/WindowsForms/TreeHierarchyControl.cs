using System.Collections.Generic;
using Dravarix.Base.Catalog.Settings;

namespace Dravarix.Base.Tools.WindowsForms
{
    /// <summary>
    ///     A tree of option nodes to check, e.g. the profiles available in a project.
    /// </summary>
    public class TreeHierarchyControl : MultiTreeView
    {
        /// <summary>
        ///     Shows the given nodes in place of the shown ones.
        /// </summary>
        /// <param name="nodes">The root nodes.</param>
        /// <param name="askForSpecialItems">Whether enabling a non-standard item asks the user first.</param>
        public void InitNodes(ICollection<IOptionNode> nodes, bool askForSpecialItems)
        {
            AskForSpecialItems = askForSpecialItems;
            Clear();
            AddNodes(nodes);
        }
    }
}
