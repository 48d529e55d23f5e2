/*
 * Identified by a Guid and a caption. HashSet<IProperty> compares entries through this IEquatable
 * Equals.
 */
using System;

namespace Dravarix.Base.Catalog.Configuration
{
    public interface IProperty : IEquatable<IProperty>
    {
        Guid Id { get; }

        string Caption { get; }
    }
}
