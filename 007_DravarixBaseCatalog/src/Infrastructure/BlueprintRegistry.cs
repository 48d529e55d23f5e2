/*
 * A string-keyed registry of blueprints that indexes each blueprint by its catalog id.
 */
using Dravarix.Base.Utils.Registration;

namespace Dravarix.Base.Catalog.Infrastructure
{
    public class BlueprintRegistry : StringRegistry<IBlueprint>
    {
        protected override string GetIndex(IBlueprint item)
        {
            return item.CatalogId;
        }
    }
}
