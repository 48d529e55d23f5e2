/*
 * Base for the dataset, pointset and geometry set wrappers. It adds the components that depend on
 * the set, which are read from GEODEP and resolved through the factory lazily.
 */
using System.Collections.Generic;
using System.Linq;
using Aveva.Core.Database;

namespace Dravarix.Core.Elements.Catalogue;

    internal abstract class CatalogueComponentSet : Element, ICatalogueComponentSet
    {
        protected CatalogueComponentSet(DbElement dbElement, DbElementType dbElementType) : base(dbElement, dbElementType)
        {
            
        }

        public IEnumerable<ICatalogueComponent> DependendCatalogueComponents =>  DbElement
        .GetElementArray(DbAttributeInstance.GEODEP)
        .Select(e => AvevaElementFactory.GetOrNull<ICatalogueComponent>(e));
    }
