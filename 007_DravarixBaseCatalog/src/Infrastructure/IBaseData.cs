/*
 * Describes a catalog record that can be compared for equality and has a picture. It carries an
 * id, a caption, a state set, the blueprint it comes from and its part descriptions.
 */
using Dravarix.Base.Catalog.Configuration;
using Dravarix.Base.Catalog.Data.Description.Part;
using Dravarix.Base.Utils;
using System;
using System.Collections.Generic;

namespace Dravarix.Base.Catalog.Infrastructure
{
    public interface IBaseData : IPictured, IEquatable<IBaseData>
    {
        string DravarixId { get; }

        string Caption { get; }

        StateSet States { get; }

        IBlueprint Blueprint { get; }

        IEnumerable<IPartDescription> PartDescriptions { get; }
    }
}
