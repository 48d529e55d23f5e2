/*
 * Identifies a blueprint by its catalog id alone: equality and hashing compare CatalogId, and only
 * BaseBlueprint instances can be equal, so another IBlueprint type with the same id is not.
 */
using System;

namespace Dravarix.Base.Catalog.Infrastructure
{
    public class BaseBlueprint : IBlueprint, IEquatable<IBlueprint>
    {
        public BaseBlueprint(string id)
        {
            CatalogId = id;
        }

        public string CatalogId { get; }

        private bool Equals(BaseBlueprint other)
        {
            return CatalogId == other?.CatalogId;
        }

        public override bool Equals(object obj)
        {
            if (obj is null)
            {
                return false;
            }

            if (ReferenceEquals(this, obj))
            {
                return true;
            }

            return obj is BaseBlueprint other && Equals(other);
        }

        public bool Equals(IBlueprint obj)
        {
            return Equals((object) obj);
        }

        public override int GetHashCode()
        {
            // A null catalog id hashes to zero, which fits Equals treating two null ids as equal.
            return CatalogId?.GetHashCode() ?? 0;
        }
    }
}
