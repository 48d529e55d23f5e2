/*
 * An entry carries a config id and caption. A group is itself an entry, so it can appear among
 * another group's ConfigEntries, and it also holds a family and a settable option node.
 */
using Dravarix.Base.Catalog.Identification;
using Dravarix.Base.Catalog.Settings;
using System.Collections.Generic;

namespace Dravarix.Base.Catalog.Pipework
{
    public interface IConfigEntry
    {
        string ConfigId { get; }

        string ConfigCaption { get; }
    }

    public interface IConfigGroup : IConfigEntry
    {
        IFamily Family { get; }

        IEnumerable<IConfigEntry> ConfigEntries { get; }

        IOptionNode OptionNode { get; set; }
    }
}
