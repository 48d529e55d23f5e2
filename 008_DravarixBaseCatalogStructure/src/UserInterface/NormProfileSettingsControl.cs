/*
 * A multi-tree view that is filled from option nodes. InitNodes replaces any existing nodes rather
 * than appending to them, and sets the image shown when a node has no picture.
 */
using System.Collections.Generic;
using Dravarix.Base.Catalog.Settings;
using Dravarix.Base.Catalog.Structure.Profiles;
using Dravarix.Base.Tools.WindowsForms;

namespace Dravarix.Base.Catalog.Structure.UserInterface
{
    public class NormProfileSettingsControl : MultiTreeView
    {
        public void InitNodes(ICollection<IOptionNode> nodes)
        {
            MissingPic = Properties.Resources.NoImage;
            Nodes.Clear();
            AddNodes(nodes);
        }
    }
}
