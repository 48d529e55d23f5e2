/*
 * Groups identifiers under one id and caption. Add attaches another identifier, and each
 * identifier points back through IIdentifier.Family.
 */
using Dravarix.Base.Utils;
using System.Collections.Generic;

namespace Dravarix.Base.Catalog.Identification
{
    public interface IFamily : IPictured
    {
        string DravarixId { get; }

        string Caption { get; }

        IEnumerable<IIdentifier> Identifiers { get; }

        void Add(IIdentifier identifier);
    }
}
