/*
 * A node of an option graph with an enable setting, content and a container, linked to any number
 * of parents and children. AddParent and AddChild each return an IOptionNode.
 */
using System.Collections.Generic;
using Dravarix.Base.Addin.Settings;

namespace Dravarix.Base.Catalog.Settings
{
    public interface IOptionNode
    {
        BooleanDravarixSetting IsEnabled { get; }

        IOptionContent Content { get; }

        IDravarixSettingContainer Container { get; }

        bool NeedsAllParents { get; }

        bool IsAllowed { get; }

        IEnumerable<IOptionNode> Parents { get; }

        IEnumerable<IOptionNode> Children { get; }

        IOptionNode AddParent(IOptionNode parent);

        IOptionNode AddChild(IOptionNode child);
    }
}
