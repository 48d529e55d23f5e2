/*
 * Node in a graph of options. Each node is switched by its own boolean setting and is linked to
 * its parents and children in both directions. A node is allowed only when its own setting is on
 * and its parents allow it, checked recursively up the graph. NeedsAllParents chooses between
 * requiring every parent or any one of them.
 */
using System.Collections.Generic;
using Dravarix.Base.Addin.Settings;
using System.Linq;

namespace Dravarix.Base.Catalog.Settings
{
    public class OptionNode : IOptionNode
    {
        private IList<IOptionNode> Parents { get; } = new List<IOptionNode>();
        
        private IList<IOptionNode> Children { get; } = new List<IOptionNode>();

        public OptionNode(BooleanDravarixSetting dravarixSetting, IOptionContent content, bool needsAllParents)
        {
            IsEnabled = dravarixSetting;
            Content = content;
            NeedsAllParents = needsAllParents;
        }

        public BooleanDravarixSetting IsEnabled { get; }

        public IOptionContent Content { get; }

        public IDravarixSettingContainer Container => IsEnabled;

        public bool NeedsAllParents { get; }

        /// <summary>
        /// Example: an enabled node with NeedsAllParents false and one allowed plus one disallowed
        /// parent gives true, but with NeedsAllParents true it gives false. A node without parents
        /// depends only on its own setting.
        /// </summary>
        public bool IsAllowed => IsEnabled
            ? !NeedsAllParents && Parents.Any()
                ? Parents.Any(p => p.IsAllowed)
                : !Parents.Any() || Parents.All(p => p.IsAllowed)
            : false;

        IEnumerable<IOptionNode> IOptionNode.Parents => Parents;

        IEnumerable<IOptionNode> IOptionNode.Children => Children;

        public IOptionNode AddParent(IOptionNode parent)
        {
            if (!Parents.Contains(parent))
            {
                Parents.Add(parent);
                // The Contains checks end the mutual calls: A.AddParent(B) calls B.AddChild(A),
                // whose call back to A.AddParent(B) finds B already listed and stops.
                parent.AddChild(this);
            }

            return parent;
        }

        public IOptionNode AddChild(IOptionNode child)
        {
            if (!Children.Contains(child))
            {
                Children.Add(child);
                child.AddParent(this);
            }

            return child;
        }
    }
}
