/*
 * Identifies a blueprint by catalog id and supports equality between blueprints.
 */
using System;

namespace Dravarix.Base.Catalog.Infrastructure
{
    public interface IBlueprint : IEquatable<IBlueprint>
    {
        string CatalogId { get; }
    }
}
