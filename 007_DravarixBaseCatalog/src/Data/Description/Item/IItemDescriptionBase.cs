/*
 * Shared item fields: its own id, variant, family and linkage ids, and a name.
 */
using Dravarix.Base.Catalog.Data.Description.Common;

namespace Dravarix.Base.Catalog.Data.Description.Item
{
    public interface IItemDescriptionBase
    {
        string DravarixId { get; }

        string Variant { get; }

        string FamilyDravarixId { get; }

        string LinkageDravarixId { get; }

        string Name { get; }
    }
}
