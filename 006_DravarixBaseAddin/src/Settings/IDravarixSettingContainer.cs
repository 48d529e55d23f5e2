/*
 * Settings form a tree of containers, each with an Id, a parent container and child containers.
 */
using System.Collections.Generic;

namespace Dravarix.Base.Addin.Settings
{
    public interface IDravarixSettingContainer
    {
        string Id { get; }

        IDravarixSettingContainer OwningContainer { get; }

        IEnumerable<IDravarixSettingContainer> Children { get; }

        void AddChild(IDravarixSettingContainer child);

        void RemoveChild(IDravarixSettingContainer child);
    }
}
